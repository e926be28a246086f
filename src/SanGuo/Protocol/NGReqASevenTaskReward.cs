/*
 * Carries one unsigned count.
 */
namespace SanGuo.Protocol
{
    public class NGReqASevenTaskReward
    {
        public uint count;
    }
}
