/*
 * Holds an NGTFriend list that starts empty, plus the uint resetrefscnt.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFirendRefs
    {
        public List<NGTFriend> refsList = new List<NGTFriend>();
        public uint resetrefscnt;
    }
}
