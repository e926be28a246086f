/*
 * Groups three uint fields, gemID, index and part, all zero by default.
 */
namespace SanGuo.Protocol
{
    public class GemItem
    {
        public uint gemID;
        public uint index;
        public uint part;
    }
}
