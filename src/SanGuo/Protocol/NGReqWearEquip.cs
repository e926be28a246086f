/*
 * Holds a byte byWearFlag, uint dwHeroId and dwPostion, and a ulong qwEquipId.
 */
namespace SanGuo.Protocol
{
    public class NGReqWearEquip
    {
        public byte byWearFlag;
        public uint dwHeroId;
        public uint dwPostion;
        public ulong qwEquipId;
    }
}
