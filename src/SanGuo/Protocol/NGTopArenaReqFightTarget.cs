/*
 * Target rank, user id and a byte flag, plus a TopArenaType created non-null.
 */
namespace SanGuo.Protocol
{
    public class NGTopArenaReqFightTarget
    {
        public uint dwTargetRank;
        public uint dwTargetUserId;
        public byte byUpgradeFight;
        public TopArenaType stFightInfo = new TopArenaType();
    }
}
