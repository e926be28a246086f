/*
 * Six unsigned integer fields with no methods; each starts at zero on construction.
 */
namespace SanGuo.Protocol
{
    public class STMineDetail
    {
        public uint be_rob_count;
        public uint id;
        public uint last_item_time;
        public uint last_reward_time;
        public uint speed_end_time;
        public uint type;
    }
}
