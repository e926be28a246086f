/*
 * Pairs unsigned week and version values.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampRoleRank
    {
        public uint week;
        public uint version;
    }
}
