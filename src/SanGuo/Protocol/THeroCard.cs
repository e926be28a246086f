/*
 * Holds one hero card's full state: a 64-bit uuid beside the tid, level and pos as bytes, star,
 * awake, arms, quench and talent counters, a fashion id, and four lists (equips, gifts, fetters,
 * skill levels) that each start empty, so a new card has no null lists.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class THeroCard
    {
        public ulong uuid;
        public uint tid;
        public byte level;
        public uint exp;
        public uint star;
        public uint evolveid;
        public byte pos;
        public bool state;
        public byte is_leader;
        public uint awakeLv;
        public uint armsSkill;
        public uint armslevel;
        public uint quenchCount;
        public uint talentLv;
        public uint talentExp;
        public uint dwFashionId;
        public List<EquipKV> equips = new List<EquipKV>();
        public List<IDCCampRes> gifts = new List<IDCCampRes>();
        public List<IDCCampRes> fetters = new List<IDCCampRes>();
        public List<IdCount> umapSkillLevel = new List<IdCount>();
    }
}
