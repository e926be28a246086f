/*
 * Holds mostly uint city fields, two byte fields, byCityId and byCityStep, and an STLeagueRank
 * list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCityInfo
    {
        public uint byAttackOrDefend;
        public byte byCityId;
        public byte byCityStep;
        public uint dwAttackNum;
        public uint dwCountDown;
        public uint dwCurrentHp;
        public uint dwDefendNum;
        /// <summary>
        /// Nothing here keeps dwGateHp at or below dwGateHpMax, nor dwCurrentHp at or below
        /// dwHpMax.
        /// </summary>
        public uint dwGateHp;
        public uint dwGateHpMax;
        public uint dwGateMonsterId;
        public uint dwHpMax;
        public uint dwLeagueRank;
        public uint dwNextAttackCountDown;
        public uint dwUserRank;
        public uint propDebuff;
        public List<STLeagueRank> wRank = new List<STLeagueRank>();
    }
}
