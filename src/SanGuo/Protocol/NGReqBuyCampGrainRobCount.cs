/*
 * Carries one unsigned count.
 */
namespace SanGuo.Protocol
{
    public class NGReqBuyCampGrainRobCount
    {
        public uint count;
    }
}
