/*
 * Holds a single ulong uid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqHeroStarUp
    {
        public ulong uid;
    }
}
