/*
 * Holds a GemItem list starting empty and a 64-bit hero value.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEquipGemInsert
    {
        public List<GemItem> gems = new List<GemItem>();
        public ulong hero;
    }
}
