/*
 * Three uint fields, leftDays, rewardStatus and status, zero until set.
 */
namespace SanGuo.Protocol
{
    public class NGWareFareStatus
    {
        public uint leftDays;
        public uint rewardStatus;
        public uint status;
    }
}
