/*
 * Holds two uint fields, hid and skillid, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroArmsSkillSel
    {
        public uint hid;
        public uint skillid;
    }
}
