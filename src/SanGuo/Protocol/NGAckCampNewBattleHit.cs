/*
 * Holds a uint defcampid with a report byte buffer that starts empty.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleHit
    {
        public uint defcampid;
        public byte[] report = new byte[0];
    }
}
