/*
 * Holds a ulong qwEquipId, three uint star fields, a byte byAutoStarFlag, and two StEquipIdCount
 * lists, vecCurrency and vecCostItem, each starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckEquipStar
    {
        public ulong qwEquipId;
        public uint dwStarType;
        public uint dwCurrentStar;
        public uint dwStarBenediction;
        public byte byAutoStarFlag;
        public List<StEquipIdCount> vecCurrency = new List<StEquipIdCount>();
        public List<StEquipIdCount> vecCostItem = new List<StEquipIdCount>();
    }
}
