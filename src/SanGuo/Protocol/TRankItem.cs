/*
 * Ranking row with rank, uid, score and ud, all unsigned 32-bit.
 */
namespace SanGuo.Protocol
{
    public class TRankItem
    {
        public uint rank;
        public uint uid;
        public uint score;
        public uint ud;
    }
}
