/*
 * Holds a dwLeagueId list of uint values that starts empty despite its singular-style name.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqLeagueLobbyInfoOther
    {
        public List<uint> dwLeagueId = new List<uint>();
    }
}
