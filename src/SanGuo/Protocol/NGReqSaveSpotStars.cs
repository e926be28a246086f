/*
 * Holds two uint fields, spotid and stars, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqSaveSpotStars
    {
        public uint spotid;
        public uint stars;
    }
}
