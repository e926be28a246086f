/*
 * Drives a task window whose component is filled from the TaskProxy. On open, the window is
 * initialised only when the proxy reports its data has arrived; otherwise the root is hidden.
 * Later task notifications can reactivate the window, or refresh its hot dots and day data and
 * then play the matching reward animation. Every notification case first checks that the component
 * was found at open.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;

public class ASevenTaskWnd : BaseWnd
{
	/// <summary>
	/// Read from the window root in OnOpen, so it stays null until the window has opened once.
	/// </summary>
	private ASevenTaskWndComponent mTaskWndCmp;
    /// <summary>The ids HandleNotification answers.</summary>
    private List<int> mListNotification = new List<int> { (int)NotifyID.TASK_OPEN_ACTIVITYWND, (int)NotifyID.TASK_GET_ACTTASK,
        (int)NotifyID.TASK_ACTIVIYUPDATE, (int)NotifyID.TASK_GETBOXREWARD, (int)NotifyID.TASK_GETQIANJINREWARD,
        (int)NotifyID.TASK_GET_ACTTASK_SHOWGETGIFT };

    public static string NAME = "ASevenTaskWnd";
	protected override void OnOpen(System.Object transData)
	{
		base.OnOpen(transData);

		mTaskWndCmp = WndRootGameobject.GetComponent<ASevenTaskWndComponent>();
		// Places the root a fixed 10 units up from its parent's origin on each open.
		WndRootGameobject.transform.localPosition = new Vector3(0,10,0);
		if (mTaskWndCmp != null)
		{
			TaskProxy taskproxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
			// When the data is not yet in, the root stays hidden until TASK_OPEN_ACTIVITYWND
			// arrives; that case reactivates the root and runs the same Init.
			if(taskproxy.isRecvASevenData)
			{
				mTaskWndCmp.Init(taskproxy);
			}
			else
			{
				NGUITools.SetActive(this.WndRootGameobject,false);
			}
		}
	}

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
	
	public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
		// Looked up on every notification, though only the open case passes it on.
		TaskProxy taskproxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
		switch (notification.ID)
		{
			case (int)NotifyID.TASK_OPEN_ACTIVITYWND:
			if(mTaskWndCmp != null)
			{
				NGUITools.SetActive(this.WndRootGameobject,true);
				mTaskWndCmp.Init(taskproxy);
			}
			break;
		// Each reward case below follows the same order: hot dots first, then day data, then the
		// animation of the part that gave the reward.
		case(int)NotifyID.TASK_GET_ACTTASK:
			if(mTaskWndCmp != null)
			{
				mTaskWndCmp.RefreshHotDot();
				mTaskWndCmp.refreshDayData();
				mTaskWndCmp.taskComp.ShowGetRewardAni(true);
			}
			break;
		case (int)NotifyID.TASK_ACTIVIYUPDATE:
			if(mTaskWndCmp != null)
			{
				mTaskWndCmp.taskComp.ResetTaskList();
				
			}
			break;
		case (int)NotifyID.TASK_GETBOXREWARD:
			if(mTaskWndCmp != null)
			{
				mTaskWndCmp.RefreshHotDot();
				mTaskWndCmp.refreshDayData();
				mTaskWndCmp.aSevenTaskBoxWndComp.ShowGetRewardAnim();
			}
			break;
		case (int)NotifyID.TASK_GETQIANJINREWARD:
			if(mTaskWndCmp != null)
			{
				mTaskWndCmp.RefreshHotDot();
				mTaskWndCmp.refreshDayData();
				mTaskWndCmp.aSevenTaskQianJinWndComp.ShowGetRewardAnim();
			}
			break;
		case (int)NotifyID.TASK_GET_ACTTASK_SHOWGETGIFT:
			if(mTaskWndCmp != null)
			{
				mTaskWndCmp.RefreshHotDot();
				mTaskWndCmp.refreshDayData();
				mTaskWndCmp.aSevenTaskQianJinWndComp.ShowReward();
			}
			break;
		}
	}
}
