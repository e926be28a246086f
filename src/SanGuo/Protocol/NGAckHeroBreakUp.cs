/*
 * Holds a 64-bit ulong uid and a uint grade.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroBreakUp
    {
        public ulong uid;
        public uint grade;
    }
}
