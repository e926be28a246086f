/*
 * Three uint fields with a ulong tid, wider than the uint tids elsewhere.
 */
namespace SanGuo.Protocol
{
    public class NGTTrialsCurCampInfo
    {
        public uint curHP;
        public uint isMainHero;
        public uint isRelive;
        public ulong tid;
    }
}
