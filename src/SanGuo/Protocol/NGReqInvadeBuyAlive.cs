/*
 * Holds a single uint hid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqInvadeBuyAlive
    {
        public uint hid;
    }
}
