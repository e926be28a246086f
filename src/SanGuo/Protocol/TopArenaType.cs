/*
 * Pairs a byFightType with its list of TopArenaOneTeam, starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class TopArenaType
    {
        public byte byFightType;
        public List<TopArenaOneTeam> vecTeams = new List<TopArenaOneTeam>();
    }
}
