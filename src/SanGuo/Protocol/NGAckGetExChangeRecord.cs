/*
 * Carries items, a list of STExchange entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetExChangeRecord
    {
        public List<STExchange> items = new List<STExchange>();
    }
}
