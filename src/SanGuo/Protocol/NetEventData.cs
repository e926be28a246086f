namespace SanGuo.Protocol
{
    /// <summary>
    /// One message from the lobby or the game server, as the net proxies get it in HandleMSG:
    /// its head (uMsgErrno is the reply's result) and its body bytes.
    /// </summary>
    public class NetEventData
    {
        public NetMsgHead head;

        public byte[] buf;

        public int len;
    }
}
