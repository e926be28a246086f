/*
 * Holds three unsigned values, unCurLottery, unCostType and unDiamondCount, each zero until set.
 */
namespace SanGuo.Protocol
{
    public class NGAckRequestLottery
    {
        public uint unCurLottery;
        public uint unCostType;
        public uint unDiamondCount;
    }
}
