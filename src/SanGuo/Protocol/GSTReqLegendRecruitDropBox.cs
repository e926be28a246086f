/*
 * Holds one uint boxid, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class GSTReqLegendRecruitDropBox
    {
        public uint boxid;
    }
}
