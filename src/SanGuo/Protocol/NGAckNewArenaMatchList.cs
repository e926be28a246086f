/*
 * Holds four uint fields, a ushort zone, a byte byRankDown and an NGTArenaRankUid list created
 * empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckNewArenaMatchList
    {
        public uint version;
        public ushort zone;
        public uint rank;
        public uint leftFightTimes;
        public uint payTimes;
        public byte byRankDown;
        public List<NGTArenaRankUid> targets = new List<NGTArenaRankUid>();
    }
}
