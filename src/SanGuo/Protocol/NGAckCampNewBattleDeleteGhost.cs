/*
 * Holds one uint teamid, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleDeleteGhost
    {
        public uint teamid;
    }
}
