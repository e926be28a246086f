/*
 * Holds one report byte buffer, which starts as an empty array.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleProvocation
    {
        public byte[] report = new byte[0];
    }
}
