/*
 * Holds a count, a status byte and an IdCount list created empty at construction.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class RecruitData
    {
        public uint unRecruitCount;
        public byte status;
        public List<IdCount> itemarray = new List<IdCount>();
    }
}
