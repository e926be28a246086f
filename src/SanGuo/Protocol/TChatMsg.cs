/*
 * A chat message: send time, text that starts empty, and a TChatUser created up front.
 */
namespace SanGuo.Protocol
{
    public class TChatMsg
    {
        public uint stime;
        public string text = "";
        public TChatUser user = new TChatUser();
    }
}
