/*
 * Holds two uint fields, nowTime and nowToday, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckKeepAlive
    {
        public uint nowTime;
        public uint nowToday;
    }
}
