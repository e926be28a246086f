/*
 * Holds ushort actId and campId with an unsigned version.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampActRoleRank
    {
        public ushort actId;
        public ushort campId;
        public uint version;
    }
}
