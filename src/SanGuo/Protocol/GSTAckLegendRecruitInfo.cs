/*
 * A flat set of unsigned values with three lists (TLegendRecruitBox, IdCount, TLegendRankAward),
 * each created empty. No field is checked against another, such as pickCount against
 * totalPickCount.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckLegendRecruitInfo
    {
        public uint heroid;
        public List<TLegendRecruitBox> listboxInfo = new List<TLegendRecruitBox>();
        public uint onceprice;
        public uint pickCount;
        public List<IdCount> rank = new List<IdCount>();
        public List<TLegendRankAward> rankaward = new List<TLegendRankAward>();
        public uint ranklimitscore;
        public uint tenprice;
        public uint timeoutsec;
        public uint totalPickCount;
    }
}
