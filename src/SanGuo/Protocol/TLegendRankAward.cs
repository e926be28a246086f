/*
 * Links a rank to its award list of IdCount, created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TLegendRankAward
    {
        public uint rank;
        public List<IdCount> award = new List<IdCount>();
    }
}
