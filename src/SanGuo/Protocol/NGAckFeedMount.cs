/*
 * Carries two uint fields, tid and grow, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckFeedMount
    {
        public uint tid;
        public uint grow;
    }
}
