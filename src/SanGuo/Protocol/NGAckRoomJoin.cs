/*
 * Pairs a room id with a MemberInfo instance created on construction, so it starts non-null.
 */
namespace SanGuo.Protocol
{
    public class NGAckRoomJoin
    {
        public uint roomId;
        public MemberInfo member = new MemberInfo();
    }
}
