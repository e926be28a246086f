/*
 * Holds a single uint dwHeroId, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqFashionBuyInfo
    {
        public uint dwHeroId;
    }
}
