/*
 * Holds one byte type, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueDonate
    {
        public byte type;
    }
}
