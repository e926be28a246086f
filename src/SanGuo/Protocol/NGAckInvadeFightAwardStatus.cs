/*
 * Holds a uint fightnum plus fightaward, a uint list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeFightAwardStatus
    {
        public uint fightnum;
        public List<uint> fightaward = new List<uint>();
    }
}
