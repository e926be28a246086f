/*
 * Pairs a relics id with a list of TRelicsSub entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRelicsStrong
    {
        public uint relicsid;
        public List<TRelicsSub> relicsSubList = new List<TRelicsSub>();
    }
}
