/*
 * Wraps a TopArenaType list; NGTopArenaReqSaveTeamInfo has the same shape.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaAckTeamInfo
    {
        public List<TopArenaType> vecTeamInfo = new List<TopArenaType>();
    }
}
