/*
 * Holds a flag value and a StEquipIdCount list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class AutoWashValInfo
    {
        public uint bySaveFlag;
        public List<StEquipIdCount> vecProperty = new List<StEquipIdCount>();
    }
}
