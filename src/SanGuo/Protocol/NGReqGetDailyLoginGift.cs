/*
 * Holds a ushort days, which can range from 0 to 65535, and a byte type.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetDailyLoginGift
    {
        public ushort days;
        public byte type;
    }
}
