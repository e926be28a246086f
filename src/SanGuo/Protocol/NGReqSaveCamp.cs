/*
 * Holds six ulong slots, id1 through id6, each zero until it is assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqSaveCamp
    {
        public ulong id1;
        public ulong id2;
        public ulong id3;
        public ulong id4;
        public ulong id5;
        public ulong id6;
    }
}
