/*
 * Carries a single byte field, nType, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckFeedLeagueBossMonster
    {
        public byte nType;
    }
}
