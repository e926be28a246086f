/*
 * Holds four uint fields; byCityId is a uint here but a byte in NGAckCityInfo.
 */
namespace SanGuo.Protocol
{
    public class NGAckCityChange
    {
        public uint byCityId;
        public uint byStepAfter;
        public uint byStepBefore;
        public uint byType;
    }
}
