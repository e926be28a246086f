/*
 * Carries one ushort actId.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampActCampRank
    {
        public ushort actId;
    }
}
