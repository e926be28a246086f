/*
 * Holds one byte byCityId, so its value ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class LFAckBuyAlive
    {
        public byte byCityId;
    }
}
