using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// A fighting unit as a fight report describes it: its id in the fight (uid), hero table id
    /// (tid), model and mount, starting HP and rage, its skills and its arms.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(100, typeof(UnitEX))]
    public class Unit
    {
        [ProtoMember(1)]
        public uint uid;

        [ProtoMember(2)]
        public uint tid;

        [ProtoMember(3)]
        public string model;

        [ProtoMember(4)]
        public string mount;

        [ProtoMember(5)]
        public float scale = 1.0f;

        [ProtoMember(6)]
        public int hp;

        [ProtoMember(7)]
        public int hpMax;

        [ProtoMember(8)]
        public int anger;

        [ProtoMember(9)]
        public int maxAnger;

        [ProtoMember(10)]
        public int minAngerForAngerSkill;

        [ProtoMember(11)]
        public uint normalSkill;

        [ProtoMember(12)]
        public uint angerSkill;

        [ProtoMember(13)]
        public uint armsid;

        [ProtoMember(14)]
        public uint armslv;
    }
}
