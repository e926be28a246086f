/*
 * Pairs a uint roomId with a uint timestamp; both default to zero.
 */
namespace SanGuo.Protocol
{
    public class RoomItem
    {
        public uint roomId;
        public uint timestamp;
    }
}
