/*
 * Holds a ulong qwEquipId, a StEquipIdCount list that starts empty, and a byte bySaveFlag.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipSaveWashProperty
    {
        public ulong qwEquipId;
        public List<StEquipIdCount> vecPropertyToSave = new List<StEquipIdCount>();
        public byte bySaveFlag;
    }
}
