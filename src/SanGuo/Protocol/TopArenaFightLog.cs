/*
 * One fight log row: 64-bit dwIndex, dwTime, strUserId as a uint, byte flags byBeAttack, byWin and
 * byUpgradeFlag, and dwRank.
 */
namespace SanGuo.Protocol
{
    public class TopArenaFightLog
    {
        public ulong dwIndex;
        public uint dwTime;
        public uint strUserId;
        public byte byBeAttack;
        public byte byWin;
        public byte byUpgradeFlag;
        public uint dwRank;
    }
}
