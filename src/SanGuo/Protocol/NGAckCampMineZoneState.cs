/*
 * Wraps an NGTCampMineZoneState list, states, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampMineZoneState
    {
        public List<NGTCampMineZoneState> states = new List<NGTCampMineZoneState>();
    }
}
