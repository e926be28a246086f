/*
 * Wraps a list of NGTCodeBackItem tid/count pairs, starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTPushList
    {
        public List<NGTCodeBackItem> list = new List<NGTCodeBackItem>();
    }
}
