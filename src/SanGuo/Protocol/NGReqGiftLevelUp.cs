/*
 * Holds three uint fields: dwGiftId, dwHeroID and times, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqGiftLevelUp
    {
        public uint dwGiftId;
        public uint dwHeroID;
        public uint times;
    }
}
