/// <summary>
/// Notification ids of the PVE UI (NoviceGuideFaultProxy is used only as this holder). Ids that
/// pair only inside this holder take 0x303800+n, a range no other id uses.
/// </summary>
public static class NoviceGuideFaultProxy
{
	public const int MSG_RSP_OPEN_UPDATE = 0x303801;
	public const int MSG_RSP_STATE_UPDATE = 0x303802;
}
