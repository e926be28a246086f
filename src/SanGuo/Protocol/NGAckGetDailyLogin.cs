/*
 * Holds a DailyData list that starts empty, a ushort logindays and a byte type.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetDailyLogin
    {
        public List<DailyData> dailyData = new List<DailyData>();
        public ushort logindays;
        public byte type;
    }
}
