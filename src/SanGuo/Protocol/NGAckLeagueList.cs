/*
 * Holds an NGTLeagueSummary list created empty plus the uints mypower, page and version.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueList
    {
        public List<NGTLeagueSummary> leagueList = new List<NGTLeagueSummary>();
        public uint mypower;
        public uint page;
        public uint version;
    }
}
