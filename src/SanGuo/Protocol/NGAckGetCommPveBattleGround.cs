/*
 * Carries battleground, a byte array that starts zero-length rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGAckGetCommPveBattleGround
    {
        public byte[] battleground = new byte[0];
    }
}
