/*
 * Carries wGoods, a list of STLFIdCount entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueStore
    {
        public List<STLFIdCount> wGoods = new List<STLFIdCount>();
    }
}
