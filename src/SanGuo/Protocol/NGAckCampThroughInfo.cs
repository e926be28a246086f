/*
 * Holds four uint fields, an NGTRunalotteryRecord list that starts empty, a ushort
 * remainTimeofNums, and resetNums, the only signed field here, so it can hold negative values.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampThroughInfo
    {
        public uint curTollgateID;
        public uint isClearance;
        public uint isGetReward;
        public uint onceMoreCount;
        public List<NGTRunalotteryRecord> records = new List<NGTRunalotteryRecord>();
        public ushort remainTimeofNums;
        public int resetNums;
    }
}
