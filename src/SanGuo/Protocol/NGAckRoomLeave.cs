/*
 * Holds a uid and a leaderid, both unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckRoomLeave
    {
        public uint uid;
        public uint leaderid;
    }
}
