/*
 * Carries SpotLogList, a list of TLPVESPOTRecord entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFigthSpotLog
    {
        public List<TLPVESPOTRecord> SpotLogList = new List<TLPVESPOTRecord>();
    }
}
