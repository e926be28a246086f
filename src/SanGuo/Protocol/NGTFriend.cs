/*
 * Combines a nested NGTFriendIDName, created non-null, with a leagueName string that starts empty
 * and several numeric fields; of these, flag and userLv are signed int values, while avatar,
 * campID, offline and power are uint values.
 */
namespace SanGuo.Protocol
{
    public class NGTFriend
    {
        public uint avatar;
        public uint campID;
        public int flag;
        public NGTFriendIDName idnm = new NGTFriendIDName();
        public string leagueName = "";
        public uint offline;
        public uint power;
        public int userLv;
    }
}
