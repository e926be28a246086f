/*
 * Holds a battle buffer starting empty, a separate ushort length, and activity and fight ids.
 */
namespace SanGuo.Protocol
{
    public class NGReqAcitivityBattleSubmit
    {
        public byte[] cBattleBuf = new byte[0];
        public ushort nBattleBufLen;
        public uint unActID;
        public uint unFightID;
    }
}
