/// <summary>
/// Notification ids of the camp main window.
/// </summary>
public static class MsgNoticeID
{
	public const int NEW_NOTICE = NotifyEnum.ShowTextTips;
	public const int SCENE_LOADING_FADEIN = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
}
