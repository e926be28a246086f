namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A player that creates a room, and the reply.
    /// </summary>
    public interface ITeamRoomCreate
    {
        void SendTeamRoomCreate(uint bossID, uint limitlv, byte showinLobby, uint advanceID);
        void AckTeamRoomCreate();
    }
}
