/*
 * Drives the seven-day event window. Init reads the remaining time, the current day and purchase
 * records from TaskProxy, groups the task table into taskData, and draws the day buttons, title
 * tabs and hot dots. Update counts the time down, rolls over one day at a time and closes the
 * window when time runs out. Title tabs 1 to 3 show TaskComponent's task list, and tab 4 shows
 * SevenTaskShopComp for the selected day; the shop calls back RefreshShopState when its reward
 * animation ends. curClickDayID and curClickTitleID hold the selection that every refresh method
 * reads.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class SevenTaskWndComponent : MonoBehaviour
{
    public const int DAYCOUNT = 7;          // dayNum
    public const int TITLECOUNT = 4;        // titleNum
    public GameObject m_closeX;
    public GameObject m_close;

    public TaskComponent taskComp;
    public UILabel m_day;       // how many day
    public UILabel m_hours;     // how many hours

    // bind obj
    public GameObject m_dayList;
    public GameObject m_titleList;
    public GameObject m_hotDotList;

    public SevenTaskShopComp shopComp;

    private TaskProxy taskProxy;

    /// <summary>
    /// Highest unlocked day; day buttons above it are dimmed and cannot be selected.
    /// </summary>
    private int curDay = 1;             // 当前开服第几天
    /// <summary>
    /// Maps a day number to its titles in table order; RefreshTitle reads the first three for the
    /// selected day.
    /// </summary>
    private Dictionary<int, TaskState> taskData = new Dictionary<int, TaskState>();
    /// <summary>
    /// Seconds left in the current day. startTime stays false until Init, so Update ignores the
    /// initial -1.
    /// </summary>
    private float countDown = -1;       //倒计时
    private int curClickDayID = 1;          // 当前选中day
    private int curClickTitleID = 1;        // 当前title
    /// <summary>
    /// Whole days left after the current countDown runs out.
    /// </summary>
    private int showDay = 0;
    public struct TaskState
    {
        public int day;
        public List<string> titles;
    }
    private bool startTime = false;
    void Start()
    {
        UIEventListener.Get(m_close).onClick = onClickClose;
        UIEventListener.Get(m_closeX).onClick = onClickClose;
    }

    void Update()
    {
        if (startTime)
        {
            // The time is used up and no days remain, so the player is sent home and the window
            // closes.
            if (countDown < 0 && showDay == 0)
            {
                Facade.Instance.SendNotification(NotifyDefine.GO_TO_HOME);
                onClickClose(null);
            }
            else if (countDown < 0 && showDay > 0)
            {
                // Rolls into the next day. For example, showDay 2 with countDown below 0 becomes
                // showDay 1 with a full 86400 seconds.
                showDay--;
                countDown = 86400;
                m_day.text = "[b]" + showDay.ToString();
                m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
                // The redraw reuses the existing curDay, which this rollover does not change.
                refreshDayData();
            }
            else
            {
                countDown -= Time.deltaTime;
                m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
        }
    }


    //刷新界面
    public void Init(TaskProxy taskproxy)
    {
        taskProxy = taskproxy;
        // Splits the seconds left into days and a remainder. For example, 200000 gives showDay 2
        // (172800 seconds) and countDown 27200.
        showDay = (int)taskProxy.sevenBaseInfo.left_time / 86400;
        countDown = (int)taskProxy.sevenBaseInfo.left_time % 86400;
        startTime = true;
        m_day.text = "[b]" + showDay.ToString();
        m_hours.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);

        curDay = (int)taskproxy.sevenBaseInfo.today;
        // handleTaskData must run first because refreshDayData reads taskData through
        // RefreshTitle. RefreshHotDot runs before refreshDayData so that the hot dots of locked
        // days, which refreshDayData hides, are not turned back on.
        handleTaskData();
        RefreshHotDot();
        refreshDayData();
    }

    /// <summary>
    /// Walks the table keys 1 through Count in order and appends each row's title under its Day; a
    /// missing key in that range makes the indexer throw.
    /// </summary>
    private void handleTaskData()
    {
        taskData.Clear();
        Dictionary<int, SevenDayTask> sdt = DBStore.instance.SevenDayTaskDic();
        for (int day = 1; day <= sdt.Count; day++)
        {
            if (taskData.ContainsKey(sdt[day].Day))
            {
                taskData[sdt[day].Day].titles.Add(sdt[day].Title);
            }
            else
            {
                TaskState ts = new TaskState();
                ts.day = sdt[day].Day;
                ts.titles = new List<string>();
                ts.titles.Add(sdt[day].Title);
                taskData[sdt[day].Day] = ts;
            }
        }
    }

    public void refreshDayData()
    {
        for (int i = 1; i <= DAYCOUNT; i++)
        {
            GameObject dayBtn = PublicFunction.FindChildByNameInTager(m_dayList, i.ToString());
            if(dayBtn != null)
            {
                GameObject obj = PublicFunction.FindChildByNameInTager(dayBtn, "label");
                obj.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                // Unlocked days get a white label and a fully opaque sprite. Locked days get a
                // pale label, half alpha and a hidden hot dot.
                if(i <= curDay)
                {
                    obj.GetComponent<UILabel>().text = "[b][ffffff]" + string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                    dayBtn.GetComponent<UISprite>().color = new Color(dayBtn.GetComponent<UISprite>().color.r,
                        dayBtn.GetComponent<UISprite>().color.g, dayBtn.GetComponent<UISprite>().color.b, 1.0f);
                }
                else
                {
                    obj.GetComponent<UILabel>().text = "[b][d9e8ff]" + string.Format(Game.GetLanguageByKey("SevenDay1000003"), i);
                    dayBtn.GetComponent<UISprite>().color = new Color(dayBtn.GetComponent<UISprite>().color.r,
                        dayBtn.GetComponent<UISprite>().color.g, dayBtn.GetComponent<UISprite>().color.b, 0.5f);
                    GameObject hotDot = PublicFunction.FindChildByNameInTager(m_hotDotList, i.ToString());
                    if(hotDot != null)
                    {
                        hotDot.SetActive(false);
                    }
                }
                UIEventListener.Get(dayBtn).onClick = onClickDay;
                if(i == curClickDayID)
                {
                    // Moves the Caseline marker onto the selected day's button.
                    PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Caseline").position = dayBtn.transform.position;
                }
            }
        }
        RefreshTitle();
        // Tab 4 is the shop; the other tabs reload the task list for the current day and title.
        if (curClickTitleID != 4)
        {
            taskComp.gameObject.SetActive(true);
            shopComp.gameObject.SetActive(false);
            taskComp.ResetTaskList();
        } else {
            // With no purchase record for the selected day the count stays 0, so the shop offers
            // row 1.
            int purchase = 0;
            taskComp.gameObject.SetActive(false);
            shopComp.gameObject.SetActive(true);
            foreach (NGTBuyDay buyDay in taskProxy.sevenBaseInfo.haveBuyDay)
            {
                if (buyDay.taskID == curClickDayID)
                {
                    purchase = (int)buyDay.count;
                    break;
                }
            }
            shopComp.Init(curClickDayID,purchase,this);
        }
    }

    //刷新小标签数据
    private void RefreshTitle()
    {
        for (int i = 1; i <= TITLECOUNT; i++)
        {
            GameObject titleBtn = PublicFunction.FindChildByNameInTager(m_titleList, i.ToString());
            if (titleBtn != null)
            {

                string title = string.Empty;
                if (i != 4)
                {
                    // Reads titles[i-1] for tabs 1 to 3, so the selected day needs at least three
                    // titles in taskData.
                    title = Game.GetLanguageByKey(taskData[curClickDayID].titles[i-1]);
                    titleBtn.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey(taskData[curClickDayID].titles[i-1]);
                }
                else
                {
                    title = Game.GetLanguageByKey("SevenDay1000002");
                    titleBtn.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("SevenDay1000002");
                }
                if (i == curClickTitleID)
                {
                    // Moves the Case marker onto the selected title tab.
                    PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "Case").position = titleBtn.transform.position;
                }
                UIEventListener.Get(titleBtn).onClick = onClickTitle;
            }
        }
    }

    public void RefreshShopState()
    {
        // Does nothing while the task list is showing, because the shop is not visible to redraw.
        if(shopComp.gameObject.activeInHierarchy)
        {
            int purchase = 0;
            foreach (NGTBuyDay buyDay in taskProxy.sevenBaseInfo.haveBuyDay)
            {
                if (buyDay.taskID == curClickDayID)
                {
                    purchase = (int)buyDay.count;
                    break;
                }
            }
            shopComp.Init(curClickDayID, purchase,this);
        }        
    }

    // 展示获得宝群的动画
    public void ShowBagAni()
    {
        // The reward animation is played only when the shop tab is visible; the hot dots are
        // refreshed either way.
        if (shopComp.gameObject.activeInHierarchy)
        {
            shopComp.showGetReward();
        }
        RefreshHotDot();
    }

    public void RefreshHotDot()
    {
        // 刷新大标签
        Dictionary<uint, NGTBuyDay> sdic = new Dictionary<uint, NGTBuyDay>();
        taskProxy.sevenBaseInfo.haveBuyDay.ForEach((x) => {
            sdic[x.taskID] = x;
        });
        bool show = false;
        // The marker named 99 is shown while the selected day still has a row to buy. That is true
        // with no record, or with a count of 0 or 1 when the VIP requirement of row count+1 is
        // met; from 2 purchases on it is hidden.
        if (!sdic.ContainsKey((uint)curClickDayID))
        {
            show = true;
        }
        else if (sdic[(uint)curClickDayID].count == 0 || sdic[(uint)curClickDayID].count == 1)
        {
            // Uses count+1 so that this check looks at the same row that SevenTaskShopComp.Init
            // offers for that count.
            SevenDayShop sds = DBStore.instance.getSevenDayShopbyDayAndIndex(curClickDayID, (int)(sdic[(uint)curClickDayID].count+1));
            if (sds.RequiredVipLevel > 0)
            {
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                show = (playerProxy.playerBaseInfo.vipLevel >= sds.RequiredVipLevel);
            }
            else
            {
                show = true;
            }
        }
        else
        {
            show = false;
        }
        PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "99").gameObject.SetActive(show);
        // 刷新右边任务
        for (int i = 1; i <= m_hotDotList.transform.childCount; i++)
        {
            GameObject hotDot = PublicFunction.FindChildByNameInTager(m_hotDotList,i.ToString());
            if (hotDot != null)
            {
                int num = 0;
                if (i < 8)
                {
                    // Dots 1 to 7 belong to the days, each summing three consecutive task ids; for
                    // example, day 2 sums ids 4, 5 and 6.
                    num += taskProxy.GetHotDot(false, (i - 1) * 3 + 1, true, i);
                    num += taskProxy.GetHotDot(false, (i - 1) * 3 + 2, true, i);
                    num += taskProxy.GetHotDot(false, (i - 1) * 3 + 3, true, i);
                }
                else
                {
                    // Dots from 8 up belong to the title tabs of the selected day; for example,
                    // with day 2 selected, dots 8, 9 and 10 check ids 4, 5 and 6.
                    num += taskProxy.GetHotDot(false, (curClickDayID - 1) * 3 + i - 7, false, 0);
                }
                if(num > 0)
                {
                    hotDot.SetActive(true);
                } else {
                    hotDot.SetActive(false);
                }
            }
        }
    }

    // 切换title
    private void onClickTitle(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(SFX.GeneralButton);
        int id = 0;
        // A name that does not parse leaves id at 0.
        int.TryParse(obj.name,out id);
        // Clicking the tab that is already selected does nothing.
        if (id != curClickTitleID)
        {
            curClickTitleID = id;
            RefreshTitle();
            if(id == TITLECOUNT)
            {
                int purchase = 0;
                taskComp.gameObject.SetActive(false);
                shopComp.gameObject.SetActive(true);
                foreach (NGTBuyDay buyDay in taskProxy.sevenBaseInfo.haveBuyDay)
                {
                    if (buyDay.taskID == curClickDayID)
                    {
                        purchase = (int)buyDay.count;
                        break;
                    }
                }
                shopComp.Init(curClickDayID,purchase,this);
            }
            else
            {
                // TaskProxy is told about the change only for task tabs, not for the shop tab.
                taskProxy.ChangeTaskDayOrTitle(curClickDayID,curClickTitleID);
                taskComp.gameObject.SetActive(true);
                shopComp.gameObject.SetActive(false);
                taskComp.ResetTaskList();
            }
        }
    }
    //切换day
    private void onClickDay(GameObject obj)
    {
        int id = 0;
        int.TryParse(obj.name, out id);
        if (id != curClickDayID)
        {
            // Locked days only give the alternate sound and a floating message.
            if (id <= curDay)
            {
                curClickDayID = id;
                taskProxy.ChangeTaskDayOrTitle(curClickDayID,curClickTitleID);
                // The hot dots are refreshed before refreshDayData so that the locked-day hiding
                // in refreshDayData is applied last.
                RefreshHotDot();
                refreshDayData();
                Game.GetAudioManager().PlayUIAudio(SFX.GeneralButton);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(SFX.GeneralButton2);
                Facade.Instance.SendNotification(NotifyDefine.FLOAT_MESSAGE, Game.GetLanguageByKey("SevenDay1000004"));
            }
        }
    }

    void onClickClose(GameObject obj)
    {
        // Cleared on close, so that TaskProxy's flag no longer shows seven-day data as received
        // once the window is gone.
        taskProxy.isRecvSevenData = false;
        Game.GetAudioManager().PlayUIAudio(SFX.GeneralButton_Return);
        Game.GetUIManager().CloseWnd(SevenTaskWnd.NAME, false);
        //重要：及时释放内存
        Resources.UnloadUnusedAssets();
    }
}
