/*
 * Holds a uint heroID and a useItem list of IdCount entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqTalentLevelUp
    {
        public uint heroID;
        public List<IdCount> useItem = new List<IdCount>();
    }
}
