/*
 * Shows the activity window, or hides it when its component is missing. ACTIVITY_OPEN reactivates
 * the root, opens the component's activity view and wires its close button. The fight notification
 * redraws the activity list. A refresh reaches the fight view only while that view is active. The
 * guide methods hand on to the component when it exists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo;
using UnityEngine;

public class ActivityWnd : BaseWnd
{
    private UI_ActivityWndComponent mActivityWndComp;
    private List<int> mListNotification = new List<int> { (int)NotifyID.ACTIVITY_OPEN, (int)NotifyID.ACTIVITY_OPONE_ACTIVI_FIGHT };
	public  static string NAME = "ActivityWnd";
	
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
	
	public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
		switch (notification.ID)
		{
		case (int)NotifyID.ACTIVITY_OPEN:
			if(this.WndRootGameobject != null)
			{	
				this.WndRootGameobject.SetActive(true);
				if (mActivityWndComp != null)
				{
					mActivityWndComp.OpenActivityWnd();
					// Plain assignment replaces any earlier handler, so repeated opens still give
					// a single close per click.
					UIEventListener.Get(mActivityWndComp.close).onClick  = UIClose;
				}
			}
			else
			{
				Debug.LogError("Null");
			}
			break;
		case (int)NotifyID.ACTIVITY_OPONE_ACTIVI_FIGHT:
			mActivityWndComp.activityWnd.RefreshWrap();
			break;
		}
		
	}
	
	protected override void OnOpen(System.Object transData)
	{
		base.OnOpen(transData);
		mActivityWndComp = WndRootGameobject.GetComponent<UI_ActivityWndComponent>();
		if(mActivityWndComp != null)
		{
			WndRootGameobject.SetActive(true);
		}
		else
		{
			WndRootGameobject.SetActive(false);
		}
	}
    
    public override void OnRefresh()
	{
		base.OnRefresh();
		if (mActivityWndComp != null)
		{
			// An inactive fight view is skipped, so a refresh does not redraw hidden content.
			if (mActivityWndComp.fightWnd.gameObject.activeSelf)
			{
				mActivityWndComp.fightWnd.OnRefresh();
			}
		}
	}
	
	private void UIClose(GameObject go)
	{
		// Plays a UI sound, then asks the UI manager to close this window by NAME.
		Game.GetAudioManager().PlayUIAudio(700007);
		Game.GetUIManager().CloseWnd(NAME);
	}
	
	protected override void  OnClose()
	{
		base.OnClose();
	}

    public void GuideActivityFight()
    {
        if (mActivityWndComp != null)
        {
            mActivityWndComp.GuideActivityFight();
        }
    }

    public void GuideActivity()
    {
        if (mActivityWndComp != null)
        {
            mActivityWndComp.GuideActivity();
        }
    }
    //End class
}
