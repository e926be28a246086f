/*
 * Holds a single byte type field.
 */
namespace SanGuo.Protocol
{
    public class NGReqActLevelGiftRecord
    {
        public byte type;
    }
}
