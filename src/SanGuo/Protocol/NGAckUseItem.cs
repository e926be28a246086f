/*
 * Holds two separate NGTDrop lists, itemDrops and coinDrops, each starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckUseItem
    {
        public List<NGTDrop> itemDrops = new List<NGTDrop>();
        public List<NGTDrop> coinDrops = new List<NGTDrop>();
    }
}
