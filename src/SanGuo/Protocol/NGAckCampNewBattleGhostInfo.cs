/*
 * Wraps a CampNewBattleGhostData list, GhostList, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleGhostInfo
    {
        public List<CampNewBattleGhostData> GhostList = new List<CampNewBattleGhostData>();
    }
}
