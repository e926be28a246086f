/*
 * Holds a byte awardFlag, three uint counters including buyTimes and rankNeedTimes, and an
 * NGTEquipBuyRankInfo list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipBuyRankInfo
    {
        public byte awardFlag;
        public uint buyTimes;
        public uint endRankSeconds;
        public List<NGTEquipBuyRankInfo> rankInfos = new List<NGTEquipBuyRankInfo>();
        public uint rankNeedTimes;
    }
}
