/*
 * Holds dwLeagueId, a wLeagueName preset to empty, dwScore and a uint wRank.
 */
namespace SanGuo.Protocol
{
    public class STLeagueRank
    {
        public uint dwLeagueId;
        public string wLeagueName = "";
        public uint dwScore;
        public uint wRank;
    }
}
