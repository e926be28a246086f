/*
 * Holds a single ushort actId.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampActSelfRank
    {
        public ushort actId;
    }
}
