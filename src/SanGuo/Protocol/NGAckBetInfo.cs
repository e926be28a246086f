/*
 * Wraps a BetInfo list, info, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckBetInfo
    {
        public List<BetInfo> info = new List<BetInfo>();
    }
}
