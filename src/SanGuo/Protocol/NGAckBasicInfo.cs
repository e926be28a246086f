/*
 * Holds mostly uint counters, a byte roomstate, and a uint list, heroused, that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckBasicInfo
    {
        public uint roomId;
        public uint passedboss;
        public uint passedcount;
        public uint awardtime;
        public byte roomstate;
        public List<uint> heroused = new List<uint>();
        public uint advanceCount;
        public uint friendtimes;
    }
}
