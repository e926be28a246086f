/*
 * Pairs a uint count with a uint id, both zero initially.
 */
namespace SanGuo.Protocol
{
    public class NGTMagicalBoxIdCount
    {
        public uint count;
        public uint id;
    }
}
