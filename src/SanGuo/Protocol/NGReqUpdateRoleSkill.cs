/*
 * Holds an eqSkills byte list and a skills list of NGTRoleSkill, both starting empty, alongside a
 * byte giftType and a uint skillPoint.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqUpdateRoleSkill
    {
        public List<byte> eqSkills = new List<byte>();
        public byte giftType;
        public uint skillPoint;
        public List<NGTRoleSkill> skills = new List<NGTRoleSkill>();
    }
}
