/*
 * Holds friendsList, an NGTFriend list that starts empty, plus the uint resetrefscnt.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFriendData
    {
        public List<NGTFriend> friendsList = new List<NGTFriend>();
        public uint resetrefscnt;
    }
}
