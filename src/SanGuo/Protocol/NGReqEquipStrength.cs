/*
 * Holds qwEquipId with two uint fields, dwCurrentLevel and dwStrengthType, all zero until
 * assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipStrength
    {
        public uint dwCurrentLevel;
        public uint dwStrengthType;
        public ulong qwEquipId;
    }
}
