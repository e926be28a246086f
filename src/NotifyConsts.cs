/// <summary>
/// Notification ids of the camp embattle window.
/// </summary>
public static class NotifyConsts
{
	public const int NOTICE_ADD = NotifyEnum.ShowTextTips;
}
