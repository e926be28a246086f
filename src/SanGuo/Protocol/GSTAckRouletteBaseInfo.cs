/*
 * Wraps one TRouletteBase list, created empty at construction rather than left null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckRouletteBaseInfo
    {
        public List<TRouletteBase> prizelist = new List<TRouletteBase>();
    }
}
