/*
 * Holds a uint reporttype and rwdlist, an IdCount list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPraiseCommentReward
    {
        public uint reporttype;
        public List<IdCount> rwdlist = new List<IdCount>();
    }
}
