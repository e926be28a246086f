using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckBuyConsumable
    {
        public uint consumableType;
        public uint count;
        public List<TBuyGoldList> data = new List<TBuyGoldList>();
    }
}
