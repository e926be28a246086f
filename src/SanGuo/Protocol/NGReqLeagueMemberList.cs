/*
 * Holds two uint fields, page and version, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueMemberList
    {
        public uint page;
        public uint version;
    }
}
