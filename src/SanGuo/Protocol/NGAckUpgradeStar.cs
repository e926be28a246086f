/*
 * Carries a single byte star, so it ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGAckUpgradeStar
    {
        public byte byStar;
    }
}
