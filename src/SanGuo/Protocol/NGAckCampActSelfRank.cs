/*
 * Holds rank and score, both uint fields that are zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampActSelfRank
    {
        public uint rank;
        public uint score;
    }
}
