/// <summary>
/// Notification ids of the PVE UI (LevelUpProxy is used only as this holder). Ids that pair only
/// inside this holder take 0x303600+n, a range no other id uses.
/// </summary>
public static class LevelUpProxy
{
	public const int MSG_RSP_LEVEL_UP = 0x303601;
}
