/*
 * Carries data, a list of TChargeStatus entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPayStatus
    {
        public List<TChargeStatus> data = new List<TChargeStatus>();
    }
}
