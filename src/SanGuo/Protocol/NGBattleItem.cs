/*
 * Pairs an unsigned count with an unsigned id.
 */
namespace SanGuo.Protocol
{
    public class NGBattleItem
    {
        public uint count;
        public uint id;
    }
}
