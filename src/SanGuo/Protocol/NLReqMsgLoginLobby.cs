/*
 * A uint gameServerType plus account and password byte arrays, empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NLReqMsgLoginLobby
    {
        public uint gameServerType;
        public byte[] strAccount = new byte[0];
        public byte[] strPassword = new byte[0];
    }
}
