/// <summary>
/// Notification ids of the camp battle window.
/// </summary>
public static class MessageName
{
	public const int ERROR_COMMON_MSG = NotifyEnum.ShowTextTips;
}
