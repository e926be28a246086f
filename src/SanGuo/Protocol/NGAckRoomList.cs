/*
 * Wraps one list of RoomItem entries, starting empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRoomList
    {
        public List<RoomItem> roomlist = new List<RoomItem>();
    }
}
