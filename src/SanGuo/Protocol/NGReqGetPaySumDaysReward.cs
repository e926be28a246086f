/*
 * Holds a single uint days, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetPaySumDaysReward
    {
        public uint days;
    }
}
