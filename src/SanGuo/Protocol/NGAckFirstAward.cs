/*
 * Carries awards, a list of TeamAward entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckFirstAward
    {
        public List<TeamAward> awards = new List<TeamAward>();
    }
}
