/*
 * Holds one ushort campId, so its value ranges from 0 to 65535.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampJoin
    {
        public ushort campId;
    }
}
