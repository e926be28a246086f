/*
 * Holds costSumInfo, an NGTCostSumData list that starts empty, plus a uint costsum.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetCostSum
    {
        public List<NGTCostSumData> costSumInfo = new List<NGTCostSumData>();
        public uint costsum;
    }
}
