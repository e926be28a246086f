/*
 * Holds wave, an InvadeWaveInfo list created empty, alongside seven uint fields such as castlehp
 * and waveidx.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeBasicInfo
    {
        public uint castlehp;
        public List<InvadeWaveInfo> wave = new List<InvadeWaveInfo>();
        public uint waveidx;
        public uint nexttime;
        public uint friendnum;
        public uint eventid;
        public uint estoptime;
        public uint ebuftime;
    }
}
