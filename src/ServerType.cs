/// <summary>
/// Connection type, the third argument of NetManager.SendProtocolToGS, of the team room requests
/// (TeamPVEProxy): they go over the game server link, type 4, the value the other calls pass as a
/// literal.
/// </summary>
public enum ServerType
{
	SERVER_GG = 4,
}
