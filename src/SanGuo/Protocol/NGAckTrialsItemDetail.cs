/*
 * Holds one user's detail: a 64-bit user id, level, zone and rank, vip level, battle power,
 * picture, mount and title values, and speed.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckTrialsItemDetail
    {
        public ulong unUserID;
        /// <summary>
        /// nLevel and nZone are ushort, so each ranges from 0 to 65535.
        /// </summary>
        public ushort nLevel;
        public ushort nZone;
        public uint unZoneRank;
        public byte nVipLevel;
        public uint unBattlePower;
        public uint unPicID;
        public uint umMount;
        public uint unCampTitle;
        /// <summary>
        /// szName starts as an empty string and CampHeroTIDList as an empty TTrialsAttr list, so
        /// neither is null after construction.
        /// </summary>
        public string szName = "";
        public uint nspeed;
        public List<TTrialsAttr> CampHeroTIDList = new List<TTrialsAttr>();
    }
}
