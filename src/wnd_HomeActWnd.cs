/// <summary>
/// Ids of the home activity window that VIPProxy sends; wnd_HomeActWnd is used only as this holder.
/// </summary>
public class wnd_HomeActWnd
{
	/// <summary>
	/// Activity tabs, sent as the body of cmd.RefreshAct.
	/// </summary>
	public enum ActID
	{
		DailyRecharge = 1,
		Fund = 2,
		OnlineReward = 3,
	}

	/// <summary>
	/// Notification ids; fresh range 0x304300+n.
	/// </summary>
	public enum cmd
	{
		RefreshAct = 0x304301,
	}
}
