/*
 * Holds one STDefendRecordCampRes list, records, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckMineDefRecordCampRes
    {
        public List<STDefendRecordCampRes> records = new List<STDefendRecordCampRes>();
    }
}
