using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// In an attack, guarder takes the blows meant for unit.
    /// </summary>
    [ProtoContract]
    public class Guard
    {
        [ProtoMember(1)]
        public uint unit;

        [ProtoMember(2)]
        public uint guarder;
    }
}
