/*
 * Holds a ulong qwEquipId, a uint dwWashType and a StEquipIdCount list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipWash
    {
        public ulong qwEquipId;
        public uint dwWashType;
        public List<StEquipIdCount> vecProperty = new List<StEquipIdCount>();
    }
}
