/*
 * Groups three uint counters, atk, def and winCount, all zero by default.
 */
namespace SanGuo.Protocol
{
    public class GroupInfoFight
    {
        public uint atk;
        public uint def;
        public uint winCount;
    }
}
