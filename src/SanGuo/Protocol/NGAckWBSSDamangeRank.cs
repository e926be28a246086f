/*
 * Pairs a TWBSSDamageRank list, starting empty, with an unsigned pageindex.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckWBSSDamangeRank
    {
        public List<TWBSSDamageRank> getstarrank = new List<TWBSSDamageRank>();
        public uint pageindex;
    }
}
