/// <summary>
/// Connection type, the third argument of NetManager.SendProtocolToGS: 4, the game server, the
/// value the 143 other calls pass as a literal. GameNetManager is used only as this holder.
/// </summary>
public static class GameNetManager
{
	public const int EncodeFlag_Net = 4;
}
