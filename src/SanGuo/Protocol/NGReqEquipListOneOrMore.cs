/*
 * Wraps a list of 64-bit equip ids, starting empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEquipListOneOrMore
    {
        public List<ulong> vecEquipIdList = new List<ulong>();
    }
}
