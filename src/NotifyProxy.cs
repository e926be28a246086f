/// <summary>
/// Notification ids of the PVE UI (NotifyProxy is used only as this holder). Ids that pair only
/// inside this holder take 0x303700+n, a range no other id uses.
/// </summary>
public static class NotifyProxy
{
	public const int MSG_RSP_SYSTEM_FUNCTION = 0x303701;
}
