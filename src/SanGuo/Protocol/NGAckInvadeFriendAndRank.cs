/*
 * Carries list, a set of InvadeRankInfo entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeFriendAndRank
    {
        public List<InvadeRankInfo> list = new List<InvadeRankInfo>();
    }
}
