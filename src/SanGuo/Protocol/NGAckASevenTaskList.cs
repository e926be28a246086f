/*
 * Groups uint counters, a byte qianJinState, an NGTTaskItem list and two IdCount lists; every list
 * starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckASevenTaskList
    {
        public uint level;
        public uint left_time;
        public uint today;
        public List<NGTTaskItem> TaskList = new List<NGTTaskItem>();
        public List<IdCount> taskBoxs = new List<IdCount>();
        /// <summary>
        /// Stored as a byte, so this state ranges from 0 to 255; nothing here relates curYuanBao to
        /// totalYuanBao.
        /// </summary>
        public byte qianJinState;
        public uint curYuanBao;
        public uint totalYuanBao;
        public List<IdCount> qianJinRewards = new List<IdCount>();
    }
}
