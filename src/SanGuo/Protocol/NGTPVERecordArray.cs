/*
 * Wraps a list of NGTPVERecordEx records, empty until filled.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTPVERecordArray
    {
        public List<NGTPVERecordEx> records = new List<NGTPVERecordEx>();
    }
}
