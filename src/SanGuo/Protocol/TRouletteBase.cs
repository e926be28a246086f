/*
 * Wraps a single unsigned slotid field in a class of its own.
 */
namespace SanGuo.Protocol
{
    public class TRouletteBase
    {
        public uint slotid;
    }
}
