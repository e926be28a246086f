/*
 * Carries one byte refresh value.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampFightSelect
    {
        public byte refresh;
    }
}
