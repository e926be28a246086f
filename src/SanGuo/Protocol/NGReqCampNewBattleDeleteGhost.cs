/*
 * Carries one unsigned teamid.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleDeleteGhost
    {
        public uint teamid;
    }
}
