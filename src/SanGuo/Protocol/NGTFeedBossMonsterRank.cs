/*
 * Holds a single uint nEnergy, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGTFeedBossMonsterRank
    {
        public uint nEnergy;
    }
}
