/*
 * Holds unPveID, a cBattleBuf array that starts with zero length, and a separate ushort bufLen.
 */
namespace SanGuo.Protocol
{
    public class NGReqOnLeaguePveBattleSubmit
    {
        public ushort bufLen;
        public byte[] cBattleBuf = new byte[0];
        public uint unPveID;
    }
}
