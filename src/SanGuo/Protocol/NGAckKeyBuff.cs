/*
 * Holds buff, a byte array that starts zero-length, plus a uint key.
 */
namespace SanGuo.Protocol
{
    public class NGAckKeyBuff
    {
        public byte[] buff = new byte[0];
        public uint key;
    }
}
