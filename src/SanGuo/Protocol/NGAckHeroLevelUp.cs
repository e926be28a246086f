/*
 * Holds a 64-bit ulong uid together with the uints level and exp.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroLevelUp
    {
        public ulong uid;
        public uint level;
        public uint exp;
    }
}
