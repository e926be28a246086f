/*
 * Fills one row of a task list from an NGTTaskItem and its task table entry: the icon, name,
 * description and progress text, which of the go and claim buttons are visible, and a strip of
 * reward widgets. Init sets m_mgr and m_task, which every later method reads, so it must run
 * first. Rewards are built either as label, icon and divider triples (showReward) or, for
 * seven-day subtypes, as item icons that carry their own counts (showSevenReward). Every spawned
 * reward object goes into m_rewardList, which each build clears first. Both buttons call
 * ClickGoto, which hands the task and this row back to the manager. showGetReward sends the
 * rewards to the collect animation, with gold and experience scaled by the player's level, and its
 * end callbacks ask the manager to rebuild the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;


public class TaskSingleTask : MonoBehaviour {
    public UISprite m_taskIcon;
    public UILabel m_taskName;
    public UILabel m_taskDescribe;
    public GameObject m_goBtn;
    public GameObject m_getRewardBtn;
    public UILabel m_finishStateLabel;
    public UITable m_table;
    public UIPanel m_rewardPanel;
    public GameObject m_labelItem;
    public GameObject m_iconItem;
    public GameObject m_divided;
    /// <summary>
    /// Set by Init; ClickGoto and both end callbacks do nothing while it is null.
    /// </summary>
    private TaskListMgrComp m_mgr;
    private NGTTaskItem m_task;
    /// <summary>
    /// Every object spawned for the reward strip; clearing it at the start of each build keeps a
    /// re-initialised row from stacking old rewards.
    /// </summary>
    private List<GameObject> m_rewardList = new List<GameObject>();

    public void Init(TaskListMgrComp mgr, NGTTaskItem theTask, UIScrollView sv)
    {
        m_mgr = mgr;
        m_task = theTask;
        // Starting visibility comes from status alone: the go button and progress label only for
        // TASK_OPEN, the claim button only for TASK_COMPLETED, and none of them for any other
        // status. Steps further down can override this.
        m_goBtn.SetActive(theTask.status == (int)TaskStatus.TASK_OPEN);

        // activeInHierarchy also depends on the parents, so the default caption "TaskDes002" is
        // only written when the button is actually visible.
        if (m_goBtn.activeInHierarchy)
        {
            PublicFunction.FindChildByNameInTager(m_goBtn, "Label").GetComponent<UILabel>().text = Game.GetLanguageByKey("TaskDes002");
        }
        m_finishStateLabel.gameObject.SetActive(theTask.status == (int)TaskStatus.TASK_OPEN);
        m_getRewardBtn.SetActive(theTask.status == (int)TaskStatus.TASK_COMPLETED);

        // Cleared first so that a missing table entry or an empty description leaves no text from
        // an earlier Init.
        m_taskDescribe.text =  string.Empty;


        // If the table has no entry, only the status-based visibility above applies; no icon,
        // name, rewards or click handlers are set.
        var theTaskDB = SanGuo.DB.DBStore.instance.getTask((int)m_task.taskID);
        if (theTaskDB != null)
        {
            UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(theTaskDB.TaskIcon);
            if (atlas != null)
            {
                m_taskIcon.atlas = atlas;
                m_taskIcon.spriteName = theTaskDB.TaskIcon;

                UIEventListener.Get(atlas.gameObject).onClick = OnClickRewardIcon;
            }
            this.m_taskName.text = Game.GetLanguageByKey(theTaskDB.TaskName); //任务名称
           string stask =  AnalysisTaskType.AnalysicToDescribe(theTask);//任务描述
            if (!string.IsNullOrEmpty(stask))
            {
                // The description text uses '=' to split the description from the progress: "Win
                // battles=2/5" shows "Win battles" here and "2/5" in the progress label. Text
                // after a second '=' is ignored.
                string[] sTasks = stask.Split('=');
                m_taskDescribe.text = string.Format("[b]{0}", sTasks[0]);

                if (theTask.status == (int)TaskStatus.TASK_OPEN)
                {
                    // The progress label stays hidden when the text has no '='.
                    m_finishStateLabel.gameObject.SetActive(sTasks.Length > 1);

                    if (sTasks.Length > 1)
                    {
                        //任务完成
                        m_finishStateLabel.text = string.Format("[b]{0}",sTasks[1]);
                    }

                    // This replaces the status-based choice at the top: a JumpUI of 0 hides the go
                    // button, and otherwise it shows only at player level 6 or above.
                    if (theTaskDB.JumpUI == 0)
                    {
                        m_goBtn.SetActive(false);
                    }
                    else
                    {
                        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        if (playerproxy.level < 6)
                        {
                            m_goBtn.SetActive(false);
                        }
                        else
                        {
                            m_goBtn.SetActive(true);
                        }
                    }

                    // 前往更换装备
                    if (theTask.taskID == 401002)
                    {
                        // For tasks 401002 and 402002, a count above 30 hides the button even
                        // after the level check enabled it; otherwise the caption becomes
                        // "TaskDes00006".
                        if (theTask.count > 30)
                        {
                            m_goBtn.SetActive(false);
                        }
                        else
                        {
                            PublicFunction.FindChildByNameInTager(m_goBtn, "Label").GetComponent<UILabel>().text = Game.GetLanguageByKey("TaskDes00006");
                        }
                    }
                    // 前往武将穿戴宝石
                    if (theTask.taskID == 402002)
                    {
                        if (theTask.count > 30)
                        {
                            m_goBtn.SetActive(false);
                        }
                        else
                        {
                            PublicFunction.FindChildByNameInTager(m_goBtn, "Label").GetComponent<UILabel>().text = Game.GetLanguageByKey("TaskDes00006");
                        }
                    }

                }
            }
            // One above the scroll view's panel depth, so the reward widgets draw over the
            // scrolling content.
            m_rewardPanel.depth = sv.gameObject.GetComponent<UIPanel>().depth+1;
           
            // 七日任务
            if (theTask.subType == (int)TaskSubType.TST_SEVEN_QUEST || theTask.subType == (int)TaskSubType.TST_SEVEN_QUEST_HANDLE)
            {
                // Seven-day subtypes show every reward as an item icon with a count badge instead
                // of a label and icon pair.
                showSevenReward(theTaskDB.RewardNum, theTaskDB.RewardItem);
            }
            else
            {
                showReward(theTaskDB.RewardNum, theTaskDB.RewardItem);
            }

            // Handlers are attached only to the buttons that ended up visible. Both go to
            // ClickGoto, and the manager decides what to do from the task.
            if (m_getRewardBtn.activeInHierarchy)
            {
                UIEventListener.Get(m_getRewardBtn).onClick = ClickGoto;
            }
            if (m_goBtn.activeInHierarchy)
            {
                UIEventListener.Get(m_goBtn).onClick = ClickGoto;
            }
        }

    }

    /// <summary>
    /// Each reward adds three children to the table in order: a "[b]Nx" count label, an icon and a
    /// divider. Money icons are coin sprites resized to 36x36; item icons come from IconManager at
    /// 0.3 scale. Reposition then lays them out in the order they were added.
    /// </summary>
    void showReward(List<IDCount> moneys, List<IDCount> items)
    {
        CommonDefine.ClearList(m_rewardList);

        if (moneys != null)
        {
            for (int i = 0; i < moneys.Count; i++)
            {
                GameObject moneyCount = NGUITools.AddChild(m_table.gameObject, m_labelItem);
                moneyCount.SetActive(true);
                UILabel moneyNum = moneyCount.GetComponent<UILabel>();

                // 金币
                if (moneys[i].id.Equals((int)eGAME_MONEY.GM_GOLD))
                {
                    // 玩家等级
                    PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    // Gold and experience counts are per-level multipliers. For example, a count
                    // of 2 with a GoldGetTask of 150 in the player's RoleExp row shows "[b]300x".
                    // Any other money id shows its raw count.
                    RoleExp re = SanGuo.DB.DBStore.instance.getRoleExp(playerProxy.level);
                    //金币数量
                    float gold = re.GoldGetTask * moneys[i].count;
                    moneyNum.text = string.Format("[b]{0}x", gold);
                }
                // 经验
                else if (moneys[i].id.Equals((int)eGAME_MONEY.GM_EXP))
                {
                    // 玩家等级
                    PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                    RoleExp re = SanGuo.DB.DBStore.instance.getRoleExp(playerProxy.level);
                    //经验数量
                    float exp = re.ExpGetTask * moneys[i].count;

                    moneyNum.text = string.Format("[b]{0}x", exp);
                }
                else
                {
                    moneyNum.text = string.Format("[b]{0}x", moneys[i].count);
                }

                m_rewardList.Add(moneyCount);

                GameObject iconTexture = NGUITools.AddChild(m_table.gameObject, m_iconItem);
                iconTexture.SetActive(true);
                iconTexture.GetComponent<UISprite>().spriteName = DBStore.instance.getCoin(moneys[i].id).CoinIcon;

                iconTexture.GetComponent<UISprite>().SetRect(0, 0, 36, 36);

                m_rewardList.Add(iconTexture);
                // The money id is stored as the name so OnClickRewardIcon can parse it back, since
                // this sprite carries no UIIconManager.
                iconTexture.name = moneys[i].id.ToString();
                UIEventListener.Get(iconTexture).onClick = OnClickRewardIcon;

                GameObject divided = NGUITools.AddChild(m_table.gameObject, m_divided);
                divided.SetActive(true);

                m_rewardList.Add(divided);
            }
        }
        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Item itemDb1 = DBStore.instance.getItem(items[i].id);
                GameObject itemCount = NGUITools.AddChild(m_table.gameObject, m_labelItem);

                itemCount.SetActive(true);

                UILabel itemNum = itemCount.GetComponent<UILabel>();

                itemNum.text = string.Format("[b]{0}x", items[i].count);
                m_rewardList.Add(itemCount);

                GameObject iconTexture = IconManager.GetInstance().GetIconByKey(null, items[i].id, IconType.ItemIcon, 30, IconSize.Fine);
                // Parented directly rather than through AddChild; the position is zeroed so that
                // Reposition alone places the icon.
                iconTexture.transform.parent = m_table.gameObject.transform;

                iconTexture.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                iconTexture.transform.localPosition = Vector3.zero;

                iconTexture.name = items[i].id.ToString();
                UIEventListener.Get(iconTexture).onClick = OnClickRewardIcon;
                m_rewardList.Add(iconTexture);

                GameObject divided = NGUITools.AddChild(m_table.gameObject, m_divided);
                divided.SetActive(true);

                m_rewardList.Add(divided);
            }
        }

        m_table.Reposition();
    }

    /// <summary>
    /// The id comes from UIIconManager.tid when that component exists, otherwise from parsing the
    /// object's name. A failed parse leaves 0, and ids of 0 or below do nothing. The sound and tip
    /// play only when VIPProxy is registered.
    /// </summary>
    public void OnClickRewardIcon(GameObject go)
    {
        int id = 0;
        if (go.GetComponent<UIIconManager>() != null)
        {
            id = go.GetComponent<UIIconManager>().tid;
        }
        else
        {
            int.TryParse(go.name, out id);
        }
        if (id > 0)
        {
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (proxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                proxy.OpenTipById(id); //通过id 显示清单
            }
        }
    }

    /// <summary>
    /// Money rewards are shown through their coin's OneCoinItemID as item icons whose badge holds
    /// the amount. Gold and experience use the same level scaling as showReward. No labels or
    /// dividers are added.
    /// </summary>
    void showSevenReward(List<IDCount> moneys, List<IDCount> items)
    {
        CommonDefine.ClearList(m_rewardList);

        if (moneys != null)
        {
            for (int i = 0; i < moneys.Count; i++)
            {
                // Starts as the raw count and is replaced only for gold and experience.
                int num = moneys[i].count;
                // 玩家等级
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                // 金币
                if (moneys[i].id.Equals((int)eGAME_MONEY.GM_GOLD))
                {    
                    RoleExp re = SanGuo.DB.DBStore.instance.getRoleExp(playerProxy.level);
                    //金币数量
                    num = re.GoldGetTask * moneys[i].count;
                }
                // 经验
                else if (moneys[i].id.Equals((int)eGAME_MONEY.GM_EXP))
                {
                    RoleExp re = SanGuo.DB.DBStore.instance.getRoleExp(playerProxy.level);
                    //经验数量
                    num = re.ExpGetTask * moneys[i].count;
                }

                ShowIcon(m_table.gameObject, DBStore.instance.getCoin(moneys[i].id).OneCoinItemID, IconType.ItemIcon, num);
            }
        }

        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                ShowIcon(m_table.gameObject, items[i].id, IconType.ItemIcon, items[i].count);
            }
        }
        m_table.Reposition();
    }

    /// <summary>
    /// Does nothing if the resource manager returns no icon. Otherwise the icon is placed under
    /// iconPar at the origin and half scale, its count badge is set when a UIIconManager is
    /// present, and it is tracked in m_rewardList. heroId is whatever id the caller passes; here
    /// that is always an item id.
    /// </summary>
    void ShowIcon(GameObject iconPar, int heroId, IconType iconType,int count)
    {
        GameObject iconPrefab = null;

        Transform iconTransform = iconPar.transform;
        iconPrefab = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);

        if (iconPrefab != null)
        {
            iconPrefab.name = (heroId).ToString();

            UIEventListener.Get(iconPrefab).onClick = OnClickRewardIcon;

            BoxCollider iconCollider = iconPrefab.GetComponent<BoxCollider>();

            Transform transform = iconPrefab.transform;
            transform.parent = iconPar.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            // The id name set earlier is overwritten, so for these icons OnClickRewardIcon can
            // find an id only through UIIconManager.tid.
            iconPrefab.name = "IconPrefab(Clone)";

            UIIconManager iconManager = iconPrefab.GetComponent<UIIconManager>();
            if (iconManager != null)
                iconManager.SetIconCount(count);

            m_rewardList.Add(iconPrefab);
        }
    }

    /// <summary>
    /// Forwards this task and row to the manager.
    /// </summary>
    public void ClickGoto(GameObject obj)
    {
        if (m_mgr != null)
        {
            m_mgr.ClickGogoTask(m_task,this);
        }
    }

    /// <summary>
    /// Plays the collect animation only for completed tasks, or for tasks 401002 and 402002
    /// whatever their status, using the rewards from the task table entry.
    /// </summary>
    public void showGetReward(bool isTaskReset)
    {
        if (m_task.status == (int)TaskStatus.TASK_COMPLETED)
        {
            var theTaskDB = SanGuo.DB.DBStore.instance.getTask((int)m_task.taskID);//配置表中第二张任务表中取任务描述

            if (theTaskDB != null)
            {
                showGetReward(theTaskDB.RewardNum, theTaskDB.RewardItem, isTaskReset);
            }
        }else if (m_task.taskID == 401002 || m_task.taskID == 402002)
        {
            var theTaskDB = SanGuo.DB.DBStore.instance.getTask((int)m_task.taskID);//配置表中第二张任务表中取任务描述

            if (theTaskDB != null)
            {
                showGetReward(theTaskDB.RewardNum, theTaskDB.RewardItem, isTaskReset);
            }
        }
    }

    /// <summary>
    /// Lists each reward whose coin or item row exists, with type 1 for money and 0 for items, and
    /// skips the rest. The list is then sent as general_show_items for the collect animation.
    /// </summary>
    void showGetReward(List<IDCount> moneys, List<IDCount> items,bool isTaskReset)
    {
        ErrorCodeWnd.ItemCoinCollect callEvent = new ErrorCodeWnd.ItemCoinCollect();
        callEvent.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
        // 获得物品和经验不需要设置飞行路线
        callEvent.useItemPos = false;
        callEvent.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
        // 设置飞行物品和经验后的回调,每日奖励
        if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
        {
            // Daily tasks get the callback that may show the level-up window. Other task types get
            // no callback unless a reset is requested.
            callEvent.playEndCallBack = PlayEndCallBack;
        }
        // Guide tasks always rebuild the list after the animation.
        if ((int)TaskWnd.s_taskType == (int)TaskProxy.TaskType.GuideTask)
        {
            isTaskReset = true;
        }
        // A reset replaces the daily callback, so the level-up window path in PlayEndCallBack is
        // skipped.
        if (isTaskReset)
        {
            callEvent.playEndCallBack = PlayEndCallBackForTask;
        }
        
        if (moneys != null)
        {
            for (int i = 0; i < moneys.Count; i++)
            {
                Coin coin = DBStore.instance.getCoin(moneys[i].id);//添加作为道具
                if (coin != null)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo itemCoinCollectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
                    itemCoinCollectInfo.type = 1;
                    itemCoinCollectInfo.tid = (uint)moneys[i].id;
                    
                    // 金币
                    if (moneys[i].id.Equals((int)eGAME_MONEY.GM_GOLD))
                    {
                        // 玩家等级
                        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        // Same scaling as in showReward, so the collected amount matches the
                        // number the row showed.
                        RoleExp re = SanGuo.DB.DBStore.instance.getRoleExp(playerProxy.level);
                        //金币数量
                        itemCoinCollectInfo.count = moneys[i].count * re.GoldGetTask;
                    }
                    // 经验
                    else if (moneys[i].id.Equals((int)eGAME_MONEY.GM_EXP))
                    {
                        // 玩家等级
                        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        RoleExp re = SanGuo.DB.DBStore.instance.getRoleExp(playerProxy.level);
                        //经验数量
                        itemCoinCollectInfo.count = moneys[i].count * re.ExpGetTask;
                    }
                    else
                    {
                        itemCoinCollectInfo.count = moneys[i].count;
                    }
                    callEvent.collects.Add(itemCoinCollectInfo);
                }
            }
        }

        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Item item = DBStore.instance.getItem(items[i].id);
                if (item != null)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo itemCoinCollectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
                    itemCoinCollectInfo.type = 0;
                    itemCoinCollectInfo.tid = (uint)items[i].id;
                    itemCoinCollectInfo.count = items[i].count;
                    callEvent.collects.Add(itemCoinCollectInfo);
                }
            }
        }

        Facade.Instance.SendNotification((int)ui_task_notify_enum.general_show_items, callEvent);//通知，显示界面
    }
    /// <summary>
    /// If a level-up was flagged, this readies the guide and reopens the upgrade window for the
    /// player, using the stored level-up data, on the top layer. It then clears both flags so the
    /// window shows only once. The task list is rebuilt in every case.
    /// </summary>
    void PlayEndCallBack()
    {
        
        if (TaskWnd.s_levelUpdate)
        {
            GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
            guideProxy.ReadyForGuide();//引导提示
            Game.GetUIManager().CloseWnd(UpgradeWnd.NAME, false);
            PlayerLvUpProxy proxy = Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
            PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
            data.typeWnd = UI_UpgradeWnd.TypeWnd.Player;
            data.playerLv = proxy.playerLvUpData;
            data.Value1 = 1;
            Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, data, EUILayer.MaxLayer);
            TaskWnd.s_levelUpdate = false;
            PlayerLvUpProxy.IfRefresh = false;
        }
        if (m_mgr != null)
        {
            m_mgr.ResetTaskList();
        }
    }

    /// <summary>
    /// Rebuilds the task list and skips the level-up handling.
    /// </summary>
    void PlayEndCallBackForTask()
    {
        if (m_mgr != null)
        {
            m_mgr.ResetTaskList();
        }
    }
}
