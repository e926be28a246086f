/*
 * Holds a uint mineId, a byte win, a report buffer that starts empty, and a ulong duTime.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampMineRob
    {
        public uint mineId;
        public byte win;
        public byte[] report = new byte[0];
        public ulong duTime;
    }
}
