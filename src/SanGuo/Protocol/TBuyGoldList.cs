/*
 * Holds one row of three unsigned values: gold, price and rate.
 */
namespace SanGuo.Protocol
{
    public class TBuyGoldList
    {
        public uint gold;
        public uint price;
        public uint rate;
    }
}
