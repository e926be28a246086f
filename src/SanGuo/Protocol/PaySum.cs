using System.Collections.Generic;

namespace SanGuo.Protocol
{
    /// <summary>
    /// An id and a sum with an IdCount reward list, starting empty.
    /// </summary>
    public class PaySum
    {
        public uint id;
        public uint sum;
        public List<IdCount> ItemReward = new List<IdCount>();
    }
}
