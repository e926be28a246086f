/*
 * Two bytes, pos and level, so each ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGTRoleSkill
    {
        public byte pos;
        public byte level;
    }
}
