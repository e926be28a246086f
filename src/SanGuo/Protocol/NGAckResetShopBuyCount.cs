/*
 * Carries a single unsigned shop type value, zero until set.
 */
namespace SanGuo.Protocol
{
    public class NGAckResetShopBuyCount
    {
        public uint unShopType;
    }
}
