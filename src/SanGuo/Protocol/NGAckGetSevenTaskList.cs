/*
 * Holds the TaskList and haveBuyDay lists, both created empty, plus the uint fields left_time and
 * today.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetSevenTaskList
    {
        public List<NGTTaskItem> TaskList = new List<NGTTaskItem>();
        public List<NGTBuyDay> haveBuyDay = new List<NGTBuyDay>();
        public uint left_time;
        public uint today;
    }
}
