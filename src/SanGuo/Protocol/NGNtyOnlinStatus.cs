/*
 * Wraps a list of IdCount users that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyOnlinStatus
    {
        public List<IdCount> users = new List<IdCount>();
    }
}
