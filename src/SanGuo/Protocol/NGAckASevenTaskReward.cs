/*
 * Holds a uint count beside an IdCount list; nothing here ties count to rewards.Count.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckASevenTaskReward
    {
        public uint count;
        public List<IdCount> rewards = new List<IdCount>();
    }
}
