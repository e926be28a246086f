/*
 * Holds four uint fields: dwHeroID, dwGiftId, dwGiftLv and times.
 */
namespace SanGuo.Protocol
{
    public class NGAckGiftLevelUp
    {
        public uint dwHeroID;
        public uint dwGiftId;
        public uint dwGiftLv;
        public uint times;
    }
}
