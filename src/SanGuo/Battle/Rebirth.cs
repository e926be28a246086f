using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// A unit that comes back to life with hp, through the skill element elem.
    /// </summary>
    [ProtoContract]
    public class Rebirth
    {
        [ProtoMember(1)]
        public uint elem;

        [ProtoMember(2)]
        public uint hp;
    }
}
