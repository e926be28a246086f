using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// A passive skill element that fires during an attack: types 0 and 1 change a property of
    /// unit, other types put a buff on it; isAttacker is 1 when it is shown on the attacker.
    /// </summary>
    [ProtoContract]
    public class PassiveEffect
    {
        [ProtoMember(1)]
        public uint unit;

        [ProtoMember(2)]
        public uint elem;

        [ProtoMember(3)]
        public uint type;

        [ProtoMember(4)]
        public uint isAttacker;

        [ProtoMember(5)]
        public Property change;

        [ProtoMember(6)]
        public BuffChange buffChange;
    }
}
