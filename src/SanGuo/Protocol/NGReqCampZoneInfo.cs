/*
 * Carries one byte refresh.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampZoneInfo
    {
        public byte refresh;
    }
}
