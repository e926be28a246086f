/*
 * Carries LeagueInfoList, a list of NGAckBattleLeagueLobbyInfo entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueLobbyInfoOther
    {
        public List<NGAckBattleLeagueLobbyInfo> LeagueInfoList = new List<NGAckBattleLeagueLobbyInfo>();
    }
}
