/*
 * Holds a uint specialitem and a byte type, so type ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class GSTReqExtractGift
    {
        public uint specialitem;
        public byte type;
    }
}
