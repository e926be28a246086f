/*
 * Pairs an unsigned itemCount with an unsigned itemID.
 */
namespace SanGuo.Protocol
{
    public class NGReqActiveShopping
    {
        public uint itemCount;
        public uint itemID;
    }
}
