/*
 * Holds one byte costType, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqOnceMoreNum
    {
        public byte costType;
    }
}
