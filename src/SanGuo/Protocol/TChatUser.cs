/*
 * Chat sender details: id, tid, name and tetile, with level and vipLevel held as ushort.
 */
namespace SanGuo.Protocol
{
    public class TChatUser
    {
        public uint id;
        public ushort level;
        public string name = "";
        public uint tetile;
        public uint tid;
        public ushort vipLevel;
    }
}
