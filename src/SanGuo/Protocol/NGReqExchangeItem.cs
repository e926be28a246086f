/*
 * Holds a single uint id, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqExchangeItem
    {
        public uint id;
    }
}
