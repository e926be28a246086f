/// <summary>
/// Notification ids of the lottery window.
/// </summary>
public enum Notifications
{
	SCENE_TIP_ADD_UP = NotifyEnum.ShowTextTips,
}
