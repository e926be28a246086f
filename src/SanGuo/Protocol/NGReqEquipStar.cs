/*
 * Holds qwEquipId with two uint fields, dwCurrentStar and dwStarType, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipStar
    {
        public uint dwCurrentStar;
        public uint dwStarType;
        public ulong qwEquipId;
    }
}
