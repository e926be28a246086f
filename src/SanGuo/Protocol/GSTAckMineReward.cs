/*
 * Holds an AccGift list, created empty so it is never null at start, plus three uint fields.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckMineReward
    {
        public List<AccGift> Rewards = new List<AccGift>();
        public uint last_item_time;
        public uint last_reward_time;
        public uint mid;
    }
}
