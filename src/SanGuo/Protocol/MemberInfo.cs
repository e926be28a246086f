/*
 * Holds four uint fields plus a name string that starts empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class MemberInfo
    {
        public uint uid;
        public uint pic;
        public uint level;
        public uint power;
        public string name = "";
    }
}
