/*
 * Holds a uint curExp and a list of NGTExpShopItem entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckExpShopInfo
    {
        public uint curExp;
        public List<NGTExpShopItem> itemList = new List<NGTExpShopItem>();
    }
}
