/*
 * Keeps a 64-bit unHeroID together with its unCurHP and unAnger.
 */
namespace SanGuo.Protocol
{
    public class TTrialsCampHistory
    {
        public ulong unHeroID;
        public uint unCurHP;
        public uint unAnger;
    }
}
