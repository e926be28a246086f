/*
 * Holds four uint fields, reporttype through level, and displayrwd, an IdCount list created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPraiseCommentInfo
    {
        public uint reporttype;
        public uint remainsec;
        public uint status;
        public uint level;
        public List<IdCount> displayrwd = new List<IdCount>();
    }
}
