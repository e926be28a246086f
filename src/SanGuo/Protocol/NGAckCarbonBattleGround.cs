/*
 * Holds one byte buffer, buff, which starts as an empty array.
 */
namespace SanGuo.Protocol
{
    public class NGAckCarbonBattleGround
    {
        public byte[] buff = new byte[0];
    }
}
