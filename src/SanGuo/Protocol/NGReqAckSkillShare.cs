/*
 * Carries one byte giftType, ranging from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckSkillShare
    {
        public byte giftType;
    }
}
