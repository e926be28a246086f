/*
 * Holds a 64-bit ulong uid and a uint star.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroStarUp
    {
        public ulong uid;
        public uint star;
    }
}
