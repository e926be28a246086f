/// <summary>
/// Notification ids of the top arena prepare window.
/// </summary>
public static class NotifyComdef
{
	public const int NOTIFY_ADDTOP = NotifyEnum.ShowTextTips;
}
