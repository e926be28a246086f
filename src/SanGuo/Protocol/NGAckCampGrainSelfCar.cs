/*
 * Holds a uint version, a ushort robbedCount, a uint remainCount and an NGTCampRobbedEvent list
 * that starts empty; nothing here ties robbedCount to that list's count.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampGrainSelfCar
    {
        public uint version;
        public ushort robbedCount;
        public uint remainCount;
        public List<NGTCampRobbedEvent> robEvents = new List<NGTCampRobbedEvent>();
    }
}
