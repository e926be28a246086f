namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// A room member that can ask the server to kick another member.
    /// </summary>
    public interface ITeamKick
    {
        void SendTeamPlayerKick(uint uid, byte forbbiden);
    }
}
