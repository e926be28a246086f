/*
 * Fills the wrap-content task list for the tab in TaskWnd.s_taskType and handles item clicks.
 * InitTaskList copies the matching TaskProxy dictionary, puts claimable tasks before unfinished
 * ones, and sorts each group by weight. It then hands off to InitResult, whose PUIWrapContent
 * calls initItemData for each visible row. ClickGogoTask routes unfinished tasks to
 * TaskComponent.JumpHandle with a close callback for the owning window. It routes claimable ones
 * to a reward request, and a repeat click on the same task removes that task locally and plays the
 * reward animation. PropTaskComponent must be set before clicks work.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using System;
using SanGuo.Protocol;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class TaskListMgrComp : MonoBehaviour {

    public PUIWrapContent m_resultWrapContent;
    public UIScrollView m_resultScrollView;
    public UILabel m_title;
    public UILabel m_tips;
    /// <summary>
    /// Display order of the current tab's tasks; row indices from the wrap content index into it.
    /// </summary>
    private List<NGTTaskItem> m_taskList = new List<NGTTaskItem>();
    private TaskComponent m_taskCmt;
    /// <summary>
    /// ID of the last task whose reward was requested. It starts at 0, so a task whose ID is 0
    /// takes the repeat-click path on its first click.
    /// </summary>
    private uint m_lastClickTaskID;

    public TaskComponent PropTaskComponent
    {
        set { m_taskCmt = value; }
    }

    /// <summary>
    /// A missing proxy leaves the list empty, and InitResult still runs with zero items. The title
    /// changes only for the growth and daily tabs. An empty source shows the tips label with a
    /// tab-specific text instead.
    /// </summary>
    public void InitTaskList(bool isReset)
    {        
        m_taskList.Clear();
        TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;

        if (taskProxy != null)
        {
            if (TaskWnd.s_taskType == TaskProxy.TaskType.Task)
            {
                this.m_title.text = Game.GetLanguageByKey("TaskDes00004");
                if (taskProxy.taskList.Count == 0)
                {
                    this.m_tips.gameObject.SetActive(true);
                    this.m_tips.text = Game.GetLanguageByKey("TaskDes00002");
                }
                else
                {
                    this.m_tips.gameObject.SetActive(false);
                }
                
                foreach (KeyValuePair<uint, NGTTaskItem> pair in taskProxy.taskList)
                {
                    m_taskList.Add(pair.Value);
                }
            }
            else if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
            {
                this.m_title.text = Game.GetLanguageByKey("TaskDes00005");
                if (taskProxy.dailyTaskList.Count == 0)
                {
                    this.m_tips.gameObject.SetActive(true);
                    this.m_tips.text = Game.GetLanguageByKey("TaskDes00003");
                }
                else
                {
                    this.m_tips.gameObject.SetActive(false);
                }

                foreach (KeyValuePair<uint, NGTTaskItem> pair in taskProxy.dailyTaskList)
                {
                    m_taskList.Add(pair.Value);
                }
            }
            else if (TaskWnd.s_taskType == TaskProxy.TaskType.SevenOpenTask)
            {
                if (taskProxy.curSevenTaskList.Count == 0)
                {
                    this.m_tips.gameObject.SetActive(true);
                    this.m_tips.text = Game.GetLanguageByKey("TaskDes00003");
                }
                else
                {
                    this.m_tips.gameObject.SetActive(false);
                }

                foreach (KeyValuePair<uint, NGTTaskItem> pair in taskProxy.curSevenTaskList)
                {
                    m_taskList.Add(pair.Value);
                }
            }
            else if (TaskWnd.s_taskType == TaskProxy.TaskType.ASevenDayTask)
            {
                if (taskProxy.curASevenTaskList.Count == 0)
                {
                    this.m_tips.gameObject.SetActive(true);
                    this.m_tips.text = Game.GetLanguageByKey("ASevenTaskFinishLabel");
                }
                else
                {
                    this.m_tips.gameObject.SetActive(false);
                }

                foreach (KeyValuePair<uint, NGTTaskItem> pair in taskProxy.curASevenTaskList)
                {
                    m_taskList.Add(pair.Value);
                }
            }

            // A RankID ordering is applied to the combined list before it is split by status.
            if(m_taskList.Count > 1)
                m_taskList.Sort(( v1,  v2) => {
                    Task task1 = DBStore.instance.getTask((int)v1.taskID);
                    Task task2 = DBStore.instance.getTask((int)v2.taskID);
                    if(task1 != null && task2 != null)
                        return  task1.RankID - task2.RankID;
                    return 0;
                });

            // Status 0 means not yet complete. Every other status counts as claimable and goes
            // first in the final list.
            List<NGTTaskItem> canreward= new List<NGTTaskItem>();
            List<NGTTaskItem> nocomplete = new List<NGTTaskItem>();
            for(int i=0; i<m_taskList.Count; i++)
            {
                if(m_taskList[i].status == 0)
                    nocomplete.Add(m_taskList[i]);
                else
                    canreward.Add(m_taskList[i]);
            }
            // Each group is re-sorted by SortTasklist and the claimable group is then concatenated
            // ahead of the unfinished one.
            if(canreward.Count > 1)
                canreward.Sort(SortTasklist);
            if(nocomplete.Count > 1)
                nocomplete.Sort(SortTasklist);
            m_taskList.Clear();
            for (int i = 0; i < canreward.Count; i++)
                m_taskList.Add(canreward[i]);
            for (int i = 0; i < nocomplete.Count; i++)
                m_taskList.Add(nocomplete[i]);
        } 

        InitResult(isReset);
    }

    public void InitResult(bool isReset)
    {
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        // While the list's parent is inactive the rows are not rebuilt, although m_taskList has
        // already been updated.
        if (!this.m_resultWrapContent.transform.parent.gameObject.activeSelf)
            return;

        // The wrap content is sized to the list, started at index 0, and given initItemData as its
        // per-row callback before Reset applies isReset.
        this.m_resultWrapContent.maxNum = this.m_taskList.Count;        
        this.m_resultWrapContent.first = 0;
        this.m_resultWrapContent.updateItemCallback = new PUIWrapContent.Callback(initItemData);
        this.m_resultWrapContent.Reset(isReset);
        // Scrolling is enabled only when the item count exceeds 2 for the seven-open tab, 1 for
        // the A-seven tab, and 3 for the others.
        if (TaskWnd.s_taskType == TaskProxy.TaskType.SevenOpenTask)
        {
            this.m_resultScrollView.enabled = this.m_resultWrapContent.maxNum > 2;
        }
        else if (TaskWnd.s_taskType == TaskProxy.TaskType.ASevenDayTask)
        {
            this.m_resultScrollView.enabled = this.m_resultWrapContent.maxNum > 1;
        }
        else
        {
            this.m_resultScrollView.enabled = this.m_resultWrapContent.maxNum > 3;
        }
    }

    /// <summary>
    /// The row's first child carries the TaskSingleTask. It receives this manager, so its clicks
    /// come back to ClickGogoTask.
    /// </summary>
    private void initItemData(GameObject obj, int index)
    {
        ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        GameObject itemObject = obj.transform.GetChild(0).gameObject;
        TaskSingleTask itemComp = itemObject.GetComponent<TaskSingleTask>();
        itemComp.Init(this, m_taskList[index], this.m_resultScrollView);
    }

    public void ResetTaskList()
    {
        InitTaskList(false);
    }

    /// <summary>
    /// Passed to JumpHandle and run after the jump. It closes the task window, unloads unused
    /// assets and sends a notification, which the two seven-day variants below do not send.
    /// </summary>
    private void closeTaskWnd()
    {
        Game.GetUIManager().CloseWnd(TaskWnd.NAME, false);
        Resources.UnloadUnusedAssets();
        Facade.Instance.SendNotification(1310729);
    }

    private void closeSevenTaskWnd()
    {
        Game.GetUIManager().CloseWnd(SevenTaskWnd.NAME, false);
        Resources.UnloadUnusedAssets();
    }

    private void closeASevenTaskWnd()
    {
        Game.GetUIManager().CloseWnd(ASevenTaskWnd.NAME, false);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Clicks are ignored while the upgrade window is open or opening.
    /// </summary>
    public void ClickGogoTask(NGTTaskItem task, TaskSingleTask itemComp)
    {
        if(Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME) || Game.GetUIManager().IsWndOpening(UpgradeWnd.NAME))
            return;
        if (task.status == 0) //跳转
        {
            if (this.m_taskCmt != null)
            {
                // The sound plays before the guide check below, so a blocked jump still plays it.
                Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
                if (task.subType == 2)
                {
                    this.m_taskCmt.JumpHandle(task, new TaskComponent.VoidDelegate(this.closeSevenTaskWnd));
                }
                else if (task.subType == 3)
                {
                    this.m_taskCmt.JumpHandle(task, new TaskComponent.VoidDelegate(this.closeASevenTaskWnd));
                }
                else
                {
                    GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
                    // For ordinary tasks, the jump happens only when no forced guide step is
                    // active.
                    if (guideProxy.topForceGuideStep == null)
                    {
                        this.m_taskCmt.JumpHandle(task, new TaskComponent.VoidDelegate(this.closeTaskWnd));
                    }
                }

            }
        }
        else if (task.status == 1) //条件完成点领取
        {
            // The first click on a task sends the reward request and remembers its ID; a click on
            // the same ID follows the branch below.
            if (m_lastClickTaskID != task.taskID)
            {
                if (this.m_taskCmt != null)
                {
                    Game.GetAudioManager().PlayUIAudio(700009, 0.0f);
                    m_lastClickTaskID = task.taskID;
                    this.m_taskCmt.SendFinishOneTask(task.taskID, itemComp);
                }
            }
            else
            {
                // The repeat click removes the remembered task from the current tab's dictionary
                // and plays the animation on the item stored by SendFinishOneTask. Only the growth
                // tab passes true for isTaskReset.
                TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
                if (taskProxy != null)
                {
                    if (TaskWnd.s_taskType == TaskProxy.TaskType.Task)
                    {
                        if (taskProxy.taskList.ContainsKey(m_lastClickTaskID))
                        {
                            taskProxy.taskList.Remove(m_lastClickTaskID);
                        }
                        m_taskCmt.ShowGetRewardAni(true);
                    }

                    else if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
                    {
                        if (taskProxy.dailyTaskList.ContainsKey(m_lastClickTaskID))
                        {
                            taskProxy.dailyTaskList.Remove(m_lastClickTaskID);
                        }
                        m_taskCmt.ShowGetRewardAni(false);
                    }

                    else if (TaskWnd.s_taskType == TaskProxy.TaskType.SevenOpenTask)
                    {
                        if (taskProxy.curSevenTaskList.ContainsKey(m_lastClickTaskID))
                        {
                            taskProxy.curSevenTaskList.Remove(m_lastClickTaskID);
                        }
                        m_taskCmt.ShowGetRewardAni(false);
                    }

                    else if (TaskWnd.s_taskType == TaskProxy.TaskType.ASevenDayTask)
                    {
                        if (taskProxy.curASevenTaskList.ContainsKey(m_lastClickTaskID))
                        {
                            taskProxy.curASevenTaskList.Remove(m_lastClickTaskID);
                        }
                        m_taskCmt.ShowGetRewardAni(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Higher Weightnum comes first, and equal weights order by ascending task ID; if either config
    /// entry is missing, the pair counts as equal. For example, (weight 5, ID 10), (5, 3) and (8,
    /// 7) sort as ID 7, then 3, then 10.
    /// </summary>
    private int SortTasklist(NGTTaskItem x, NGTTaskItem y)
    {
        Task leftTask = DBStore.instance.getTask((int)x.taskID);
        Task rightTask = DBStore.instance.getTask((int)y.taskID);
        int result = 0;
        if (leftTask == null || rightTask == null)
            return 0;
        if (leftTask.Weightnum > rightTask.Weightnum)
        {
            result = -1;
        }
        else if (rightTask.Weightnum == leftTask.Weightnum)
        {
            if (x.taskID > y.taskID)
            {
                result = 1;
            }
            else if (x.taskID == y.taskID)
            {
                result = 0;
            }
            else
            {
                result = -1;
            }
        }
        else
        {
            result = 1;
        }
        return result;
    }
}
