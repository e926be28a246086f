/*
 * Carries one unsigned taskID.
 */
namespace SanGuo.Protocol
{
    public class NGReqC2SIntroduce
    {
        public uint taskID;
    }
}
