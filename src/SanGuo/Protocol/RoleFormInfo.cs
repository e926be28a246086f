/*
 * Groups a RoleShowInfo, a CampHeroShowInfo list, a uint list and a speed value; the nested
 * objects start non-null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class RoleFormInfo
    {
        public RoleShowInfo showInfo = new RoleShowInfo();
        public List<CampHeroShowInfo> heros = new List<CampHeroShowInfo>();
        public List<uint> form = new List<uint>();
        public uint speed;
    }
}
