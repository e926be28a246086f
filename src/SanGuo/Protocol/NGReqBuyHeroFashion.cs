/*
 * Pairs unsigned dwHeroId and dwPaimaryKey values.
 */
namespace SanGuo.Protocol
{
    public class NGReqBuyHeroFashion
    {
        public uint dwHeroId;
        public uint dwPaimaryKey;
    }
}
