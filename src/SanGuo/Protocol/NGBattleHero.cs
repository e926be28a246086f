/*
 * Holds tid, level and exp as uints plus a byte leader.
 */
namespace SanGuo.Protocol
{
    public class NGBattleHero
    {
        public uint tid;
        public uint level;
        public uint exp;
        public byte leader;
    }
}
