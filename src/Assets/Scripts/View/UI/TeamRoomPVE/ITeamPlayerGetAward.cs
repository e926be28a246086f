namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A room member that takes the room's award.
    /// </summary>
    public interface ITeamPlayerGetAward
    {
        void PlayerGetAward();
    }
}
