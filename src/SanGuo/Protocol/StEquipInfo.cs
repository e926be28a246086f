/*
 * Holds one equipment record: hero, item and equip ids, star and strength values with their
 * benediction counters, wear position, and two StEquipIdCount lists that start empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class StEquipInfo
    {
        public ulong dwHeroId;
        public uint dwItemId;
        public uint dwStar;
        public uint dwStarBenediction;
        public uint dwStrength;
        public uint dwStrengthBenediction;
        public uint dwWearPosition;
        public ulong qwEquipId;
        public List<StEquipIdCount> vecSteelInfo = new List<StEquipIdCount>();
        public List<StEquipIdCount> vecSteelInfoTemp = new List<StEquipIdCount>();
    }
}
