/*
 * Five byte-array fields, each starting as an empty array so none is null before it is filled.
 */
namespace SanGuo.Protocol
{
    public class NLReqMsgRegisterAccount
    {
        public byte[] strAccount = new byte[0];
        public byte[] strPassword = new byte[0];
        public byte[] strInviteNumber = new byte[0];
        public byte[] strGuestUniqueID = new byte[0];
        public byte[] strGuestPassword = new byte[0];
    }
}
