/*
 * Private chat message with the TChatMsg fields plus a one-byte type.
 */
namespace SanGuo.Protocol
{
    public class TChatPrivateMsg
    {
        public uint stime;
        public string text = "";
        public byte type;
        public TChatUser user = new TChatUser();
    }
}
