/*
 * Holds a ulong qwEquipId with an AutoWashValInfo list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipAutoWash
    {
        public ulong qwEquipId;
        public List<AutoWashValInfo> vecPropVal = new List<AutoWashValInfo>();
    }
}
