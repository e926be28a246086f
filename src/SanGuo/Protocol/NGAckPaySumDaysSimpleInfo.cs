/*
 * Holds a uint type and statuslist, an IdCount list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPaySumDaysSimpleInfo
    {
        public uint type;
        public List<IdCount> statuslist = new List<IdCount>();
    }
}
