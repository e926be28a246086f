/*
 * Holds an lv list of uint values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqWBSSReward
    {
        public List<uint> lv = new List<uint>();
    }
}
