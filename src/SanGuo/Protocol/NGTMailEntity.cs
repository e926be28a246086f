using System.Collections.Generic;

namespace SanGuo.Protocol
{
    /// <summary>
    /// Mail record with ulong id and time, a raw info byte array and an attachment list, both
    /// collections starting empty.
    /// </summary>
    public class NGTMailEntity
    {
        public ulong id;
        public uint type;
        public uint tag;
        public ulong time;
        public byte[] info = new byte[0];
        public List<NGTMailAttach> attachs = new List<NGTMailAttach>();
        public uint status;
    }
}
