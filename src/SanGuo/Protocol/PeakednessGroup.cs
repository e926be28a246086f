using System.Collections.Generic;

namespace SanGuo.Protocol
{
    /// <summary>
    /// A groupid with a uint members list and a GroupInfoFight list, both empty initially.
    /// </summary>
    public class PeakednessGroup
    {
        public uint groupid;
        public List<uint> members = new List<uint>();
        public List<GroupInfoFight> groups = new List<GroupInfoFight>();
    }
}
