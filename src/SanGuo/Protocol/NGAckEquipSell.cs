/*
 * Wraps a ulong list, vecEquipId, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipSell
    {
        public List<ulong> vecEquipId = new List<ulong>();
    }
}
