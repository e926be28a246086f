namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A room member that starts the room's fight.
    /// </summary>
    public interface ITeamRoomCombat
    {
        void PlayerCombat();
    }
}
