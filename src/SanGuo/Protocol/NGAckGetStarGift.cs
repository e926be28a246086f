/*
 * Carries a single uint field, unLayer, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckGetStarGift
    {
        public uint unLayer;
    }
}
