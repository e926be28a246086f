/*
 * Holds four uint fields, id, opencd, rewardStatus and status, all zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleNationalTask
    {
        public uint id;
        public uint opencd;
        public uint rewardStatus;
        public uint status;
    }
}
