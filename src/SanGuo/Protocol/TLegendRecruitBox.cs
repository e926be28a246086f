/*
 * A box by boxid with status, fragtimes and a rewards list of IdCount that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TLegendRecruitBox
    {
        public uint boxid;
        public uint status;
        public uint fragtimes;
        public List<IdCount> rewards = new List<IdCount>();
    }
}
