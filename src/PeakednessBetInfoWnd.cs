/*
 * Window that finds PeakednessBetInfoComponent on open and calls Init, then reloads the bet data
 * through InitBetdData whenever any of its four subscribed notifications arrives.
 */
using CALNEREN.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class PeakednessBetInfoWnd : BaseWnd
{
	public static string NAME = "PeakednessBetInfoWnd";

	private PeakednessBetInfoComponent mBetInfo;

	private List<int> mListNotification = new List<int>() { 60178, 60180, 60182, 60242 };

	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification(notification);
		switch (notification.ID)
		{
		case 60178:
		case 60180:
		case 60182:
		case 60242:
			// No null check here, so OnOpen must have found the component before any of these
			// notifications arrives.
			mBetInfo.InitBetdData();
			break;
		}
	}

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mBetInfo = WndRootGameobject.GetComponent<PeakednessBetInfoComponent>();
		if (mBetInfo != null)
		{
			mBetInfo.Init();
		}
	}
}
