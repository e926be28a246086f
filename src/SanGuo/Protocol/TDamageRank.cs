/*
 * One ranking row: rank, score and uid, all unsigned 32-bit values.
 */
namespace SanGuo.Protocol
{
    public class TDamageRank
    {
        public uint rank;
        public uint score;
        public uint uid;
    }
}
