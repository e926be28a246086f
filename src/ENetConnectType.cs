/// <summary>
/// Connection type, the third argument of NetManager.SendProtocolToGS: 4, the game server, the
/// value the 143 other calls pass as a literal.
/// </summary>
public enum ENetConnectType
{
	E_GS = 4,
}
