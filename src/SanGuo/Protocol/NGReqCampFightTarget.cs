/*
 * Carries one byte costType.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampFightTarget
    {
        public byte costType;
    }
}
