/*
 * Carries one byte city id.
 */
namespace SanGuo.Protocol
{
    public class NGReqCityInfo
    {
        public byte byCityId;
    }
}
