/*
 * Holds atkuid and defuid as uint values plus a byte select limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqUserGroupLog
    {
        public uint atkuid;
        public uint defuid;
        public byte select;
    }
}
