/// <summary>
/// Notification ids of the arena zone.
/// </summary>
public enum WndMsgID
{
	WND_MSG_MESSAGE_BOX = NotifyEnum.ShowTextTips,
}
