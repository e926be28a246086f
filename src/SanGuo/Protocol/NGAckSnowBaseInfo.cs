/*
 * Holds five unsigned status, question, score and time fields plus a ques list of uint entries
 * that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckSnowBaseInfo
    {
        public uint status;
        public uint curquestid;
        public uint curscore;
        public uint curremaintime;
        public uint curquesstatus;
        public List<uint> ques = new List<uint>();
    }
}
