/*
 * Holds one ushort nShopType, so its value can only range from 0 to 65535.
 */
namespace SanGuo.Protocol
{
    public class NGReqRefreshShopList
    {
        public ushort nShopType;
    }
}
