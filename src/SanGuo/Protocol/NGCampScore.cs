/*
 * Pairs a signed int campId with an unsigned score.
 */
namespace SanGuo.Protocol
{
    public class NGCampScore
    {
        public int campId;
        public uint score;
    }
}
