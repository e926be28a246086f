using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckLegendRecruitInfo
    {
        public uint heroid;
        public uint onceprice;
        public uint pickCount;
        public List<TLegendRankAward> rankaward = new List<TLegendRankAward>();
        public uint ranklimitscore;
        public uint tenprice;
        public uint timeoutsec;
        public uint totalPickCount;
    }
}
