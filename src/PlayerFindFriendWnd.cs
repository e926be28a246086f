/*
 * Opens a window that lists one notification ID as its interest and, when that ID arrives, asks
 * the HRSceneFindFriendWndComponent to refresh its NPC data. The component is fetched from
 * WndRootGameobject in OnOpen, so a notification handled before OnOpen has run finds
 * mMainSceneWndComp still null.
 */
using System.Collections.Generic;

public class PlayerFindFriendWnd : BaseWnd
{
	public static string NAME = "PlayerFindFriendWnd";
	public bool mLogSign = false;
	
	List<int> mListNotification = new List<int>(new int[]
	                                            {
		NotificationID.id_45574,
	});
	
	HRSceneFindFriendWndComponent mMainSceneWndComp;
	
	
	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}
	
	public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
	{
		base.HandleNotification(notification);
		
		switch (notification.ID)
		{
		case NotificationID.id_45574:
			mMainSceneWndComp.SetNPCData();
			break;
		}
	}
	
	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneFindFriendWndComponent>();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	private void AddEventListener()
	{
	}
}
