/*
 * Holds a single uint userID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqMsgLogoutGame
    {
        public uint userID;
    }
}
