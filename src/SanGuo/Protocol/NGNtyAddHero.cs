/*
 * Wraps a list of THeroCard entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyAddHero
    {
        public List<THeroCard> heroList = new List<THeroCard>();
    }
}
