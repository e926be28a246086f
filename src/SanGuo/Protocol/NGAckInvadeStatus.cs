/*
 * Holds seven uint fields, including castlehp and fightnum, and fightaward, a uint list that
 * starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeStatus
    {
        public uint castlehp;
        public uint closetime;
        public List<uint> fightaward = new List<uint>();
        public uint fightnum;
        public uint isjoin;
        public uint killwave;
        public uint leavetime;
        public uint open;
    }
}
