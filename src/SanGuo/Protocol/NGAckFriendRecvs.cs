/*
 * Carries recvsList, a list of NGTInviter entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFriendRecvs
    {
        public List<NGTInviter> recvsList = new List<NGTInviter>();
    }
}
