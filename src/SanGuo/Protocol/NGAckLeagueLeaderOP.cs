/*
 * Carries a single uint field, operation, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckLeagueLeaderOP
    {
        public uint operation;
    }
}
