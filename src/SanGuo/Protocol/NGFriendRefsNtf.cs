/*
 * Holds an NGTFriend in idnm, created on construction rather than left null.
 */
namespace SanGuo.Protocol
{
    public class NGFriendRefsNtf
    {
        public NGTFriend idnm = new NGTFriend();
    }
}
