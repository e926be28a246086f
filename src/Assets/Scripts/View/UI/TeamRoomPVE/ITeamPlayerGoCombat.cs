namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A room member that reports ready (or not) for the fight, and its reply.
    /// </summary>
    public interface ITeamPlayerGoCombat
    {
        void SendPlayerGoCombat(byte status);
        void AckPlayerGoCombat(uint uid, byte status);
    }
}
