/*
 * Holds a byte forbbiden, limited to 0–255, and a uint uid.
 */
namespace SanGuo.Protocol
{
    public class NGReqRoomKick
    {
        public byte forbbiden;
        public uint uid;
    }
}
