/*
 * Carries a single uint field, fightnum, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckInvadeGetFightAward
    {
        public uint fightnum;
    }
}
