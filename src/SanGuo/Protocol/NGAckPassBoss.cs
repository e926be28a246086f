/*
 * Holds the uints passedcount, advanceType and friendtimes plus advanceAward, an IdCount list
 * created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPassBoss
    {
        public uint passedcount;
        public uint advanceType;
        public List<IdCount> advanceAward = new List<IdCount>();
        public uint friendtimes;
    }
}
