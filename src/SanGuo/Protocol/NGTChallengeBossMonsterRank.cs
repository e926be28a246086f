/*
 * Holds a single uint nDamage, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGTChallengeBossMonsterRank
    {
        public uint nDamage;
    }
}
