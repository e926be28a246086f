/*
 * Holds a level, an IdCount list created empty and a uint status.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class STFundReward
    {
        public uint level;
        public List<IdCount> rewards = new List<IdCount>();
        public uint status;
    }
}
