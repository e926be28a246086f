/*
 * Holds two uint fields and a name string that starts empty, not null.
 */
namespace SanGuo.Protocol
{
    public class STMsgNotice
    {
        public uint dwTime;
        public uint dwType;
        public string name = "";
    }
}
