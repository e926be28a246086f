/*
 * Holds rewards, an STFundReward list that starts empty, plus a uint status.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFundStatus
    {
        public List<STFundReward> rewards = new List<STFundReward>();
        public uint status;
    }
}
