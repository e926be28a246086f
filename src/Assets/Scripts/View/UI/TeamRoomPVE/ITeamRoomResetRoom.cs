namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A room member that resets the room.
    /// </summary>
    public interface ITeamRoomResetRoom
    {
        void PlayerResetRoom();
    }
}
