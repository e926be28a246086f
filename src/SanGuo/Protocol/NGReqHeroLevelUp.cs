/*
 * Holds a ushort max_lv, limited to 0–65535, and a ulong uid.
 */
namespace SanGuo.Protocol
{
    public class NGReqHeroLevelUp
    {
        public ushort max_lv;
        public ulong uid;
    }
}
