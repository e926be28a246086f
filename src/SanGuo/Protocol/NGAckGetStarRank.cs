/*
 * Holds the uints pageindex and maxcount with an initially empty TGetStarRank list.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetStarRank
    {
        public uint pageindex;
        public uint maxcount;
        public List<TGetStarRank> starrankList = new List<TGetStarRank>();
    }
}
