/*
 * Ranking row with uid, rank and score, all unsigned 32-bit numbers.
 */
namespace SanGuo.Protocol
{
    public class TGetStarRank
    {
        public uint uid;
        public uint rank;
        public uint score;
    }
}
