/// <summary>
/// Notification ids that MajorCityClick sends.
/// </summary>
public enum UIEvent
{
	WND_SCENELOADING_OPEN = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN,
	WND_TIPSWORD_SHOW = NotifyEnum.ShowTextTips,
}
