/*
 * Holds two uint fields, hid and level, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroArmsLevelUp
    {
        public uint hid;
        public uint level;
    }
}
