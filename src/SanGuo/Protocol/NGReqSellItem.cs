/*
 * Holds a list named len whose NGAckShopItems entries start out empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqSellItem
    {
        public List<NGAckShopItems> len = new List<NGAckShopItems>();
    }
}
