/*
 * Holds a uint formid with a uint list, path, that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleStartFind
    {
        public uint formid;
        public List<uint> path = new List<uint>();
    }
}
