/*
 * Holds an NGTFriend in mf, created on construction.
 */
namespace SanGuo.Protocol
{
    public class NGFrienddataNtf
    {
        public NGTFriend mf = new NGTFriend();
    }
}
