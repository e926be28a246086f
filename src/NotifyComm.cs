/// <summary>
/// Notification ids of the change-name and camp-through windows; NotifyComm is used only as this
/// holder.
/// </summary>
public class NotifyComm
{
	/// <summary>
	/// The tip and fade-in take the ids ErrorCodeWnd and TopLoadingWnd handle, the change-name
	/// window's success the id PlayerProxy sends on the new name's reply.
	/// </summary>
	public static class Notifys
	{
		public const int FADEINSCENELOADINGBEGIN = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
		public const int SHOWSYSTEMINFO = NotifyEnum.ShowTextTips;
		public const int CHANGE_IMAGE_SUCCESS = (int)MsgID.MSG_ACK_MOD_NICK;
	}
}
