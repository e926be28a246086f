/*
 * Pairs an unsigned id with an unsigned status; both start at zero.
 */
namespace SanGuo.Protocol
{
    public class AccGift
    {
        public uint id;
        public uint status;
    }
}
