/*
 * Holds counters of mixed widths (ushort, uint and one byte refresh) plus an NGTCampGrainCar list
 * that starts empty; refleshCount and refresh are separate fields.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampGrainInfo
    {
        public ushort transCount;
        public ushort robCount;
        public uint refleshCount;
        public uint status;
        public uint version;
        public byte refresh;
        public uint scounts;
        public List<NGTCampGrainCar> cars = new List<NGTCampGrainCar>();
    }
}
