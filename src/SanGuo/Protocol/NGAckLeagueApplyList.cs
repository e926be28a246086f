/*
 * Carries members, a list of NGTApplySummary entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueApplyList
    {
        public List<NGTApplySummary> members = new List<NGTApplySummary>();
    }
}
