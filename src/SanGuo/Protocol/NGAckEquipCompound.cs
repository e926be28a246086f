/*
 * Holds a uint dwCompoundResult, a ulong list vecEquipId, and a StEquipIdCount list; both lists
 * start empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipCompound
    {
        public uint dwCompoundResult;
        public List<ulong> vecEquipId = new List<ulong>();
        public List<StEquipIdCount> vecItemId = new List<StEquipIdCount>();
    }
}
