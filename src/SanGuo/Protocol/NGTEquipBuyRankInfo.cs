/*
 * Holds three uint fields (rank, userCount and userID) plus an awardItems list of IdCount entries
 * that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTEquipBuyRankInfo
    {
        public List<IdCount> awardItems = new List<IdCount>();
        public uint rank;
        public uint userCount;
        public uint userID;
    }
}
