/*
 * Pairs a ulong list, heros, which starts empty, with one uint mid.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTReqBattleCampRes
    {
        public List<ulong> heros = new List<ulong>();
        public uint mid;
    }
}
