/*
 * Holds two uint fields, npram and type, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqOPBackAll
    {
        public uint npram;
        public uint type;
    }
}
