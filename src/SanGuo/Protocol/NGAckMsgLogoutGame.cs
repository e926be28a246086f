/*
 * Carries a single uint field, userID, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckMsgLogoutGame
    {
        public uint userID;
    }
}
