/*
 * Carries ranks, a list of Race1Rank entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRace1Rank
    {
        public List<Race1Rank> ranks = new List<Race1Rank>();
    }
}
