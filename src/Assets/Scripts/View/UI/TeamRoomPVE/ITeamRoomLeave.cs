namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A room member that leaves the room, and the reply.
    /// </summary>
    public interface ITeamRoomLeave
    {
        void SendPlayerLeave();
        void AckPlayerLeave(uint uid);
    }
}
