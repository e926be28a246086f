/*
 * Holds exgiftscore, usedcount and a TExtractGiftItem list that starts empty, not null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckExtractGiftBaseInfo
    {
        public uint exgiftscore;
        public List<TExtractGiftItem> extractlist = new List<TExtractGiftItem>();
        public uint usedcount;
    }
}
