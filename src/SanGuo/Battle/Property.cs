using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// A change of one unit property in a fight report: prop is the property id (6 HP, 7 rage, 24,
    /// 82-86 and 500-507 as AtkStage names them), value the signed change, hurt whether it counts
    /// as damage.
    /// </summary>
    [ProtoContract]
    public class Property
    {
        public enum eType
        {
            HP = 6,
            Anger = 7,
            InvincibilityShield = 508,
        }

        [ProtoMember(1)]
        public uint prop;

        [ProtoMember(2)]
        public int value;

        [ProtoMember(3)]
        public bool hurt;
    }
}
