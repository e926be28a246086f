/*
 * Carries a single uint field, last_time, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroRecruitInfo
    {
        public uint last_time;
    }
}
