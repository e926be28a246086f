/*
 * Holds two byte fields, byCityId and byUseItem, each ranging from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class LFReqBuyAlive
    {
        public byte byCityId;
        public byte byUseItem;
    }
}
