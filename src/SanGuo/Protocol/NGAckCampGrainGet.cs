/*
 * Holds one ushort carId, so its value ranges from 0 to 65535.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampGrainGet
    {
        public ushort carId;
    }
}
