/*
 * Two unsigned fields and an STMineDetail list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckMineInfo
    {
        public uint be_rob_time;
        public uint freeUpLvtime;
        public List<STMineDetail> mines = new List<STMineDetail>();
    }
}
