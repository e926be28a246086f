/*
 * Holds four uint lists (fightSkills, nf_funcs, nf_hands and nf_tips), each starting empty rather
 * than null, plus a byte forceEnd limited to 0–255 and a uint forceID.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTGuideData
    {
        public List<uint> fightSkills = new List<uint>();
        public byte forceEnd;
        public uint forceID;
        public List<uint> nf_funcs = new List<uint>();
        public List<uint> nf_hands = new List<uint>();
        public List<uint> nf_tips = new List<uint>();
    }
}
