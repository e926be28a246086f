/*
 * Holds bossid, a buf byte array that starts with zero length, and a separate bufLen that is not
 * derived from buf.
 */
namespace SanGuo.Protocol
{
    public class NGReqFightPvebossBattleCommit
    {
        public uint bossid;
        public byte[] buf = new byte[0];
        public ushort bufLen;
    }
}
