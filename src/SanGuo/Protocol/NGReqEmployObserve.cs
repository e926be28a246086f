/*
 * Wraps a list of unsigned uids that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqEmployObserve
    {
        public List<uint> uids = new List<uint>();
    }
}
