/*
 * Carries only heroIcon, a list of uint values that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFashionICon
    {
        public List<uint> heroIcon = new List<uint>();
    }
}
