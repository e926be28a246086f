/*
 * Holds unLayer and unMonsterID, a fightbuf array that starts with zero length, and a separate
 * ushort bufLen.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetStarCommitFight
    {
        public ushort bufLen;
        public byte[] fightbuf = new byte[0];
        public uint unLayer;
        public uint unMonsterID;
    }
}
