/*
 * Holds unEnemyUserID, a buff array that starts with zero length, and a separate ushort buffLen.
 */
namespace SanGuo.Protocol
{
    public class NGReqTrialsBattleSubmit
    {
        public byte[] buff = new byte[0];
        public ushort buffLen;
        public uint unEnemyUserID;
    }
}
