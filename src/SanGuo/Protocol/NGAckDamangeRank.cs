/*
 * Wraps a TDamageRank list, getstarrank, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckDamangeRank
    {
        public List<TDamageRank> getstarrank = new List<TDamageRank>();
    }
}
