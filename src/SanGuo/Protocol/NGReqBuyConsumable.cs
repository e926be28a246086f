/*
 * Holds consumableType and count as bytes, so count tops out at 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqBuyConsumable
    {
        public byte consumableType;
        public byte count;
    }
}
