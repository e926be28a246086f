/*
 * Pairs a signed campId with an unsigned score, so only campId can be negative.
 */
namespace SanGuo.Protocol
{
    public class CampScore
    {
        public int campId;
        public uint score;
    }
}
