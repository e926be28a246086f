/*
 * Holds two separate lists, NGTVIPCardInfo entries and NGTTaskItem entries, each starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckTaskList
    {
        public List<NGTVIPCardInfo> taskCardList = new List<NGTVIPCardInfo>();
        public List<NGTTaskItem> taskList = new List<NGTTaskItem>();
    }
}
