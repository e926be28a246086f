/*
 * Holds type, remaining refresh count and timestamp as unsigned integers with a TSpecialShopping
 * list starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckSpecialShopList
    {
        public uint unType;
        public uint unRemainRereshCount;
        public uint unRemianTimestamp;
        public List<TSpecialShopping> ShopItemList = new List<TSpecialShopping>();
    }
}
