/*
 * Holds two uint fields, bossid and roomId, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqRoomJoin
    {
        public uint bossid;
        public uint roomId;
    }
}
