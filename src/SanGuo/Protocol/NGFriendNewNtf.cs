/*
 * Holds an NGTFriend created on construction, so it starts non-null.
 */
namespace SanGuo.Protocol
{
    public class NGFriendNewNtf
    {
        public NGTFriend newFriend = new NGTFriend();
    }
}
