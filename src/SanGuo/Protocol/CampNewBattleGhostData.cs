/*
 * Wraps a single unsigned teamid and nothing else.
 */
namespace SanGuo.Protocol
{
    public class CampNewBattleGhostData
    {
        public uint teamid;
    }
}
