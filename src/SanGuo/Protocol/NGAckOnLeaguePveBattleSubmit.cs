/*
 * Carries a single uint field, unPveID, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckOnLeaguePveBattleSubmit
    {
        public uint unPveID;
    }
}
