/*
 * Holds a ulong hero, a uint part, a ushort times, and two lists, uint keys and Quenches, that
 * both start empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipQuench
    {
        public ulong hero;
        public List<uint> keys = new List<uint>();
        public uint part;
        public List<Quenches> quenches = new List<Quenches>();
        public ushort times;
    }
}
