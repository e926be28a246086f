using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// A unit with the state playback keeps for it: its side and spot in the current fight, HP,
    /// rage and absorb as the built actions leave them, and its death, dizzy, guard and brave
    /// marks.
    /// </summary>
    [ProtoContract]
    public class UnitEX : Unit
    {
        public enum UnitType
        {
            Hero = 0,
            Actor = 1,
            Npc = 2,
        }

        [ProtoMember(1)]
        public UnitType unitType;

        public bool isSelf;
        public int pos;
        public int absorbHP;
        public bool isDead;
        public bool hasDeadBody;
        public bool isBrave;
        public bool isDizzy;
        public bool isGuard;
        public bool isGuarder;
        public int posBeforeGuardIfIsGuarder;
    }
}
