/*
 * Pairs a task id with a type, both unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckTaskReward
    {
        public uint taskID;
        public uint type;
    }
}
