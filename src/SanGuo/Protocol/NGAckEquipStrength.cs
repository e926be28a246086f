/*
 * Holds a ulong qwEquipId with three uint fields: dwStrengthType, dwCurrentLevel and
 * dwStrengthBenediction.
 */
namespace SanGuo.Protocol
{
    public class NGAckEquipStrength
    {
        public ulong qwEquipId;
        public uint dwStrengthType;
        public uint dwCurrentLevel;
        public uint dwStrengthBenediction;
    }
}
