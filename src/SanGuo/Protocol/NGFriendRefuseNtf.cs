/*
 * Holds an NGTFriendIDName in refuse, created on construction.
 */
namespace SanGuo.Protocol
{
    public class NGFriendRefuseNtf
    {
        public NGTFriendIDName refuse = new NGTFriendIDName();
    }
}
