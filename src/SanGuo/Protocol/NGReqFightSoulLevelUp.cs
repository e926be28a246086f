/*
 * Holds three uint fields: dwCurrentLevel, dwHeroId and dwSkillId, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqFightSoulLevelUp
    {
        public uint dwCurrentLevel;
        public uint dwHeroId;
        public uint dwSkillId;
    }
}
