/*
 * Abstract base for a team PVE player that extends GoRoom, holds a player id and an award list,
 * and leaves the send and acknowledge steps for joining a room to subclasses.
 */
using SanGuo.Protocol;
using System.Collections.Generic;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    public abstract class TeamPlayerData : GoRoom
    {

        private List<IdCount> m_awardList = new List<IdCount>();
        public List<IdCount> AwardList
        {
            get { return m_awardList; }
        }



        private int playerID;
        public int PlayerID
        {
            get { return playerID; }
            set { playerID = value; }
        }

        public abstract void SendTeamPVEGoRoom(uint roomID, uint bossid);
        public abstract void AckTeamPVEGoRoom(uint uid, uint roomID);

    }
}
