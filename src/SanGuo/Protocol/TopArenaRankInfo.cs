/*
 * Pairs dwUserId and dwRank with strSelfNotify text, which starts empty.
 */
namespace SanGuo.Protocol
{
    public class TopArenaRankInfo
    {
        public uint dwUserId;
        public uint dwRank;
        public string strSelfNotify = "";
    }
}
