/// <summary>
/// Notification ids of the seven-day task and camp resource windows. Ids that pair only inside this
/// holder take 0x302300+n, a range no other id uses.
/// </summary>
public static class NotificationName
{
	public const int CLICK_ACTIVITY_ADVANCESEVENTASK = 0x302301;
	public const int SHOW_FLOATING_TIP = NotifyEnum.ShowTextTips;
	public const int MSG_RECEIVE_MSG = NotifyEnum.ShowTextTips;
	public const int SHOW_TOP_LOADING_WND = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
}
