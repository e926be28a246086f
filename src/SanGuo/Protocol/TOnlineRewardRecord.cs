/*
 * Pairs unTimeSecondsGear with its unStatus, both unsigned 32-bit values.
 */
namespace SanGuo.Protocol
{
    public class TOnlineRewardRecord
    {
        public uint unTimeSecondsGear;
        public uint unStatus;
    }
}
