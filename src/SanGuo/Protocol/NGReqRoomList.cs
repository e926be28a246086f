/*
 * Holds a uint bossid and a byte refresh, which is limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqRoomList
    {
        public uint bossid;
        public byte refresh;
    }
}
