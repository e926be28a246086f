/*
 * Holds two lists, NGTTaskItem entries and uint values; both start empty and non-null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTNtyTaskComplete
    {
        public List<NGTTaskItem> changeList = new List<NGTTaskItem>();
        public List<uint> finishedList = new List<uint>();
    }
}
