/*
 * Holds two parallel levelgift lists, lgrecord and lgrecord1, along with matching endtoday and
 * endtoday1 fields, a byte type, nowday and paynum.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckActLevelGiftRecord
    {
        public byte type;
        public uint endtoday;
        public uint endtoday1;
        public uint nowday;
        public uint paynum;
        public List<levelgift> lgrecord = new List<levelgift>();
        public List<levelgift> lgrecord1 = new List<levelgift>();
    }
}
