/*
 * Holds a 64-bit ulong fid and a uint fpos.
 */
namespace SanGuo.Protocol
{
    public class NGAckLeveCamp
    {
        public ulong fid;
        public uint fpos;
    }
}
