using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// One hit on one unit in a fight report: how it landed (type), the state it leaves the unit
    /// in, the property changes (HP, rage, absorb...), buffs put on or taken off, and the hits it
    /// passes on to other units.
    /// </summary>
    [ProtoContract]
    public class Damage
    {
        public enum eType
        {
            Hurt = 0,
            NORMAL_HURT = Hurt,
            Dodge = 1,
            TargetAvatar = 2,
        }

        [ProtoMember(1)]
        public uint unit;

        [ProtoMember(2)]
        public eType type;

        [ProtoMember(3)]
        public Status status;

        [ProtoMember(4)]
        public bool crit;

        [ProtoMember(5)]
        public bool parry;

        [ProtoMember(6)]
        public List<Property> props = new List<Property>();

        [ProtoMember(7)]
        public List<BuffChange> buffs = new List<BuffChange>();

        [ProtoMember(8)]
        public List<uint> stateBuffs = new List<uint>();

        [ProtoMember(9)]
        public List<Damage> damageother = new List<Damage>();

        [ProtoMember(10)]
        public Rebirth rebirth;
    }
}
