/*
 * Holds an NGTLeagueMember list created empty, the uints page and totalPage, and a 64-bit ulong
 * version.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueMemberList
    {
        public List<NGTLeagueMember> members = new List<NGTLeagueMember>();
        public uint page;
        public uint totalPage;
        public ulong version;
    }
}
