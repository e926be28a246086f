/*
 * Wraps a ulong list, vecDelEquipList, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckDelEquipOneOrMore
    {
        public List<ulong> vecDelEquipList = new List<ulong>();
    }
}
