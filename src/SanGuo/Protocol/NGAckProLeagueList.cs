/*
 * Holds a 64-bit ulong version and two NGTLeagueSummary lists, activeList and newList, each
 * created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckProLeagueList
    {
        public ulong version;
        public List<NGTLeagueSummary> activeList = new List<NGTLeagueSummary>();
        public List<NGTLeagueSummary> newList = new List<NGTLeagueSummary>();
    }
}
