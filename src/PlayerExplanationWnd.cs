/*
 * Opens a window that declares no notification interests and, on open, caches the
 * HRSceneExplanationWndComponent from its root object; notification handling and closing only
 * defer to BaseWnd.
 */
using System.Collections.Generic;

public class PlayerExplanationWnd : BaseWnd
{
	public static string NAME = "PlayerExplanationWnd";
	public bool mLogSign = false;
	
	/// <summary>
	/// Empty, so ListNotificationInterests returns a list with no IDs in it.
	/// </summary>
	List<int> mListNotification = new List<int>();
	
	HRSceneExplanationWndComponent mMainSceneWndComp;
	
	public PlayerExplanationWnd() : base(NAME)
	{
	}
	
	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}
	
	public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
	{
		base.HandleNotification(notification);
	}
	
	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneExplanationWndComponent>();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	private void AddEventListener()
	{
	}
}
