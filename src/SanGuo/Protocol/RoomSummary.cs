/*
 * Collects unsigned numeric fields, a Leadername string starting empty and a MemberSummary list
 * created empty, so neither reference is null after construction.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class RoomSummary
    {
        public uint roomId;
        public uint bossid;
        public uint limitlv;
        public uint leader;
        public uint timeStamp;
        public string Leadername = "";
        public List<MemberSummary> members = new List<MemberSummary>();
        public uint advanceID;
    }
}
