/*
 * An entry by id with a status and a rewards list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TPPaySum
    {
        public uint id;
        public List<IdCount> rewards = new List<IdCount>();
        public uint status;
    }
}
