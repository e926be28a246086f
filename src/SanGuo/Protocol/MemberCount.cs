/*
 * Holds an id and count pair of uint fields, in the same shape as IdCount.
 */
namespace SanGuo.Protocol
{
    public class MemberCount
    {
        public uint id;
        public uint count;
    }
}
