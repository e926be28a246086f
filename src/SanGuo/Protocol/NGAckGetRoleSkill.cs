/*
 * Holds byte and NGTRoleSkill lists that start empty, a signed int giftType and a uint skillPoint.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetRoleSkill
    {
        public List<byte> eqSkills = new List<byte>();
        public int giftType;
        public uint skillPoint;
        public List<NGTRoleSkill> skills = new List<NGTRoleSkill>();
    }
}
