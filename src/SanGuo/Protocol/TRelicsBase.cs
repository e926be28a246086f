/*
 * One relic: relicsid, grade and state, with its TRelicsSub slots in a list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TRelicsBase
    {
        public uint relicsid;
        public uint grade;
        public uint state;
        public List<TRelicsSub> relicsSubList = new List<TRelicsSub>();
    }
}
