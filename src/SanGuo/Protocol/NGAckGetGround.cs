/*
 * Carries ground, a byte array that starts zero-length rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGAckGetGround
    {
        public byte[] ground = new byte[0];
    }
}
