/*
 * Holds a TChatUser list that starts empty, not null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckBlackList
    {
        public List<TChatUser> users = new List<TChatUser>();
    }
}
