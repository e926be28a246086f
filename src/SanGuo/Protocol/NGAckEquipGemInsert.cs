/*
 * Holds a GemItem list that starts empty, plus a ulong hero.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipGemInsert
    {
        public List<GemItem> gems = new List<GemItem>();
        public ulong hero;
    }
}
