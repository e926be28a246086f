/*
 * Holds a ushort days count, a status and an item list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class DailyData
    {
        public ushort days;
        public List<IdCount> itemarray = new List<IdCount>();
        public uint status;
    }
}
