/*
 * Holds the uints type, threshhold and hadddays plus rewardlist, a TPaySumDaySta list created
 * empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPaySumDaysInfo
    {
        public uint type;
        public uint threshhold;
        public uint hadddays;
        public List<TPaySumDaySta> rewardlist = new List<TPaySumDaySta>();
    }
}
