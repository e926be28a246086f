/*
 * Shows the task list through a TaskComponent on the window root. OnOpen wires the close button
 * and, for daily tasks, either fills the list at once or hides the root until notification 52748
 * shows it. HandleNotification refreshes the list or plays the reward animation as notifications
 * arrive. s_taskType is static and is read both on open and on close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class TaskWnd : BaseWnd
{
    public static string NAME = "TaskWnd";
    /// <summary>
    /// Only DailyTask changes behaviour here: it gates the first refresh and clears isRecvDaliyData
    /// on close.
    /// </summary>
    public static TaskProxy.TaskType s_taskType = TaskProxy.TaskType.None;
    public static bool s_levelUpdate = false;

    TaskComponent mTaskWndCmp;
    /// <summary>
    /// The ids HandleNotification answers: the daily list, a claimed reward, a finished task, the
    /// pushed task list, and a level-up.
    /// </summary>
    List<int> mListNotification = new List<int> { NetMsgDef.NG_ACK_D_GETTASK, NetMsgDef.NG_ACK_TASKAWARD,
        NetMsgDef.GST_REQ_TASKCOMPLETE, NetMsgDef.NG_ACK_NTYTASKLIST, 1179651 };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTaskWndCmp = WndRootGameobject.GetComponent<TaskComponent>();
        if (mTaskWndCmp != null)
        {
            TaskProxy proxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
            if (s_taskType == TaskProxy.TaskType.DailyTask)
            {
                // Before the daily data has arrived, the root stays hidden.
                if(proxy.isRecvDaliyData)
                    mTaskWndCmp.ResetTaskList();
                else
                    NGUITools.SetActive(WndRootGameobject, false);
            }
          
            // Assigned with =, so reopening replaces the handler; the closure keeps the proxy
            // fetched above.
            UIEventListener.Get(mTaskWndCmp.m_close).onClick = delegate(GameObject go)
            {
				if (s_taskType == TaskProxy.TaskType.DailyTask)
				{
					// Cleared so the next daily open waits for fresh data again.
					proxy.isRecvDaliyData = false;
				}
                Game.GetAudioManager().PlayUIAudio(700007);
                Game.GetUIManager().CloseWnd(NAME);
                // Runs after CloseWnd so assets used only by the closed window can be freed.
                Resources.UnloadUnusedAssets();

                GuideProxy guide = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
                guide.ReadyForGuide();
                Facade.SendNotification(1310729);
               
            };
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        // Each case checks mTaskWndCmp, which OnOpen sets and which is null if the root has no
        // TaskComponent.
        switch (notification.ID)
        {
            //收到数据后先刷新结构体。
            case 52748:
                if (mTaskWndCmp != null)
                {
                    NGUITools.SetActive(WndRootGameobject, true);
                    mTaskWndCmp.ResetTaskList();
                }
                break;
            //领取到奖励。
            case 52740:
                if (mTaskWndCmp != null)
                {
                    // Plays the reward animation and refreshes the title buttons without
                    // rebuilding the list.
                    mTaskWndCmp.ShowGetRewardAni(false);
                    mTaskWndCmp.ShowTitleBtns();
                  
                }
                break;
            //刷新Turn
            case 52746:
                if (mTaskWndCmp != null)
                {
                    mTaskWndCmp.ResetTaskList();
                }
                break;
            case 52741:
                if (mTaskWndCmp != null)
                {
                    mTaskWndCmp.ResetTaskList();
                }
                break;

            case 1179651:
                // Only records the level-up in the static flag; the window is not refreshed here.
                s_levelUpdate = true;
                break;
        }
    }
}
