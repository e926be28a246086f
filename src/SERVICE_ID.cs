/// <summary>
/// Connection type, the third argument of NetManager.SendProtocolToGS: 4, the game server, the
/// value the 143 other calls pass as a literal.
/// </summary>
public enum SERVICE_ID
{
	TID_MATRIX_SVRD = 4,
}
