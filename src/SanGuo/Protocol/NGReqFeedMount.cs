/*
 * Holds one byte auto_Max, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqFeedMount
    {
        public byte auto_Max;
    }
}
