/*
 * Holds three byte fields (byCityId, byPage and byStrongPoint), each limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqUserList
    {
        public byte byCityId;
        public byte byPage;
        public byte byStrongPoint;
    }
}
