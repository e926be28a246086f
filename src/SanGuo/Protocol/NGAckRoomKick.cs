/*
 * Holds one uid as an unsigned integer, zero until set.
 */
namespace SanGuo.Protocol
{
    public class NGAckRoomKick
    {
        public uint uid;
    }
}
