/*
 * Holds two ushort fields, actId and selfRank, and an NGCampInfo list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampInfo
    {
        public ushort actId;
        public ushort selfRank;
        public List<NGCampInfo> campInfos = new List<NGCampInfo>();
    }
}
