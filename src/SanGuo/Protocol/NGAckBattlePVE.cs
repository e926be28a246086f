/*
 * Holds one byte buffer, reportBuff, which starts as an empty array.
 */
namespace SanGuo.Protocol
{
    public class NGAckBattlePVE
    {
        public byte[] reportBuff = new byte[0];
    }
}
