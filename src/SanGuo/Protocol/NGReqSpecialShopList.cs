/*
 * Holds a single uint unType, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqSpecialShopList
    {
        public uint unType;
    }
}
