/*
 * Holds dwHeroId and dwPaimaryKey, both uint fields that are zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckBuyHeroFashion
    {
        public uint dwHeroId;
        public uint dwPaimaryKey;
    }
}
