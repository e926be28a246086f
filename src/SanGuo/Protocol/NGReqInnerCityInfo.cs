/*
 * Holds one byte byCityId, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqInnerCityInfo
    {
        public byte byCityId;
    }
}
