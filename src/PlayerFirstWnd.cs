/*
 * Opens a window that declares no notification interests and, on open, caches the
 * HRSceneFirstWndComponent from its root object; notification handling and closing only defer to
 * BaseWnd.
 */
using System.Collections.Generic;

public class PlayerFirstWnd : BaseWnd
{
	public static string NAME = "PlayerFirstWnd";
	public bool mLogSign = false;
	
	/// <summary>
	/// Empty, so ListNotificationInterests returns a list with no IDs in it.
	/// </summary>
	List<int> mListNotification = new List<int>();
	
	HRSceneFirstWndComponent mMainSceneWndComp;
	
	public PlayerFirstWnd() : base(NAME)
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
		mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneFirstWndComponent>();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	private void AddEventListener()
	{
	}
}
