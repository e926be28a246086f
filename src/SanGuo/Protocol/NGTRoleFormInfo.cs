/*
 * Pairs a RoleShowInfo with a hero list and a uint form list, plus speed, a separate employ hero
 * and its employ_power.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTRoleFormInfo
    {
        public RoleShowInfo showInfo = new RoleShowInfo();
        public List<HeroShowInfo> heros = new List<HeroShowInfo>();
        public List<uint> form = new List<uint>();
        public uint speed;
        public HeroShowInfo employ = new HeroShowInfo();
        public uint employ_power;
    }
}
