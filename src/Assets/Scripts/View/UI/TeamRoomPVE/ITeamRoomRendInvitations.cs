namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A room member that sends invitations to the room.
    /// </summary>
    public interface ITeamRoomRendInvitations
    {
        void PlayerRendInvitations();
    }
}
