using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// One step of a fight report: a unit's turn (NormalAttack, with its attack list and the two
    /// sides' speeds), the start of a round, or buff ticks outside any attack.
    /// </summary>
    [ProtoContract]
    public class Action
    {
        public enum eType
        {
            NormalAttack = 0,
            NewRound = 1,
            BuffEffect = 2,
        }

        [ProtoMember(1)]
        public eType type;

        [ProtoMember(2)]
        public int round;

        [ProtoMember(3)]
        public uint attack_speed;

        [ProtoMember(4)]
        public uint defend_speed;

        [ProtoMember(5)]
        public List<Attack> attacks = new List<Attack>();

        [ProtoMember(6)]
        public List<BuffEffect> buffEffects = new List<BuffEffect>();
    }
}
