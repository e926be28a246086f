/*
 * Carries lucklist, a list of IdCount entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLucky
    {
        public List<IdCount> lucklist = new List<IdCount>();
    }
}
