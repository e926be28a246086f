/*
 * Holds hero, worn and taken-off equip ids as ulong with uint wear flag and position.
 */
namespace SanGuo.Protocol
{
    public class NGAckWearEquip
    {
        public uint byWearFlag;
        public ulong dwHeroId;
        public uint dwPostion;
        public ulong qwEquipId;
        public ulong qwEquipIdTakeOff;
    }
}
