/*
 * Holds uid, pic and level, the same first three fields as MemberInfo but without power or name.
 */
namespace SanGuo.Protocol
{
    public class MemberSummary
    {
        public uint uid;
        public uint pic;
        public uint level;
    }
}
