using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// One attack in a fight report: who attacks with which skill, the targets and the guards that
    /// stand in for them, each hit, the passives it fires, the attacker's own rage and HP change.
    /// </summary>
    [ProtoContract]
    public class Attack
    {
        /// <summary>
        /// Skill (Angle) is the rage skill of a hero; Counter (COUNTER) strikes back; MASSIVED_DMG
        /// rides on the attack before it.
        /// </summary>
        public enum eType
        {
            NORMAL = 0,
            Skill = 1,
            Angle = Skill,
            COUNTER = 2,
            Counter = COUNTER,
            PROC = 3,
            ACTION = 4,
            COUNTER_ACTION = 5,
            COUNTER_SKILL = 6,
            MASSIVED_DMG = 7,
        }

        [ProtoMember(1)]
        public eType type;

        [ProtoMember(2)]
        public uint attacker;

        [ProtoMember(3)]
        public uint skill;

        [ProtoMember(4)]
        public List<uint> targets = new List<uint>();

        [ProtoMember(5)]
        public List<Guard> guards = new List<Guard>();

        [ProtoMember(6)]
        public List<Damage> damages = new List<Damage>();

        [ProtoMember(7)]
        public List<PassiveEffect> passiveEffects = new List<PassiveEffect>();

        [ProtoMember(8)]
        public List<uint> stateBuffs = new List<uint>();

        [ProtoMember(9)]
        public int anger;

        [ProtoMember(10)]
        public int hp;
    }
}
