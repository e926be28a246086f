/*
 * Holds a uint index and items, a Race1Summary list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRace1Summary
    {
        public uint index;
        public List<Race1Summary> items = new List<Race1Summary>();
    }
}
