/*
 * Holds a single uint unShopType, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqResetShopBuyCount
    {
        public uint unShopType;
    }
}
