/*
 * Pairs a gift ID with its status, both unsigned 32-bit numbers.
 */
namespace SanGuo.Protocol
{
    public class TBackGift
    {
        public uint ID;
        public uint status;
    }
}
