/// <summary>
/// Notification ids of the package window.
/// </summary>
public enum GameCommandType
{
	SHOW_TIP = NotifyEnum.ShowTextTips,
}
