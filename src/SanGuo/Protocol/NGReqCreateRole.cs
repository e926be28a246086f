/*
 * Holds nickName as raw bytes, starting empty, plus an unsigned selectID.
 */
namespace SanGuo.Protocol
{
    public class NGReqCreateRole
    {
        public byte[] nickName = new byte[0];
        public uint selectID;
    }
}
