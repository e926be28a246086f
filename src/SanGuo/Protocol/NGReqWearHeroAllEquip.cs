/*
 * Holds a uint heroID and a wearEquips list of NGWearEquipAI entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqWearHeroAllEquip
    {
        public uint heroID;
        public List<NGWearEquipAI> wearEquips = new List<NGWearEquipAI>();
    }
}
