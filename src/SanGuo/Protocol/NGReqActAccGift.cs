/*
 * Carries one unsigned id.
 */
namespace SanGuo.Protocol
{
    public class NGReqActAccGift
    {
        public uint id;
    }
}
