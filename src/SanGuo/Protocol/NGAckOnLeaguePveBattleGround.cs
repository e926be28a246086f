/*
 * Holds a uint unPveID with cBattleBuf, a byte array that starts zero-length.
 */
namespace SanGuo.Protocol
{
    public class NGAckOnLeaguePveBattleGround
    {
        public uint unPveID;
        public byte[] cBattleBuf = new byte[0];
    }
}
