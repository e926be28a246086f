/// <summary>
/// UI sound id of the arena windows (Sound table id).
/// </summary>
public static class WndID
{
	public const int WND_ID_PVP_ARENA = 1002;
}
