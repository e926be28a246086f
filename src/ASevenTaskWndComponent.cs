/*
 * Drives the seven-day task window. Init reads the remaining time and the current day from the
 * TaskProxy, groups the task-table rows for the player's level by day into taskData, then draws
 * the red dots, the day buttons, the title buttons, the task list and the reward boxes. Update
 * counts down the remaining seconds every frame and rolls over to the next day at zero. When no
 * whole days are left, it sends a notification and closes the window. Clicks on days, titles and
 * boxes update curClickDayID and curClickTitleID, report the selection through
 * ChangeATaskDayOrTitle, and redraw. Init must run before any handler, because they all read
 * taskProxy and taskData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

//七日活动
public class ASevenTaskWndComponent : MonoBehaviour
{
    #region 界面相关
    // The two close buttons and the task list are references of the window's prefab.
    public GameObject m_closeX = null;
    public GameObject m_close = null;
    public TaskComponent taskComp = null;

    //时间相关
    private const int DAYCOUNT = 7;
    /// <summary>
    /// Number of title buttons, named "1" to "4"; slot TITLECOUNT gets no label text, and while it
    /// is selected refreshDayData leaves the task list as it is.
    /// </summary>
    private const int TITLECOUNT = 4;
    public UILabel m_day = null;
    public UILabel m_hours = null;
    private TaskProxy taskProxy = null;
    /// <summary>
    /// Whole days left, shown in m_day; countDown holds the seconds left within the current day.
    /// </summary>
    private int showDay;
    /// <summary>
    /// Stays false until Init, so Update does nothing before the proxy data is set.
    /// </summary>
    private bool startTime = false;

    //左侧天
    public GameObject m_dayList = null;
    /// <summary>
    /// Latest unlocked day; buttons above it are dimmed, lose their red dot and refuse selection.
    /// </summary>
    private int curDay = 1;

    //右侧标题
    public GameObject m_titleList = null;

    //红点列表
    public GameObject m_hotDotList = null;
    #endregion

    #region 数据相关
    //任务状态
    //下标为天数
    public struct TaskState
    {
        public int day;
        /// <summary>
        /// Title language keys in the order the table rows were read; title button i shows titles[i
        /// - 1].
        /// </summary>
        public List<string> titles;
    }
    /// <summary>
    /// Keyed by day number. TaskState is a struct, but titles is a shared List reference, so
    /// taskData[day].titles.Add edits the stored list in place.
    /// </summary>
    Dictionary<int, TaskState> taskData = new Dictionary<int,TaskState>();
    /// <summary>
    /// -1 until Init sets it; Update only reads it after startTime is true.
    /// </summary>
    private float countDown = -1;
    /// <summary>
    /// Selected day and title, both 1-based to match the button names.
    /// </summary>
    private int curClickDayID = 1;
    private int curClickTitleID = 1;
    #endregion


    #region MONO
    /// <summary>
    /// Both close buttons share onClickClose; either may be left unset in the prefab.
    /// </summary>
    void Start()
    {
        if (m_close != null)
        {
            UIEventListener.Get(m_close).onClick = this.onClickClose;
        }

        if (m_closeX != null)
        {
            UIEventListener.Get(m_closeX).onClick = this.onClickClose;
        }
    }

    void Update()
    {
        if (startTime)
        {
            // The close check only fires after the countdown passes below zero, so the window
            // stays open through the last day's seconds.
            if(countDown < 0 && showDay == 0)
            {
                Facade.Instance.SendNotification(NotificationName.CLICK_ACTIVITY_ADVANCESEVENTASK);
                onClickClose(null);
            }
            else if (countDown < 0 && showDay > 0)
            {
                // Rolls to the next day. For example, left_time 90000 gives showDay 1 and
                // countDown 3600. After 3600 seconds countDown drops below 0, showDay becomes 0
                // and countDown restarts at 86400. curDay is not advanced here.
                showDay--;
                countDown = 3600 * 24;
                m_day.text = "[b]" + showDay.ToString();
                m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
                refreshDayData();
            }
            else
            {
                // Time.deltaTime is subtracted as a float; the display truncates to whole seconds.
                countDown -= Time.deltaTime;
                m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
        }
    }
    #endregion
    /// <summary>
    /// Must be called once the proxy holds aSevenBaseInfo; it starts the countdown and builds every
    /// panel.
    /// </summary>
    public void Init(TaskProxy taskproxy)
    {
        taskProxy = taskproxy;

        // Splits the seconds left into whole days and a remainder. For example, 200000 seconds
        // gives showDay 2 (172800) and countDown 27200.
        showDay = (int)taskProxy.aSevenBaseInfo.left_time / (3600 * 24);
        countDown = (int)taskProxy.aSevenBaseInfo.left_time % (3600 * 24);
        startTime = true;

        m_day.text = "[b]" + showDay.ToString();
        m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);

        // Today's day both unlocks days up to it and becomes the initially selected day, and the
        // proxy is told title 1.
        curDay = (int)taskproxy.aSevenBaseInfo.today;
        curClickDayID = curDay;

        taskProxy.ChangeATaskDayOrTitle(curClickDayID, 1);

        // Must precede refreshDayData, because RefreshTitle indexes taskData[curClickDayID]; a day
        // with no rows for this level makes that lookup throw KeyNotFoundException.
        handleTaskData();
        //handle active item
        RefreshHotDot();
        refreshDayData();
    }

    /// <summary>
    /// Rebuilds taskData from scratch, keeping only rows whose Level equals the base info level and
    /// appending each row's Title to its day's list.
    /// </summary>
    private void handleTaskData()
    {
        taskData.Clear();
        Dictionary<int, ASevenDayTask> aSevenTaskTable = ((DBStore)DBStore.instance).ASevenDayTaskDic();
        foreach (ASevenDayTask aSevenTable in aSevenTaskTable.Values)
        {
            if (aSevenTable.Level == taskProxy.aSevenBaseInfo.level)
            {
                if (taskData.ContainsKey(aSevenTable.Day))
                {
                    taskData[aSevenTable.Day].titles.Add(aSevenTable.Title);
                }
                else
                {
                    TaskState aTaskState = new TaskState();
                    aTaskState.day = aSevenTable.Day;
                    aTaskState.titles = new List<string>();
                    aTaskState.titles.Add(aSevenTable.Title);
                    taskData[aSevenTable.Day] = aTaskState;
                }
            }
        }
    }
    /// <summary>
    /// Redraws the day buttons, the highlight, the titles, the task list and the reward boxes for
    /// the current selection.
    /// </summary>
    public void refreshDayData()
    {
        for (int i = 1; i <= DAYCOUNT; ++i)
        {
            GameObject dayBtn = PublicFunction.FindChildByNameInTager(m_dayList, i.ToString());
            if (dayBtn != null)
            {
                GameObject dayText = PublicFunction.FindChildByNameInTager(dayBtn, "label");
                // This text is replaced in both branches below; only the colour prefix differs.
                dayText.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);

                if (i <= curDay)//有效天
                {
                    dayText.GetComponent<UILabel>().text = "[b][ffffff]" + string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                    // Only alpha changes, keeping the sprite's own colour: 1.0 for unlocked days,
                    // 0.5 for locked ones.
                    dayBtn.GetComponent<UISprite>().color = new Color(dayBtn.GetComponent<UISprite>().color.r, dayBtn.GetComponent<UISprite>().color.g, dayBtn.GetComponent<UISprite>().color.b, 1.0f);
                }
                else
                {
                    dayText.GetComponent<UILabel>().text = "[b][d9e8ff]" + string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                    dayBtn.GetComponent<UISprite>().color = new Color(dayBtn.GetComponent<UISprite>().color.r, dayBtn.GetComponent<UISprite>().color.g, dayBtn.GetComponent<UISprite>().color.b, 0.5f);
                    //无效天 无红点
                    GameObject dotObj = PublicFunction.FindChildByNameInTager(m_hotDotList, i.ToString());
                    if (dotObj != null)
                    {
                        dotObj.SetActive(false);
                    }
                }
                // Assigning onClick replaces the previous handler, so repeated refreshes do not
                // stack clicks.
                UIEventListener.Get(dayBtn).onClick = this.onClickDay;

                if (i == curClickDayID)
                {
                    // Moves the "Caseline" marker onto the selected day's button.
                    PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Caseline").position = dayBtn.transform.position;
                }
            }
        }

        RefreshTitle();
        // With the last title slot selected, the task list is neither shown nor reset.
        if (curClickTitleID != TITLECOUNT)
        {
            taskComp.gameObject.SetActive(true);
            taskComp.ResetTaskList();
        }

        RefreshTaskRewardBox();
    }

    //分数宝箱
    public GameObject rewardObj = null;
    public UISlider rewardSlider = null;
    public ASevenTaskBoxWndComponent aSevenTaskBoxWndComp = null;
    public ASevenTaskQianJinWndComponent aSevenTaskQianJinWndComp = null;
    public UILabel rewardCountLabel = null;
    public GameObject qianjin = null;
    /// <summary>
    /// Score boxes: the keys of aSevenTaskReward are score thresholds, sorted ascending and mapped
    /// to boxItem0 to boxItem4. Any keys beyond five are ignored. Each reached threshold adds 0.2
    /// to the slider, and the first unreached one adds its fractional share. For keys 20, 40, 60,
    /// 80, 100 and a score of 50, the slider is 0.2 + 0.2 + (50 - 40) * 0.2 / 20, which is 0.5.
    /// </summary>
    public void RefreshTaskRewardBox()
    {
        if (rewardObj != null)
        {
            float sliderProcess = 0;
            bool bFind = false;
            // With no rewards, rewardObj is not hidden here and the slider is set to 0.
            if (taskProxy.aSevenTaskReward.Count > 0)
            {
                rewardObj.SetActive(true);

                List<int> keyList = new List<int>();
                keyList.AddRange(taskProxy.aSevenTaskReward.Keys);
                keyList.Sort();

                for (int i = 0; i < keyList.Count; i++)
                {
                    if (i < 5)
                    {
                        GameObject obj = PublicFunction.FindChildByNameInTager(rewardObj, string.Format("boxItem{0}", i));
                        if (obj != null)
                        {
                            obj.GetComponent<UILabel>().text = "[b]" + keyList[i].ToString();

                            GameObject light = PublicFunction.FindChildByNameInTager(obj, "light");
                            GameObject box = PublicFunction.FindChildByNameInTager(obj, "box");
                            // The light is off by default and is turned on only for a box whose
                            // entry has count 1.
                            light.SetActive(false);

                            //是否可领取
                            if (taskProxy.curASevenTaskScore >= keyList[i])
                            {
                                sliderProcess += 0.2f;
                                //已领取?
                                for (int n = 0; n < taskProxy.aSevenBaseInfo.taskBoxs.Count; n++)
                                {
                                    if (taskProxy.aSevenBaseInfo.taskBoxs[n].id == keyList[i])
                                    {
                                        // Count 1 is the state the code marks as reached but not
                                        // yet claimed; any other count gets the claimed sprite.
                                        if (taskProxy.aSevenBaseInfo.taskBoxs[n].count == 1)
                                        {
                                            //未领取
                                            light.SetActive(true);
                                            box.GetComponent<UISprite>().spriteName = "Sanguo_UI_BFuben_iconbox" + i;

                                            // A shake is added only when the box has no iTween, so
                                            // refreshing every click does not stack tweens.
                                            if (box.GetComponent<iTween>() == null)
                                            {
                                                System.Collections.Hashtable table = new System.Collections.Hashtable();
                                                table.Add("amount", new Vector3(0, 0, 15));
                                                table.Add("time", 0.4f);
                                                table.Add("delay", 0.8f);
                                                // OnFinishShake on this window resets the box
                                                // rotation after each shake loop.
                                                table.Add("oncomplete", "OnFinishShake");
                                                table.Add("oncompletetarget", gameObject);
                                                table.Add("oncompleteparams", box.gameObject);
                                                table.Add("looptype", iTween.LoopType.loop);
                                                iTween.ShakeRotation(box.gameObject, table);
                                            }
                                        }
                                        else
                                        {
                                            //已领取
                                            box.GetComponent<UISprite>().spriteName = string.Format("Sanguo_UI_BFuben_iconbox{0}_1", i);
                                            if (box.GetComponent<iTween>() != null)
                                            {
                                                // DestroyImmediate removes the tween within this
                                                // frame, and the rotation is zeroed so the box is
                                                // not left tilted mid-shake.
                                                DestroyImmediate(box.GetComponent<iTween>());
                                                box.transform.localEulerAngles = new Vector3(0, 0, 0);
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                box.GetComponent<UISprite>().spriteName = "Sanguo_UI_BFuben_iconbox" + i;
                                if (box.GetComponent<iTween>() != null)
                                {
                                    DestroyImmediate(box.GetComponent<iTween>());
                                    box.transform.localEulerAngles = new Vector3(0, 0, 0);
                                }

                                // bFind lets only the first unreached threshold add partial
                                // progress.
                                if (!bFind)
                                {
                                    bFind = true;
                                    int last = 0;
                                    if (i > 0)
                                    {
                                        last = keyList[i - 1];
                                    }
                                    sliderProcess += (taskProxy.curASevenTaskScore - last) * 0.2f / (keyList[i] - last);
                                }
                            }

                            UIEventListener.Get(obj).onClick = this.onClickRewardItem;
                        }
                    }
                }
            }
            // Clamps the slider value, which the added shares could push past 1.
            if (sliderProcess > 1)
                sliderProcess = 1;
            rewardSlider.value = sliderProcess;
        }

        // qianJinState 1 lights and shakes the box. Any other state stops the shake, and state 0
        // still shows the light without shaking.
        if (qianjin != null)
        {
            UIEventListener.Get(qianjin).onClick = OnClickQianJin;

            GameObject light = PublicFunction.FindChildByNameInTager(qianjin, "light");
            GameObject box = PublicFunction.FindChildByNameInTager(qianjin, "box");
            light.SetActive(false);

            //是否可领取
            if (taskProxy.aSevenBaseInfo.qianJinState == 1)
            {
                light.SetActive(true);
                if (box.GetComponent<iTween>() == null)
                {
                    System.Collections.Hashtable table = new System.Collections.Hashtable();
                    table.Add("amount", new Vector3(0, 0, 15));
                    table.Add("time", 0.4f);
                    table.Add("delay", 0.8f);
                    table.Add("oncomplete", "OnFinishShake");
                    table.Add("oncompletetarget", gameObject);
                    table.Add("oncompleteparams", box.gameObject);
                    table.Add("looptype", iTween.LoopType.loop);
                    iTween.ShakeRotation(box.gameObject, table);
                }
            }
            else
            {
                if (box.GetComponent<iTween>() != null)
                {
                    DestroyImmediate(box.GetComponent<iTween>());
                    box.transform.localEulerAngles = new Vector3(0, 0, 0);
                }

                if (taskProxy.aSevenBaseInfo.qianJinState == 0)
                {
                    light.SetActive(true);
                }
            }
        }

    }
    /// <summary>
    /// Opens the qianjin reward window and asks it to draw its rewards.
    /// </summary>
    public void OnClickQianJin(GameObject go)
    {
        if (aSevenTaskQianJinWndComp != null)
        {
            aSevenTaskQianJinWndComp.gameObject.SetActive(true);
            aSevenTaskQianJinWndComp.ShowReward();
        }
    }
    /// <summary>
    /// Called by iTween through oncomplete with the shaken box as its parameter.
    /// </summary>
    public void OnFinishShake(GameObject go)
    {
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Recovers N from the button name "boxItemN" and looks up keyList[N]. It sorts the keys the
    /// same way as RefreshTaskRewardBox, so button N maps to the same threshold. int.Parse throws
    /// if the name has no number.
    /// </summary>
    private void onClickRewardItem(GameObject go)
    {
        List<int> keyList = new List<int>();
        keyList.AddRange(taskProxy.aSevenTaskReward.Keys);
        keyList.Sort();
        string tag = go.name.Replace("boxItem", string.Empty);
        int ID = int.Parse(tag);
        if (taskProxy.aSevenTaskReward.ContainsKey(keyList[ID]) && aSevenTaskBoxWndComp != null)
        {
            aSevenTaskBoxWndComp.gameObject.SetActive(true);
            aSevenTaskBoxWndComp.ShowReward(keyList[ID], ID);
        }
    }
    /// <summary>
    /// Resets the selection to title 1 if the selected day has fewer titles, shows one button per
    /// title, hides the rest, and moves the "Case" marker.
    /// </summary>
    private void RefreshTitle()
    {
        if (curClickTitleID > taskData[curClickDayID].titles.Count)
        {
            curClickTitleID = 1;
        }

        for (int i = 1; i <= TITLECOUNT; ++i)
        {
            GameObject titleBtn = PublicFunction.FindChildByNameInTager(m_titleList, i.ToString());
            if (titleBtn != null)
            {
                if (i > taskData[curClickDayID].titles.Count)
                {
                    titleBtn.SetActive(false);  
                }
                else
                {
                    titleBtn.SetActive(true);
                    string titlename = string.Empty;
                    // The last slot keeps whatever label its prefab has.
                    if (i == TITLECOUNT)
                    {
                        titlename = string.Empty;
                    }
                    else
                    {
                        titlename = Game.GetLanguageByKey( taskData[curClickDayID].titles[i - 1] );
                        titleBtn.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey(taskData[curClickDayID].titles[i - 1]);
                    }
                    if (i == curClickTitleID)
                    {
                        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Case").position = titleBtn.transform.position;
                    }

                    UIEventListener.Get(titleBtn).onClick = this.onClickTitle;
                }
            }
        }

    }
    /// <summary>
    /// Dot children are named "1" upward. Dots 1 to 7 are day dots that sum the proxy counts for
    /// titles 1 to 3 of that day. Dots 8 and above are title dots for the selected day, so dot 8
    /// maps to title 1.
    /// </summary>
    public void RefreshHotDot()
    {
        for (int i = 1; i <= m_hotDotList.transform.childCount; ++i)
        {
            GameObject dotObj = PublicFunction.FindChildByNameInTager(m_hotDotList, i.ToString());
            if (dotObj != null)
            {
                int dotCount = 0;
                if (i < 8)//前7天
                {
                    dotCount += taskProxy.GetAHotDot(i, 1);
                    dotCount += taskProxy.GetAHotDot(i, 2);
                    dotCount += taskProxy.GetAHotDot(i, 3);
                }
                else
                {
                    dotCount += taskProxy.GetAHotDot(curClickDayID, i - 7);
                }
                if (dotCount > 0)
                {
                    dotObj.SetActive(true);
                }
                else
                {
                    dotObj.SetActive(false);
                }
            }
        }

        if (rewardCountLabel != null)
        {
            // Shows the current task score through a formatted language key.
            rewardCountLabel.text = Game.GetLanguageByKey("TaskScoreLabel", taskProxy.curASevenTaskScore);
        }
    }

    /// <summary>
    /// A name that fails to parse gives 0, and clicking the already selected title does nothing.
    /// Unlike a day click, red dots and reward boxes are not refreshed here.
    /// </summary>
    private void onClickTitle(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioDefine.UI_YES);
        int tempID = 0;
        int.TryParse(obj.name, out tempID);
        if (tempID != curClickTitleID)
        {
            curClickTitleID = tempID;
            RefreshTitle();
            taskProxy.ChangeATaskDayOrTitle(curClickDayID, curClickTitleID);
            taskComp.gameObject.SetActive(true);
            taskComp.ResetTaskList();
        }
    }
    /// <summary>
    /// Only days up to curDay can be selected. For example, with title 3 selected and a new day
    /// having 2 titles, the title falls back to 1 before the proxy is told. A locked day plays the
    /// refusal sound and posts a message instead.
    /// </summary>
    private void onClickDay(GameObject obj)
    {
        
        int tempID = 0;
        int.TryParse(obj.name, out tempID);
        if (tempID != curClickDayID)
        {
            if (tempID <= curDay)
            {
                curClickDayID = tempID;
                if (curClickTitleID > taskData[curClickDayID].titles.Count)
                {
                    curClickTitleID = 1;
                }
                taskProxy.ChangeATaskDayOrTitle(curClickDayID, curClickTitleID);
                RefreshHotDot();
                refreshDayData();
                Game.GetAudioManager().PlayUIAudio(AudioDefine.UI_YES);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(AudioDefine.UI_NO);
                Facade.Instance.SendNotification(NotificationName.MSG_RECEIVE_MSG, Game.GetLanguageByKey("SevenDay1000004"));
            }
        }
    }

    /// <summary>
    /// Closes the window through the UI manager, then asks Unity to unload assets no longer
    /// referenced.
    /// </summary>
    private void onClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioDefine.UI_WND_CLOSE);

        Game.GetUIManager().CloseWnd(ASevenTaskWnd.NAME);

        Resources.UnloadUnusedAssets();
    }
}
