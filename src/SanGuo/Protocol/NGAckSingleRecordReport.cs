/*
 * Pairs a 64-bit report id with a list of byte arrays, initially empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckSingleRecordReport
    {
        public ulong reportID;
        public List<byte[]> report = new List<byte[]>();
    }
}
