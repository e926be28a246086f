/*
 * Holds a single uint relicsid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqRelicsUnlock
    {
        public uint relicsid;
    }
}
