/*
 * Wraps a StEquipIdCount list, vecItemRecycle, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipRecycle
    {
        public List<StEquipIdCount> vecItemRecycle = new List<StEquipIdCount>();
    }
}
