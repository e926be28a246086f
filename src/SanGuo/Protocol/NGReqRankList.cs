/*
 * Holds uint from and to, plus a byte type that is limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqRankList
    {
        public uint from;
        public uint to;
        public byte type;
    }
}
