/*
 * Wraps a single unsigned id and nothing else.
 */
namespace SanGuo.Protocol
{
    public class CampNewBattleRankData
    {
        public uint id;
    }
}
