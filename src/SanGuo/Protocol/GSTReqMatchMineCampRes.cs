/*
 * Holds two uint fields, Roleid and nid, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class GSTReqMatchMineCampRes
    {
        public uint Roleid;
        public uint nid;
    }
}
