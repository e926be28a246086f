/*
 * Ranking row of rank, score and uid, the same shape as TDamageRank.
 */
namespace SanGuo.Protocol
{
    public class TWBSSDamageRank
    {
        public uint rank;
        public uint score;
        public uint uid;
    }
}
