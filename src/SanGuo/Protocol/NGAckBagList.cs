/*
 * Wraps a TPackItem list, items, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckBagList
    {
        public List<TPackItem> items = new List<TPackItem>();
    }
}
