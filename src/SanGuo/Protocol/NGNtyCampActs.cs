/*
 * Wraps a list of signed int acts that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyCampActs
    {
        public List<int> acts = new List<int>();
    }
}
