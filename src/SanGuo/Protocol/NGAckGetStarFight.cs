/*
 * Carries fightbuf, a byte array that starts zero-length rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGAckGetStarFight
    {
        public byte[] fightbuf = new byte[0];
    }
}
