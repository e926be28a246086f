/*
 * Carries buf, a list of byte arrays; the list itself starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetStarBattleReport
    {
        public List<byte[]> buf = new List<byte[]>();
    }
}
