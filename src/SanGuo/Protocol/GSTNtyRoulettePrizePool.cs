/*
 * Carries a single unsigned value, unPrizePool, which stays zero until set.
 */
namespace SanGuo.Protocol
{
    public class GSTNtyRoulettePrizePool
    {
        public uint unPrizePool;
    }
}
