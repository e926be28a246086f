/*
 * Holds buy count, shop item id and type as unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckSpecialShopping
    {
        public uint unBuyCount;
        public uint unShopItemID;
        public uint unType;
    }
}
