/*
 * Holds a userCamp list of uint values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqTrialsSetCamp
    {
        public List<uint> userCamp = new List<uint>();
    }
}
