/*
 * Wraps a list of 64-bit hero ids that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyDelHero
    {
        public List<ulong> heroIdList = new List<ulong>();
    }
}
