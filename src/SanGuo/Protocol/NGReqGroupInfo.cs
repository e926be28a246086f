/*
 * Holds a groupid list of uint values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqGroupInfo
    {
        public List<uint> groupid = new List<uint>();
    }
}
