/*
 * Holds the uints bossid, leaderid and limitlv plus a MemberInfo list created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckMatchInfo
    {
        public uint bossid;
        public uint leaderid;
        public uint limitlv;
        public List<MemberInfo> members = new List<MemberInfo>();
    }
}
