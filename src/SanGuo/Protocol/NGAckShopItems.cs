/*
 * Pairs an item id with a buy count, both unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckShopItems
    {
        public uint unItemID;
        public uint nBuyCount;
    }
}
