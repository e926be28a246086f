/*
 * Three unsigned values for one entry: rank, score and uid.
 */
namespace SanGuo.Protocol
{
    public class ActiveRankScore
    {
        public uint rank;
        public uint score;
        public uint uid;
    }
}
