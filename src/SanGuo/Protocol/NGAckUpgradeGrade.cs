/*
 * Carries a single byte grade, so it ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGAckUpgradeGrade
    {
        public byte byGrade;
    }
}
