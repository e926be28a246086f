/*
 * Holds uint costsum and status with an itemarray list of IdCount entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTCostSumData
    {
        public uint costsum;
        public List<IdCount> itemarray = new List<IdCount>();
        public uint status;
    }
}
