/*
 * Holds a byte awardFlag, limited to 0–255, the uint fields indexID and needCounts, and an
 * awardItems list of IdCount entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTEquipBuyAwardInfo
    {
        public byte awardFlag;
        public List<IdCount> awardItems = new List<IdCount>();
        public uint indexID;
        public uint needCounts;
    }
}
