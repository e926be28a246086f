/*
 * Carries one hero id as an unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGAckTrialsReliveHero
    {
        public uint heroID;
    }
}
