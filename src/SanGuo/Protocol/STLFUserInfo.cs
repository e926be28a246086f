/*
 * Five unsigned integer fields, all defaulting to zero, with no behaviour.
 */
namespace SanGuo.Protocol
{
    public class STLFUserInfo
    {
        public uint dwUserId;
        public uint dwCopyId;
        public uint dwPower;
        public uint dwCurrentHp;
        public uint dwMaxHp;
    }
}
