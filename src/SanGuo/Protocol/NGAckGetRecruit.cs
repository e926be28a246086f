/*
 * Holds recruitData, a RecruitData list that starts empty, plus a uint unRecruitCount.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetRecruit
    {
        public List<RecruitData> recruitData = new List<RecruitData>();
        public uint unRecruitCount;
    }
}
