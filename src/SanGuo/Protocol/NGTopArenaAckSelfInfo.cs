using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaAckSelfInfo
    {
        public uint dwUserId;
        public byte byZoneId;
        public uint dwUserRank;
        public byte byUpgradeFightCount;
        public uint dwPointCanAward;
        public byte byFightType;
        public string strSelfNotify = "";
        public List<TopArenaOneTeam> vecTeams = new List<TopArenaOneTeam>();
        public uint canUseCount;
        public uint hadBuyCount;

        // A deep copy: the teams are copied too, so changing the copy leaves this one as it is.
        public NGTopArenaAckSelfInfo Clone()
        {
            NGTopArenaAckSelfInfo copy = (NGTopArenaAckSelfInfo)MemberwiseClone();
            copy.vecTeams = vecTeams.ConvertAll(team => team.Clone());
            return copy;
        }
    }
}
