/*
 * Holds Index and type as ushort values.
 */
namespace SanGuo.Protocol
{
    public class NGReqActGetLevelGift
    {
        public ushort Index;
        public ushort type;
    }
}
