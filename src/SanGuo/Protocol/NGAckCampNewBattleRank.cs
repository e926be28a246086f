/*
 * Wraps a CampNewBattleRankData list, named list, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleRank
    {
        public List<CampNewBattleRankData> list = new List<CampNewBattleRankData>();
    }
}
