/*
 * Pairs an unsigned curTaskID with an NGTTaskItem list starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyTaskList
    {
        public uint curTaskID;
        public List<NGTTaskItem> taskList = new List<NGTTaskItem>();
    }
}
