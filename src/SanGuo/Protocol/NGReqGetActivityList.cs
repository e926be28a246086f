/*
 * Holds one byte nActType, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetActivityList
    {
        public byte nActType;
    }
}
