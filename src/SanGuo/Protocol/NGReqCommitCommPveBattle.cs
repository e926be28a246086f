/*
 * Holds an unsigned spotid, a ushort bufLen and a buffer starting empty.
 */
namespace SanGuo.Protocol
{
    public class NGReqCommitCommPveBattle
    {
        public uint spotid;
        public ushort bufLen;
        public byte[] buf = new byte[0];
    }
}
