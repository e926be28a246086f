/*
 * Carries vecCampHistroyList, a list of TTrialsCampHistory entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetTrialsCampHistoryList
    {
        public List<TTrialsCampHistory> vecCampHistroyList = new List<TTrialsCampHistory>();
    }
}
