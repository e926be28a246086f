/*
 * Holds dwCurrentLevel and dwSkillId as uint, with dwHeroId as a 64-bit ulong.
 */
namespace SanGuo.Protocol
{
    public class NGAckFightSoulLevelUp
    {
        public uint dwCurrentLevel;
        public ulong dwHeroId;
        public uint dwSkillId;
    }
}
