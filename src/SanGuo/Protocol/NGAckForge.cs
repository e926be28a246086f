/*
 * Holds two lists that start empty: ulong vecEquipId values and IdCount vecItemId entries.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckForge
    {
        public List<ulong> vecEquipId = new List<ulong>();
        public List<IdCount> vecItemId = new List<IdCount>();
    }
}
