/// <summary>
/// Notification ids that CampProxy sends.
/// </summary>
public static class UIWndNotificationConst
{
	public const int OPEN_CODE_TIPS_WND = NotifyEnum.ShowTextTips;
}
