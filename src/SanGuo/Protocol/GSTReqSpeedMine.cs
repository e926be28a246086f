/*
 * Holds two uint fields, id and mid, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class GSTReqSpeedMine
    {
        public uint id;
        public uint mid;
    }
}
