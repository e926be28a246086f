/*
 * Wraps a single unsigned unType value and nothing else.
 */
namespace SanGuo.Protocol
{
    public class GSNtySpecialShop
    {
        public uint unType;
    }
}
