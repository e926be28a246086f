/*
 * Holds fightStar, a tFightStar list that starts empty, plus a uint unActID.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetActiveFightStartList
    {
        public List<tFightStar> fightStar = new List<tFightStar>();
        public uint unActID;
    }
}
