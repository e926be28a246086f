/*
 * Holds a rank and its award list, which starts empty, not null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class ActiveChargeRankAward
    {
        public List<IdCount> awards = new List<IdCount>();
        public uint rank;
    }
}
