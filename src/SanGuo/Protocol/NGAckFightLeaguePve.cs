/*
 * Carries buff, a byte array that starts zero-length rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGAckFightLeaguePve
    {
        public byte[] buff = new byte[0];
    }
}
