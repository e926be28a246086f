/*
 * Holds a byte buffer that starts empty, plus a ushort buffLen that nothing here ties to
 * buff.Length.
 */
namespace SanGuo.Protocol
{
    public class GSTReqCommitCampRes
    {
        public byte[] buff = new byte[0];
        public ushort buffLen;
        public uint mid;
    }
}
