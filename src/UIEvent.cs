/// <summary>
/// Notification ids that MajorCityClick sends.
/// </summary>
public enum UIEvent
{
	WND_SCENELOADING_OPEN = (int)TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN,
	WND_TIPSWORD_SHOW = (int)NotifyEnum.ShowTextTips,
}
