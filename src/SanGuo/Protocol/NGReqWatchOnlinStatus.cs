/*
 * Holds one byte state, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqWatchOnlinStatus
    {
        public byte state;
    }
}
