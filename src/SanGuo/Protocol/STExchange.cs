/*
 * Pairs CostItem and GetItem IdCount lists, both created empty, with three uint fields: Gets, Got
 * and ID.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class STExchange
    {
        public List<IdCount> CostItem = new List<IdCount>();
        public List<IdCount> GetItem = new List<IdCount>();
        public uint Gets;
        public uint Got;
        public uint ID;
    }
}
