/*
 * Holds four byte fields, seven uint fields and two lists, wRank and wStrongPoint, each created
 * empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInnerCityInfo
    {
        public byte byCityId;
        public byte bySelfState;
        public byte byCityStep;
        public uint dwLeagueRank;
        public uint dwUserRank;
        public uint dwCountDown;
        public uint dwInnerStartCountDown;
        /// <summary>
        /// dwCurrentHp and dwHpMax are separate uints, and nothing here keeps dwCurrentHp at or
        /// below dwHpMax.
        /// </summary>
        public uint dwCurrentHp;
        public uint dwHpMax;
        public byte byStrongPoint;
        public uint propDebuff;
        public List<STLeagueRank> wRank = new List<STLeagueRank>();
        public List<STStrongPointInfo> wStrongPoint = new List<STStrongPointInfo>();
    }
}
