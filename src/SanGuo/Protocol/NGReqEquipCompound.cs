/*
 * Wraps a list of 64-bit equip ids that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEquipCompound
    {
        public List<ulong> vecEquipId = new List<ulong>();
    }
}
