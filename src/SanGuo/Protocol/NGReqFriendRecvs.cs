/*
 * Holds a single uint latesttime, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqFriendRecvs
    {
        public uint latesttime;
    }
}
