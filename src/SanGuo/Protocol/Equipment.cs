/*
 * Holds tid and level plus the quenches and stones lists, both created empty, not null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class Equipment
    {
        public uint tid;
        public uint level;
        public List<Quenches> quenches = new List<Quenches>();
        public List<uint> stones = new List<uint>();
    }
}
