/*
 * Drives the two-tab task window: it selects the growth or daily tab through the shared static
 * TaskWnd.s_taskType, restyles the tab buttons and their red dots, and shows a per-second
 * countdown to the daily reset. Start links this component to the TaskListMgrComp and builds the
 * first list. Every tab change refreshes the buttons and then either rebuilds the list from cached
 * proxy data or requests fresh daily data. The list manager calls back here for item clicks:
 * JumpHandle for unfinished tasks, and SendFinishOneTask followed by ShowGetRewardAni for claims,
 * which share the stored item reference.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class TaskComponent : MonoBehaviour {

    /// <summary>
    /// Signature of the close action that StartJump runs after a jump; TaskListMgrComp passes one
    /// per window kind.
    /// </summary>
    public delegate void VoidDelegate();    
    public GameObject m_close;
    public TaskListMgrComp m_taskMgr;
    public UIButton taskBtn;
    public UIButton daliyBtn;
    public UILabel titleLabel;
    public UILabel dayRestLabel;
    public GameObject dayResetObj;

    /// <summary>
    /// Item whose reward request was sent last; ShowGetRewardAni plays its animation, possibly on a
    /// later click.
    /// </summary>
    private TaskSingleTask m_itemcomp;
    /// <summary>
    /// Seconds left until the daily reset, set in ShowTitleBtns and decreased once per tick.
    /// </summary>
    private float dayTaskCountDowm;

	// Use this for initialization
	void Start () {
        // The back-reference must be set before the list is built, because the list manager routes
        // jump and claim clicks through it.
        m_taskMgr.PropTaskComponent = this;
        m_taskMgr.InitTaskList(true);

        if (this.taskBtn != null)
        {
            UIEventListener.Get(this.taskBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTaskBtn);
        }
        if (this.daliyBtn != null)
        {
            UIEventListener.Get(this.daliyBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickDaliyRaskBtn);
        }
        ShowTitleBtns();
    }

    /// <summary>
    /// Only sends the reward request; the item is stored even if the proxy is missing, so a later
    /// ShowGetRewardAni still targets it.
    /// </summary>
    public void SendFinishOneTask(uint taskId, TaskSingleTask itemComp)
    {
        TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
        if (taskProxy != null)
        {
            taskProxy.SendReqTaskReward(taskId);
        }
        m_itemcomp = itemComp;
    }

    /// <summary>
    /// Buttons are refreshed first, then the list is rebuilt from the proxy's cached dictionaries
    /// with isReset false.
    /// </summary>
    public void ResetTaskList()
    {
        ShowTitleBtns();
        this.m_taskMgr.ResetTaskList();
    }

    /// <summary>
    /// Runs once a second by InvokeRepeating. When the count reaches zero it restarts at a full
    /// day, but it requests a new daily list only while the daily tab is selected. It keeps running
    /// after a switch back to the growth tab, because nothing here cancels it.
    /// </summary>
    private void DayTaskResetCutdown()
    {
        dayTaskCountDowm -= 1;
        if (dayTaskCountDowm <= 0)
        {
            dayTaskCountDowm = 86400;
            TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
            if (taskProxy != null && TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
            {
                taskProxy.SendReqDailyTaskList();
            }
        }

        // The label is written after the decrement. The first tick runs with no delay, so the
        // label shows one second less than the value just computed.
        if (this.dayRestLabel != null)
            this.dayRestLabel.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)this.dayTaskCountDowm);
    }

    /// <summary>
    /// All three parts read the current tab from TaskWnd.s_taskType. The button styling and red
    /// dots run only when both tab buttons are assigned.
    /// </summary>
    public void ShowTitleBtns()
    {
        if (this.titleLabel != null)
        {
            if (TaskWnd.s_taskType == TaskProxy.TaskType.Task)
            {
                this.titleLabel.text = Game.GetLanguageByKey("TaskDes00004");
            }
            else if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
            {
                this.titleLabel.text = Game.GetLanguageByKey("TaskDes00005");
            }
        }

        if (this.dayResetObj != null)
        {
            if (TaskWnd.s_taskType == TaskProxy.TaskType.Task)
            {
                this.dayResetObj.SetActive(false);
            }
            else if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
            {
                this.dayResetObj.SetActive(true);
                if (this.dayRestLabel != null)
                {
                    // The double modulo keeps the remainder in 0..86399 even when the offset time
                    // is negative. With 20000 the offset gives 2000 and the count is 84400. With
                    // 10000, C# gives -8000, which becomes 78400, so the count is 8000. An exact
                    // multiple gives a full 86400.
                    this.dayTaskCountDowm = 86400 - ((Game.GetTimeManager().serverRemainTime() - 18000) % 86400 + 86400) % 86400;
                    // The guard prevents a second InvokeRepeating each time the daily tab is
                    // shown; otherwise the countdown would drop several seconds per second.
                    if (!this.IsInvoking("DayTaskResetCutdown"))
                        this.InvokeRepeating("DayTaskResetCutdown", 0.0f, 1f);
                }
            }
        }

        // The selected tab gets the tap2 sprite, the light label colour and a 1.1 background
        // scale, while the other tab gets tap1, the dark colour and scale 1.
        if (this.taskBtn != null && this.daliyBtn != null)
        {
            if (TaskWnd.s_taskType == TaskProxy.TaskType.Task)
            {
                this.taskBtn.normalSprite = "SG2_UI_Bfriend_tap2";
                this.daliyBtn.normalSprite = "SG2_UI_Bfriend_tap1";
                this.taskBtn.GetComponentInChildren<UILabel>().color = new Color32((byte)253, (byte)217, (byte)105, (byte)255);
                this.daliyBtn.GetComponentInChildren<UILabel>().color = new Color32((byte)79, (byte)57, (byte)44, (byte)255);
                Transform transform1 = CommonFunc.Find(this.taskBtn.transform, "Background");
                transform1.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                transform1 = CommonFunc.Find(this.daliyBtn.transform, "Background");
                transform1.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
            {
                this.taskBtn.normalSprite = "SG2_UI_Bfriend_tap1";
                this.daliyBtn.normalSprite = "SG2_UI_Bfriend_tap2";
                this.daliyBtn.GetComponentInChildren<UILabel>().color = new Color32((byte)253, (byte)217, (byte)105, (byte)255);
                this.taskBtn.GetComponentInChildren<UILabel>().color = new Color32((byte)79, (byte)57, (byte)44, (byte)255);
                Transform transform1 = CommonFunc.Find(this.daliyBtn.transform, "Background");
                transform1.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                transform1 = CommonFunc.Find(this.taskBtn.transform, "Background");
                transform1.transform.localScale = new Vector3(1f, 1f, 1f);
            }

            TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
            Transform trans;
            #region//成长任务红点
            // A tab's dot is shown only when the proxy reports a positive count. It sits at
            // (60,34) when its own tab is selected and at (45,30) otherwise. A missing proxy hides
            // it.
            trans = CommonFunc.Find(this.taskBtn.transform, "spot");
            if (trans != null)
            {
                if (taskProxy != null && taskProxy.CheckTaskUpdata() > 0)
                {
                    trans.gameObject.SetActive(true);
                    if (TaskWnd.s_taskType == TaskProxy.TaskType.Task)
                    {
                        trans.localPosition = new Vector3(60, 34, 0);
                    }
                    else
                        trans.localPosition = new Vector3(45, 30, 0);
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }
            }

            #endregion

            #region//日常任务红点
            trans = CommonFunc.Find(this.daliyBtn.transform, "spot");
            if (trans != null)
            {
                if (taskProxy != null && taskProxy.CheckDailyTaskUpdata() > 0)
                {
                    trans.gameObject.SetActive(true);
                    if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
                    {
                        trans.localPosition = new Vector3(60, 34, 0);
                    }
                    else
                        trans.localPosition = new Vector3(45, 30, 0);
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing. Otherwise the list is rebuilt from
    /// cached data.
    /// </summary>
    public void OnClickTaskBtn(GameObject go)
    {
        if (TaskWnd.s_taskType != TaskProxy.TaskType.Task)
        {
            TaskWnd.s_taskType = TaskProxy.TaskType.Task;
            this.ResetTaskList();
        }
    }

    /// <summary>
    /// Unlike the growth tab, this does not rebuild the list here; it restyles the buttons and asks
    /// the proxy to request the daily list.
    /// </summary>
    public void OnClickDaliyRaskBtn(GameObject go)
    {
        if (TaskWnd.s_taskType != TaskProxy.TaskType.DailyTask)
        {
            TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
            this.ShowTitleBtns();
            TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
            taskProxy.SendReqDailyTaskList();
        }
    }

    /// <summary>
    /// If the module has a guide entry, the jump is stored and the open main scene is told to move
    /// its agent using that entry's string; otherwise the module is opened directly. Either way,
    /// closeWnd runs afterwards.
    /// </summary>
    private void StartJump(ref Task currTask, string userData, VoidDelegate closeWnd)
    {
        if (Game.GetModuleJumpManager().moduleGuideDic.ContainsKey((ModuleJumpManager.MODULE)currTask.JumpUI))
        {
            Game.GetModuleJumpManager().jumpInfo = new ModuleJumpManager.JumpInfo((ModuleJumpManager.MODULE)currTask.JumpUI, userData);
            MainSceneWnd mainWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (mainWnd != null && mainWnd.IsOpen())
            {
                mainWnd.SetAgentLocomotion(Game.GetModuleJumpManager().moduleGuideDic[(ModuleJumpManager.MODULE)currTask.JumpUI].ToString());
            }
        }
        else
        {
            Game.GetModuleJumpManager().JumpToModule((ModuleJumpManager.MODULE)currTask.JumpUI, userData);
        }

        if (closeWnd != null)
            closeWnd();
    }

    /// <summary>
    /// A task ID with no config entry does nothing. One JumpUI value is gated by the player's level
    /// against the chapter that owns the target scene. Any other value jumps straight away, with
    /// JumpUIValue as the user data.
    /// </summary>
    public void JumpHandle(NGTTaskItem task, VoidDelegate closeWnd)
    {
        Task currTask = DBStore.instance.getTask((int)task.taskID);
        if (currTask != null)
        {
            string uiData = currTask.JumpUIValue;

            if (currTask.JumpUI == 45826)//跳关
            {
                int sceneID = 1;
                string str = currTask.JumpUIValue;
                // On a parse failure TryParse sets sceneID to 0, replacing the initial 1.
                int.TryParse(str, out sceneID);
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                bool isOK = true;
                // The jump is blocked only when the scene maps to a chapter that exists and the
                // level check fails; an unmapped scene or a missing chapter still jumps.
                if (pveProxy.sceneToChapterDic.ContainsKey(sceneID))
                {
                    int chapterId = pveProxy.sceneToChapterDic[sceneID];
                    Chapter chapter = DBStore.instance.getChapter(chapterId);
                    if (chapter != null)
                    {
                        if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapter.OpenLv, false))
                        {
                            isOK = false;
                        }
                    }
                }

                if (isOK)
                {
                    StartJump(ref currTask, uiData, closeWnd);
                }
            }
            else
            {
                StartJump(ref currTask, uiData, closeWnd);
            }
        }
    }

    /// <summary>
    /// Forwards to the item stored by SendFinishOneTask and does nothing if none was stored.
    /// </summary>
    public void ShowGetRewardAni(bool isTaskReset=false)
    {
        if (this.m_itemcomp != null)
        {
            this.m_itemcomp.showGetReward(isTaskReset);
        }
    }
}
