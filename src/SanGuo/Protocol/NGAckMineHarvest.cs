/*
 * Holds the uints mineid and harvesttime plus two IdCount lists, coin and list, each created
 * empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckMineHarvest
    {
        public uint mineid;
        public List<IdCount> coin = new List<IdCount>();
        public List<IdCount> list = new List<IdCount>();
        public uint harvesttime;
    }
}
