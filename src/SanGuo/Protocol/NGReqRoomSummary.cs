/*
 * Holds a roomids list of uint values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqRoomSummary
    {
        public List<uint> roomids = new List<uint>();
    }
}
