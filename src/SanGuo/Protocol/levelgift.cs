/*
 * Pairs a level with its status, both unsigned 32-bit numbers.
 */
namespace SanGuo.Protocol
{
    public class levelgift
    {
        public uint level;
        public uint status;
    }
}
