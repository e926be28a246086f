/*
 * Wraps a StEquipInfo list, vecEquipList, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipList
    {
        public List<StEquipInfo> vecEquipList = new List<StEquipInfo>();
    }
}
