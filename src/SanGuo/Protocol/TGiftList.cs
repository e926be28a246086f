/*
 * Pairs an unLayer value with its unStatus, both unsigned 32-bit numbers.
 */
namespace SanGuo.Protocol
{
    public class TGiftList
    {
        public uint unLayer;
        public uint unStatus;
    }
}
