/*
 * Pairs a uint mid with an EmbattleHeros instance that is created together with the object.
 */
namespace SanGuo.Protocol
{
    public class NGReqInvadeGetGround
    {
        public EmbattleHeros heros = new EmbattleHeros();
        public uint mid;
    }
}
