/*
 * Holds a uint consumableType, a byte count of at most 255, and a TBuyGoldList list.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckBuyConsumable
    {
        public uint consumableType;
        public byte count;
        public List<TBuyGoldList> data = new List<TBuyGoldList>();
    }
}
