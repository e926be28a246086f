/*
 * Pairs two unsigned integers, dwId and dwCount, with no logic.
 */
namespace SanGuo.Protocol
{
    public class STLFIdCount
    {
        public uint dwId;
        public uint dwCount;
    }
}
