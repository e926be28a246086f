/*
 * Holds two uint fields, costnum and type, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetCostSumGift
    {
        public uint costnum;
        public uint type;
    }
}
