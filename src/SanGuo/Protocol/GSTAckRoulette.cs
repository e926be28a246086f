/*
 * Carries a PIDCOUNT list that starts empty, so iterating it needs no null check.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckRoulette
    {
        public List<PIDCOUNT> rewardList = new List<PIDCOUNT>();
    }
}
