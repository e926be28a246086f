/*
 * Holds a single uint level, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetVipGift
    {
        public uint level;
    }
}
