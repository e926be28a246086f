/// <summary>
/// Notification ids of the talent card window.
/// </summary>
public enum GuideCampSceneConnand
{
	SHOW_SCENELOADING_IN = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN,
}
