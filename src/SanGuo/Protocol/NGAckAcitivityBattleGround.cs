/*
 * Holds one byte buffer, cBattleBuf, which starts as an empty array.
 */
namespace SanGuo.Protocol
{
    public class NGAckAcitivityBattleGround
    {
        public byte[] cBattleBuf = new byte[0];
    }
}
