/*
 * Holds the uints zoneId and version plus roles, a uint list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckNewZoneRanks
    {
        public uint zoneId;
        public uint version;
        public List<uint> roles = new List<uint>();
    }
}
