/*
 * Holds three uint fields: unBuyCount, unShopItemID and unType, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqSpecialShopping
    {
        public uint unBuyCount;
        public uint unShopItemID;
        public uint unType;
    }
}
