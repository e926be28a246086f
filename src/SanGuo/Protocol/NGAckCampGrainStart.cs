/*
 * Holds one ushort carId, the same field NGAckCampGrainGet carries.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampGrainStart
    {
        public ushort carId;
    }
}
