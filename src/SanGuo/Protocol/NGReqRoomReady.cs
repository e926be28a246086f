/*
 * Holds one byte status, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqRoomReady
    {
        public byte status;
    }
}
