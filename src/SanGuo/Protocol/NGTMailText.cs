namespace SanGuo.Protocol
{
    /// <summary>
    /// A ulong senderID and three strings, all initialised empty rather than null.
    /// </summary>
    public class NGTMailText
    {
        public ulong senderID;
        public string senderName = "";
        public string title = "";
        public string body = "";
    }
}
