/*
 * Holds nBuyCount and nShopType as ushort values, limited to 0–65535, plus a uint unItemID.
 */
namespace SanGuo.Protocol
{
    public class NGReqShoping
    {
        public ushort nBuyCount;
        public ushort nShopType;
        public uint unItemID;
    }
}
