/*
 * Holds two uint fields, type and npram, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckOPBackAll
    {
        public uint type;
        public uint npram;
    }
}
