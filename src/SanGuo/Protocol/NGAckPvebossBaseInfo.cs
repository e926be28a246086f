/*
 * Holds nine uint fields, with oribosshp and bosshp as separate values, and SpotList, a
 * TPVEBossSpot list created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckPvebossBaseInfo
    {
        public uint pvebosslv;
        public uint savecount;
        public uint bosscount;
        public uint bossid;
        public uint oribosshp;
        public uint bosshp;
        public uint damagerank;
        public uint damage;
        public uint resetusedcount;
        public List<TPVEBossSpot> SpotList = new List<TPVEBossSpot>();
    }
}
