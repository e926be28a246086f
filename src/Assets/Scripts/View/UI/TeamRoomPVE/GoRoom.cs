namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A team dungeon player that joins a room: the join request and its reply.
    /// </summary>
    public interface GoRoom
    {
        void SendTeamPVEGoRoom(uint roomID, uint bossid);
        void AckTeamPVEGoRoom(uint uid, uint roomID);
    }
}
