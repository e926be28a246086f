/*
 * Carries leagueList, an initially empty list of NGTLeagueSummary entries.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFindLeague
    {
        public List<NGTLeagueSummary> leagueList = new List<NGTLeagueSummary>();
    }
}
