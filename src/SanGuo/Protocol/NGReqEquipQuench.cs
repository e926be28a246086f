/*
 * Holds a 64-bit hero, an unsigned part, a ushort times, and a byte states list starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEquipQuench
    {
        public ulong hero;
        public uint part;
        public List<byte> states = new List<byte>();
        public ushort times;
    }
}
