/*
 * Holds a byte type, an unsigned formid and a uint path list starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleStartFind
    {
        public byte type;
        public uint formid;
        public List<uint> path = new List<uint>();
    }
}
