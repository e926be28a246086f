/*
 * Pairs a byte cmd with an unsigned uid.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckFriendReply
    {
        public byte cmd;
        public uint uid;
    }
}
