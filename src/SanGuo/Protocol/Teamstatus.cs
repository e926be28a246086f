/*
 * One team's state: formid and heroId, power, totalhp, debuff, distance, status, lastnext and a
 * path of uint values that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class Teamstatus
    {
        public uint debuff;
        public uint distance;
        public uint formid;
        public uint heroId;
        public uint lastnext;
        public List<uint> path = new List<uint>();
        public uint power;
        public uint status;
        public uint totalhp;
    }
}
