/*
 * Pairs an unItemID with its nBuyCount, both unsigned values.
 */
namespace SanGuo.Protocol
{
    public class TSpecialShopping
    {
        public uint unItemID;
        public uint nBuyCount;
    }
}
