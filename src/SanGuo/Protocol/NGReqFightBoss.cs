/*
 * Pairs a uint bossid with an EmbattleHeros instance that is created together with the object.
 */
namespace SanGuo.Protocol
{
    public class NGReqFightBoss
    {
        public uint bossid;
        public EmbattleHeros heros = new EmbattleHeros();
    }
}
