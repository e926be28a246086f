/*
 * Carries one byte type value.
 */
namespace SanGuo.Protocol
{
    public class NGReqActGiftRecord
    {
        public byte type;
    }
}
