/*
 * Wraps a list of IdCount rewards that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckTrialsSweet
    {
        public List<IdCount> rewardList = new List<IdCount>();
    }
}
