/*
 * Carries a single unsigned type value, zero until set.
 */
namespace SanGuo.Protocol
{
    public class NGAckSpecialShopReset
    {
        public uint unType;
    }
}
