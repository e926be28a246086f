/*
 * Holds the uints unCurLottery and unRemainTimeSeconds plus unUserListSize, which is an
 * NGTUserLottery list and not a count.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLotteryInfo
    {
        public uint unCurLottery;
        public uint unRemainTimeSeconds;
        public List<NGTUserLottery> unUserListSize = new List<NGTUserLottery>();
    }
}
