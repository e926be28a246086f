/*
 * Pairs a tid with a left count, both unsigned 32-bit values.
 */
namespace SanGuo.Protocol
{
    public class TChargeStatus
    {
        public uint tid;
        public uint left;
    }
}
