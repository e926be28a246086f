/*
 * Wraps a list of IdCount rewards that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckWBSSReward
    {
        public List<IdCount> reward = new List<IdCount>();
    }
}
