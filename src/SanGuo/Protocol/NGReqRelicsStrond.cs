/*
 * Holds two uint fields, count and relicsid, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqRelicsStrond
    {
        public uint count;
        public uint relicsid;
    }
}
