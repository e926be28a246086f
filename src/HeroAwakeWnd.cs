/*
 * Window for the hero awake panel: on open it looks up the recruited hero by the id in the open
 * data and passes that hero's talent data and id to HeroAwakeWndComponent. A later
 * HeroAwakeWndRefresh notification makes the component redraw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Interfaces;

public class HeroAwakeWnd : BaseWnd
{
	public static string NAME = "HeroAwakeWnd";

	private List<int> mListNotification;
	public HeroAwakeWndComponent mAwakeCpm;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if ((int)AppNotification.HeroAwakeWndRefresh == notification.ID)
        {
            mAwakeCpm.RefreshAwake();
        }
    }

	protected override void OnOpen(object transData)
	{
        base.OnOpen(transData);
		mAwakeCpm = this.WndRootGameobject.GetComponent<HeroAwakeWndComponent>();
		if (transData != null)
		{
			HeroProxy model = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			// The id must be integer text, and it is cast to ulong for the HeroProxy lookup.
			int heroID = int.Parse(transData.ToString());
			mAwakeCpm.InitAwake(model.GetRecruitHero((ulong)heroID).HeroTalentData, heroID);
		}
	}
}
