/*
 * Carries buf, a byte array that starts zero-length rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGAckFightPvebossBattleGround
    {
        public byte[] buf = new byte[0];
    }
}
