/*
 * Holds three uint fields (advance, bossid and limitlv) plus a byte showinlobby.
 */
namespace SanGuo.Protocol
{
    public class NGReqRoomCreate
    {
        public uint advance;
        public uint bossid;
        public uint limitlv;
        public byte showinlobby;
    }
}
