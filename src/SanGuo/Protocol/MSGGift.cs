/*
 * Holds two uint fields, dwGiftId and dwGiftLv, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class MSGGift
    {
        public uint dwGiftId;
        public uint dwGiftLv;
    }
}
