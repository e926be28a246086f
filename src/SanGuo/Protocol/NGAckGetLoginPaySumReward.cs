/*
 * Carries a single uint field, id, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckGetLoginPaySumReward
    {
        public uint id;
    }
}
