/*
 * Carries a single uint field, hid, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckInvadeBuyAlive
    {
        public uint hid;
    }
}
