/*
 * Holds the same single StEquipInfo list field as NGAckEquipList, starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipListOneOrMore
    {
        public List<StEquipInfo> vecEquipList = new List<StEquipInfo>();
    }
}
