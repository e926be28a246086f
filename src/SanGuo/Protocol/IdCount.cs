/*
 * Holds a uint id and count pair that several list fields in this document reuse.
 */
namespace SanGuo.Protocol
{
    public class IdCount
    {
        public uint id;
        public uint count;
    }
}
