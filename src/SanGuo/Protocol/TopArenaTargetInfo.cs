/*
 * Target entry: dwUserId, strSelfNotify text, dwPower, dwRank and dwVictoryNum.
 */
namespace SanGuo.Protocol
{
    public class TopArenaTargetInfo
    {
        public uint dwUserId;
        public string strSelfNotify = "";
        public uint dwPower;
        public uint dwRank;
        public uint dwVictoryNum;
    }
}
