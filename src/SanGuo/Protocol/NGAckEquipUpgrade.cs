/*
 * Holds a ulong hero with an EquipPartResInfo list, parts, that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipUpgrade
    {
        public ulong hero;
        public List<EquipPartResInfo> parts = new List<EquipPartResInfo>();
    }
}
