/*
 * Holds a byte save flag, a 64-bit equip id, and a StEquipIdCount list starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEquipSaveWashProperty
    {
        public byte bySaveFlag;
        public ulong qwEquipId;
        public List<StEquipIdCount> vecPropertyToSave = new List<StEquipIdCount>();
    }
}
