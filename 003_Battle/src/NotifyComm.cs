/// <summary>
/// Notification ids of the change-name and camp-through windows; NotifyComm is used only as this
/// holder.
/// </summary>
public class NotifyComm
{
	/// <summary>
	/// The tip and fade-in take the ids ErrorCodeWnd and TopLoadingWnd handle; the rest take
	/// 0x304400+n.
	/// </summary>
	public static class Notifys
	{
		public const int FADEINSCENELOADINGBEGIN = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
		public const int SHOWSYSTEMINFO = NotifyEnum.ShowTextTips;
		public const int CHANGE_IMAGE_SUCCESS = 0x304401;
	}
}
