/*
 * Holds a ushort actId with an NGCampScore list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampActCampRank
    {
        public ushort actId;
        public List<NGCampScore> ranks = new List<NGCampScore>();
    }
}
