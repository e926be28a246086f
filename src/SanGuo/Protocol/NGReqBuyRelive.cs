/*
 * Carries one ushort nBuyCount, capped at 65535.
 */
namespace SanGuo.Protocol
{
    public class NGReqBuyRelive
    {
        public ushort nBuyCount;
    }
}
