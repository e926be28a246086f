/*
 * Holds a single dwIndex, stored as a 64-bit ulong.
 */
namespace SanGuo.Protocol
{
    public class NGTopArenaReqFightReport
    {
        public ulong dwIndex;
    }
}
