/*
 * Entry for a days count with a status and a MemberCount reward list, initially empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TPaySumDaySta
    {
        public uint days;
        public uint status;
        public List<MemberCount> rewardlist = new List<MemberCount>();
    }
}
