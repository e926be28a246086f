/*
 * Holds bossid and oribosshp with a list of IdCount items that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckSaveSpotStars
    {
        public uint bossid;
        public uint oribosshp;
        public List<IdCount> items = new List<IdCount>();
    }
}
