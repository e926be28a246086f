/*
 * Holds a ques list of uint values that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqSnowReportQues
    {
        public List<uint> ques = new List<uint>();
    }
}
