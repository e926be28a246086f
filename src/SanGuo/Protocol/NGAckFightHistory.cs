/*
 * Carries wHistory, a list of STFightLog entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFightHistory
    {
        public List<STFightLog> wHistory = new List<STFightLog>();
    }
}
