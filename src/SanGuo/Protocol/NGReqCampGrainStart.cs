/*
 * Carries one ushort carId.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampGrainStart
    {
        public ushort carId;
    }
}
