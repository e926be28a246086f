/*
 * Holds shop type and nTimeOut as ushort, a byte refresh counter capped at 255, and a list of
 * NGAckShopItems starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckShopData
    {
        public ushort nShopType;
        public ushort nTimeOut;
        public byte nMysteryFreeRefreshUsedCount;
        public List<NGAckShopItems> unItemList = new List<NGAckShopItems>();
    }
}
