/*
 * Holds an NGTFriend in friend, created on construction.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckFriendSearch
    {
        public NGTFriend friend = new NGTFriend();
    }
}
