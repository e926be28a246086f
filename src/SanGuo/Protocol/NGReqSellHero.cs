/*
 * Holds a heroid list of uint values that starts empty despite its singular name.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqSellHero
    {
        public List<uint> heroid = new List<uint>();
    }
}
