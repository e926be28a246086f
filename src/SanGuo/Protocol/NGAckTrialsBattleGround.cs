/*
 * Wraps a byte buffer that starts as an empty array, not null.
 */
namespace SanGuo.Protocol
{
    public class NGAckTrialsBattleGround
    {
        public byte[] buff = new byte[0];
    }
}
