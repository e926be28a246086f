/*
 * Mixes uint fields, the ushort fields campId, carId and robbedCount (each limited to 0–65535), a
 * roleName string that starts empty, and a list of heroes.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTCampGrainCar
    {
        public uint roleId;
        public string roleName = "";
        public uint level;
        public uint battlePower;
        public ushort campId;
        public ushort carId;
        public uint timeOut;
        public ushort robbedCount;
        /// <summary>
        /// Starts as an empty list of CampHeroShowInfo entries, so code that reads it never meets
        /// null unless the list is reassigned.
        /// </summary>
        public List<CampHeroShowInfo> heros = new List<CampHeroShowInfo>();
    }
}
