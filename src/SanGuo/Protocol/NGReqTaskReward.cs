/*
 * Holds a single uint taskID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqTaskReward
    {
        public uint taskID;
    }
}
