using ProtoBuf;

namespace SanGuo.Plot
{
    /// <summary>
    /// A role of a story scene and the spot (0 to 5 of its camp) it stands on.
    /// </summary>
    [ProtoContract]
    public class RolePosNode
    {
        [ProtoMember(1)]
        public RoleID id;

        [ProtoMember(2)]
        public int spotIdx;
    }
}
