/*
 * Holds eleven uint fields for each hero; hp and anger each come as a max, origin and final
 * triple, and nothing here bounds origin or final by max.
 */
namespace SanGuo.Protocol
{
    public class LFAttackHero
    {
        public uint tid;
        public uint pos;
        public uint hpmax;
        public uint hporigin;
        public uint hpfinal;
        public uint angermax;
        public uint angerorigin;
        public uint angerfinal;
        public uint star;
        public uint evolvelevel;
        public uint awakeLv;
    }
}
