/*
 * Holds two uint fields, shopitemid and hadbuycount, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGTExpShopItem
    {
        public uint shopitemid;
        public uint hadbuycount;
    }
}
