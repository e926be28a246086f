/*
 * Holds a CampTurnEvent list that starts empty, plus a uint version.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampTurnEvent
    {
        public List<CampTurnEvent> events = new List<CampTurnEvent>();
        public uint version;
    }
}
