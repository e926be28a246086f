/*
 * Wraps an IdCount list, equips, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipAutoStrength
    {
        public List<IdCount> equips = new List<IdCount>();
    }
}
