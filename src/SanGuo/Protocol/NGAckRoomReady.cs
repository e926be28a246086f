/*
 * Holds a uid plus two single-byte fields, status and rstate.
 */
namespace SanGuo.Protocol
{
    public class NGAckRoomReady
    {
        public uint uid;
        public byte status;
        public byte rstate;
    }
}
