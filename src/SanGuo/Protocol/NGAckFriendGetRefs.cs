/*
 * Carries refList, a list of NGTFriend entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFriendGetRefs
    {
        public List<NGTFriend> refList = new List<NGTFriend>();
    }
}
