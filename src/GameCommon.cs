/// <summary>
/// Notification ids that GameServerProxy sends; GameCommon is used only as this holder.
/// </summary>
public class GameCommon
{
	/// <summary>
	/// The tip and the scene fade-in: the ids ErrorCodeWnd and TopLoadingWnd handle.
	/// </summary>
	public enum event_id
	{
		UI_TOPMSGBOX_OPEN = NotifyEnum.ShowTextTips,
		UI_TOPLAYER_SCENE_FADEIN = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN,
	}
}
