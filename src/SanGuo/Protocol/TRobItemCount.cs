/*
 * Holds id, item and coin values, all unsigned 32-bit numbers.
 */
namespace SanGuo.Protocol
{
    public class TRobItemCount
    {
        public uint coin;
        public uint id;
        public uint item;
    }
}
