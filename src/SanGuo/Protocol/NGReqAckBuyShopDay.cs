/*
 * Carries one unsigned day value.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckBuyShopDay
    {
        public uint day;
    }
}
