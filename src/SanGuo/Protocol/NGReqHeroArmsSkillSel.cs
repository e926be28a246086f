/*
 * Holds two uint fields, hid and skillid, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqHeroArmsSkillSel
    {
        public uint hid;
        public uint skillid;
    }
}
