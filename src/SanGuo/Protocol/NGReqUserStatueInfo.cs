/*
 * Holds four byte fields (byCityId, byStrongPointId, byType and byUseItem), each limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqUserStatueInfo
    {
        public byte byCityId;
        public byte byStrongPointId;
        public byte byType;
        public byte byUseItem;
    }
}
