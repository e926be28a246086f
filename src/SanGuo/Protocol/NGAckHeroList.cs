/*
 * Carries heroList, a list of THeroCard entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckHeroList
    {
        public List<THeroCard> heroList = new List<THeroCard>();
    }
}
