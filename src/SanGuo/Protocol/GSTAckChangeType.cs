/*
 * Pairs an unsigned mid with an unsigned type.
 */
namespace SanGuo.Protocol
{
    public class GSTAckChangeType
    {
        public uint mid;
        public uint type;
    }
}
