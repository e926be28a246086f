/*
 * Same shape as NGTopArenaAckTeamInfo: one TopArenaType list, empty by default.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaReqSaveTeamInfo
    {
        public List<TopArenaType> vecTeamInfo = new List<TopArenaType>();
    }
}
