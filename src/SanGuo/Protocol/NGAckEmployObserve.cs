/*
 * Wraps an NGTEmployHero list, hero, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEmployObserve
    {
        public List<NGTEmployHero> hero = new List<NGTEmployHero>();
    }
}
