using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckWBSSDamangeRank
    {
        public List<TDamageRank> getstarrank = new List<TDamageRank>();
        public uint pageindex;
    }
}
