/*
 * Has the same fields and types as NGAckGetChargeRankInfo: two lists that start empty, three uints
 * and a byte.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetConsumeRankInfo
    {
        public List<ActiveChargeRankAward> awards = new List<ActiveChargeRankAward>();
        public uint charge;
        public uint echogold;
        public uint endtime;
        public byte got;
        public List<ActiveRankScore> rank = new List<ActiveRankScore>();
    }
}
