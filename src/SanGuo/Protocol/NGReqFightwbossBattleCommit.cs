/*
 * Holds wbossid, a buf byte array that starts with zero length, and bufLen, which is kept apart
 * from buf.
 */
namespace SanGuo.Protocol
{
    public class NGReqFightwbossBattleCommit
    {
        public byte[] buf = new byte[0];
        public ushort bufLen;
        public uint wbossid;
    }
}
