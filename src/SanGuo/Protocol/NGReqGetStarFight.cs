/*
 * Form starts as an empty uint list, alongside the unGiftID, unLayer and unMonsterID uint fields,
 * which stay zero until assigned.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqGetStarFight
    {
        public List<uint> Form = new List<uint>();
        public uint unGiftID;
        public uint unLayer;
        public uint unMonsterID;
    }
}
