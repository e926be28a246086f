/*
 * Holds a ushort shop type and buy count around a uint item id.
 */
namespace SanGuo.Protocol
{
    public class NGAckShoping
    {
        public ushort nShopType;
        public uint unItemID;
        public ushort nBuyCount;
    }
}
