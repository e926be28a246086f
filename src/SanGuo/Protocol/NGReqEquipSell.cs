/*
 * Wraps one list of 64-bit equip ids that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEquipSell
    {
        public List<ulong> vecEquipId = new List<ulong>();
    }
}
