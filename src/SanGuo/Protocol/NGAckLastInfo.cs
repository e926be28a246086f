/*
 * Carries uids, a list of uint values that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLastInfo
    {
        public List<uint> uids = new List<uint>();
    }
}
