/*
 * Wraps a FightRecord list, records, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampFightRecord
    {
        public List<FightRecord> records = new List<FightRecord>();
    }
}
