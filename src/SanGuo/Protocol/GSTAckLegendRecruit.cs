/*
 * Holds a type value and a TLegendRecruit list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckLegendRecruit
    {
        public List<TLegendRecruit> rewardlist = new List<TLegendRecruit>();
        public uint type;
    }
}
