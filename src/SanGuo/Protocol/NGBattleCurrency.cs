/*
 * Pairs an unsigned type with an unsigned value.
 */
namespace SanGuo.Protocol
{
    public class NGBattleCurrency
    {
        public uint type;
        public uint value;
    }
}
