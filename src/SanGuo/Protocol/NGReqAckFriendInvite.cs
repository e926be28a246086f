/*
 * Holds a single uid as an unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckFriendInvite
    {
        public uint uid;
    }
}
