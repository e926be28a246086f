/*
 * Holds a ushort actId, an NGRoleScore list that starts empty, and a uint version.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampActRoleRank
    {
        public ushort actId;
        public List<NGRoleScore> ranks = new List<NGRoleScore>();
        public uint version;
    }
}
