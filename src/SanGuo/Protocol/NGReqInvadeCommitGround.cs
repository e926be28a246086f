/*
 * Holds a record byte array that starts with zero length, plus a separate ushort buffLen.
 */
namespace SanGuo.Protocol
{
    public class NGReqInvadeCommitGround
    {
        public ushort buffLen;
        public byte[] record = new byte[0];
    }
}
