/*
 * Pairs a uint monsterID with an EmbattleHeros instance that is created together with the object.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetGround
    {
        public EmbattleHeros heros = new EmbattleHeros();
        public uint monsterID;
    }
}
