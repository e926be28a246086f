/*
 * Holds a uint cityid between two CityInfoTeamData lists, atk and def, each starting empty and
 * non-null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleOnePointData
    {
        public List<CityInfoTeamData> atk = new List<CityInfoTeamData>();
        public uint cityid;
        public List<CityInfoTeamData> def = new List<CityInfoTeamData>();
    }
}
