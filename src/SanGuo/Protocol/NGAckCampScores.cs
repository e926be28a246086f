/*
 * Holds a RoleAndScore list that starts empty, plus a uint version.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampScores
    {
        public List<RoleAndScore> scores = new List<RoleAndScore>();
        public uint version;
    }
}
