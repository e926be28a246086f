/*
 * Four uint fields plus a name string that starts empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class STLFRankInfo
    {
        public uint dwId;
        public uint dwLeaugeId;
        public uint dwRank;
        public uint dwScore;
        public string wName = "";
    }
}
