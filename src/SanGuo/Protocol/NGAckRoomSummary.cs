/*
 * Wraps one list of RoomSummary entries, starting empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRoomSummary
    {
        public List<RoomSummary> roomlist = new List<RoomSummary>();
    }
}
