/*
 * Pairs a uint spotid with an EmbattleHeros instance that is created together with the object.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetCommPveBattleGround
    {
        public EmbattleHeros heros = new EmbattleHeros();
        public uint spotid;
    }
}
