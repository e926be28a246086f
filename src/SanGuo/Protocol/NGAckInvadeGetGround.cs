/*
 * Carries battleground, a byte array that starts zero-length rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGAckInvadeGetGround
    {
        public byte[] battleground = new byte[0];
    }
}
