/*
 * Holds campid, lessnum and a name that starts empty, plus the mines and robcount lists, both
 * created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckMatchMineCampRes
    {
        public uint campid;
        public uint lessnum;
        public List<STMineDetail> mines = new List<STMineDetail>();
        public string name = "";
        public List<TRobItemCount> robcount = new List<TRobItemCount>();
    }
}
