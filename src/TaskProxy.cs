/*
 * Keeps the client's copy of the player's tasks in four dictionaries keyed by task id: main,
 * daily, seven-day and seven-day carnival. It also turns server replies into updates of that
 * state. HandleMSG takes each subscribed network message and routes it to one handler. That
 * handler decodes the buffer, changes the dictionaries, the red-dot flag maps and the score-box
 * states, then sends a notification so views can redraw. Most list changes end in CheckMainTask,
 * which drops tasks whose type is closed on the current weekday and raises navigation red-dot
 * notifications. The Send methods build request messages to the game server, and views read the
 * day/tab subsets filled by ChangeTaskDayOrTitle and ChangeATaskDayOrTitle.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// The task dictionaries are created once and then only modified, never reassigned, so code holding
/// a reference to them sees every update. sevenBaseInfo and aSevenBaseInfo are different: each list
/// reply replaces them with a new object.
/// </summary>
public class TaskProxy : NetProxy {
	/// <summary>
	/// Values of the byte status field on NGTTaskItem. Finsh is the state that CheckTaskUpdata,
	/// CheckDailyTaskUpdata and CheckMainTask count when deciding whether to show a red dot.
	/// </summary>
	public enum TaskSatus{
		Open = 0,
		Finsh = 1,
		FinishAndReward = 2
	}
	
	/// <summary>
	/// These numbers match NGTTaskItem.subType in the list handlers (0 main, 1 daily, 2 seven-day,
	/// 3 carnival) and NGAckTaskReward.type in HandleTaskReward. checkMonthCard writes DailyTask
	/// into subType for card entries.
	/// </summary>
	public enum TaskType{
		None = -1,
		Task = 0,
		DailyTask = 1,
		SevenOpenTask = 2,
		/// <summary>
		/// 七日狂欢活动
		/// </summary>
		ASevenDayTask = 3,
		GuideTask = 4
	}

	/// <summary>
	/// Pairs a table task with a Unity object. reset clears both references so the same instance
	/// can be reused.
	/// </summary>
	public class GuideTaskInfo
	{
		public Task guideTask;
		public UnityEngine.Object userData;
		public GuideTaskInfo(){}

		public void reset()
		{
			guideTask = null;
			userData = null;
		}
	}

	//主任务功能分类
	public enum MainTaskType
	{
		Guide = 1,//引导任务
		NotGuide = 2,//非引导任务
		InGuide = 3,//引导任务已经在引导中
	}
    /// <summary>
    /// Hides the base NAME and is passed to the base constructor, so this proxy is looked up under
    /// its own key.
    /// </summary>
    public new const string NAME = "TaskProxy";

    public Dictionary<uint, NGTTaskItem> taskList;		//任务数据
	public Dictionary<uint, NGTTaskItem> dailyTaskList;	//每日任务数据
	public Dictionary<uint, NGTTaskItem> sevenTaskList;	//七日活动任务数据
	public Dictionary<uint, NGTTaskItem> curSevenTaskList;	//七日活动任务当前天数及标签的数据
	public NGAckGetSevenTaskList sevenBaseInfo;				//七日活动其他信息
	private int	curDay;                                    //当前选中的天数
    public	bool isRecvSevenData = false;
	/// <summary>
	/// SendReqBuySevenDayShop sets this and HandleBuySevenDayShop compares it with the reply's day,
	/// so only a reply for the most recently requested day changes haveBuyDay.
	/// </summary>
	private	uint buyShopDay;                                //购卖的指定第几天商品
	/// <summary>
	/// Absolute end time: the received left_time plus serverTime at the moment the reply arrived.
	/// mSevenLessTimeOver subtracts the current serverTime from it.
	/// </summary>
	private uint sevenOverTime;                             //7天活动结束时间

    //七日活动的红点控制
	private Dictionary<int,Dictionary<int,bool>> hotDot;
	// 七日狂欢
    public Dictionary<uint, NGTTaskItem> aSevenTaskList;	//七日狂欢任务数据
	public Dictionary<uint, NGTTaskItem> curASevenTaskList;	//七日狂欢任务当前天数及标签的数据
	public NGAckASevenTaskList aSevenBaseInfo;				//七日狂欢其他信息
	/// <summary>
	/// Keyed by score threshold. HandleASevenTaskList fills it from score-award table rows whose
	/// Level equals the reply's level, keeping only the first row it meets for each score.
	/// </summary>
	public Dictionary<int, List<IDCount>> aSevenTaskReward;  //七日狂欢积分奖励
	/// <summary>
	/// Holds the largest Score among the matching award rows; HandleASevenTaskList only raises it
	/// when a bigger score appears.
	/// </summary>
	public int totalASevenTaskScore;                //七日狂欢最大积分奖励
	private int aCurDay;                                    //当前选中的天数
    public bool isRecvASevenData = false;
	private uint aSevenOverTime;                             //7天活动结束时间

	//七日狂欢的红点控制
	private Dictionary<int, Dictionary<int, bool>> aHotDot;
    //引导传进来的数据
	public	GuideTaskInfo guideTaskInfo;
	
	/// <summary>
	/// HandleMSG fills this lazily, by name, when the first message arrives.
	/// </summary>
	private GuideProxy guideProxy;

	/// <summary>
	/// Weekday from 1 (Monday) to 7 (Sunday), written by checkToday. It stays -1 until checkToday
	/// first runs inside HandleTaskList.
	/// </summary>
	private int	m_today = -1;
    public bool isRecvDaliyData = false;

	/// <summary>
	/// Maps a carnival day to the table rows for that day at the player's level, in the order the
	/// table dictionary enumerates them. The tab number used by ChangeATaskDayOrTitle and
	/// GetAHotDot(day, title) is the position in this list plus one.
	/// </summary>
	private Dictionary<int, List<ASevenDayTask>> curASevenDayTaskDic; // 当前活动开启的子活动
	/// <summary>
	/// Starts at 0. A first reply at level 0 therefore does not clear the tabs, but the rebuild
	/// still happens because curASevenDayTaskDic is empty.
	/// </summary>
	private int lastASevenDayTaskLevel;                     // 上次等级，如果相同则不用重建子活动

	/// <summary>
	/// Creates every dictionary and both base-info objects up front, so they are non-null before
	/// any reply arrives. hotDot and aHotDot stay null until the first seven-day or carnival list
	/// is handled.
	/// </summary>
	public TaskProxy() : base(NAME)
	{
		taskList = new Dictionary<uint, NGTTaskItem>(); 
		dailyTaskList = new Dictionary<uint, NGTTaskItem>();
		sevenTaskList = new Dictionary<uint, NGTTaskItem>();
		curSevenTaskList = new Dictionary<uint, NGTTaskItem>();
		sevenBaseInfo = new NGAckGetSevenTaskList();
		aSevenTaskList = new Dictionary<uint, NGTTaskItem>(); 
		curASevenTaskList = new Dictionary<uint, NGTTaskItem>();
		aSevenBaseInfo = new NGAckASevenTaskList();
		aSevenTaskReward = new Dictionary<int, List<IDCount>>();
		curASevenDayTaskDic = new Dictionary<int, List<ASevenDayTask>>();
	}
	
	/// <summary>
	/// The carnival score is the count of item 40000735 in the player's bag. It is 0 when the bag
	/// proxy or the item is missing. Score boxes compare their id against this value.
	/// </summary>
	public int curASevenTaskScore		//七日狂欢当前积分
	{
		get
		{
			PlayerBagProxy pbp = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
			if (pbp != null)
			{
				if (pbp.packItems.ContainsKey(40000735))
				{
					return (int)pbp.packItems[40000735].serverInfo.count;
				}
			}			
			return 0;
		}
	}

	/// <summary>
	/// Message ids this proxy subscribes to, returned by ListMSGInterests. Every id here has a case
	/// in HandleMSG; the NG_ACK_GETLASTINTRO case does nothing. A new message needs an entry both
	/// here and in that switch.
	/// </summary>
	private List<int> mListMSGInterests = new List<int>{	
		NetMsgDef.NG_ACK_GETTASK,
		NetMsgDef.NG_ACK_TASKAWARD,//任务奖励
		NetMsgDef.NG_ACK_NTYTASKLIST,
		NetMsgDef.NG_ACK_C2SINTRO,
		NetMsgDef.NG_ACK_GETLASTINTRO,
		NetMsgDef.GST_REQ_TASKCOMPLETE,
		NetMsgDef.NG_ACK_D_GETTASK,
		NetMsgDef.NG_ACK_GETSEVENTASKLIST,
		NetMsgDef.NG_ACK_BUYSHOPBYDAY,
		//狂欢七日
		NetMsgDef.NG_ACK_GETASEVENTASKLIST,
		NetMsgDef.NG_ACK_ASEVENTASKREWARD,
		NetMsgDef.NG_ACK_ASEVENTASKQIANJIN,
		NetMsgDef.NG_ACK_QIANJIN_YUANBAO,
	};
	
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}
	#region
    /// <summary>
    /// 判断活动是否开启
    /// </summary>
 	public bool IsDailyTaskOpen()
    {
        // Open when the player's level is at least the integer stored in Value of role-base row
        // 126. Returns false when either the row or the player proxy is missing. int.Parse throws
        // if Value is not an integer.
        RoleBase ruleConf = DBStore.instance.getRoleBase(126);
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (ruleConf != null && player != null)
        {
            if (player.level >= int.Parse(ruleConf.Value))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// 判断活动是否开启
    /// </summary>
    public bool IsSevenTaskOpen()
    {
        // Same rule as IsDailyTaskOpen, but the level threshold comes from role-base row 190.
        RoleBase ruleConf = DBStore.instance.getRoleBase(190);
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (ruleConf != null && player != null)
        {
            if (player.level >= int.Parse(ruleConf.Value))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// 七日活动结束时间
    /// </summary>
    public uint mSevenLessTimeOver()
    {
        // Remaining time, in serverTime's units, until the seven-day activity ends. Example:
        // sevenOverTime 1000 and serverTime 940 give 60. Once serverTime passes the end, the
        // method returns 0 rather than letting the unsigned subtraction wrap around.
        uint leftTime = 0;
        if (sevenBaseInfo != null)
        {
            if (sevenOverTime >= Game.GetTimeManager().serverTime)
            {
                leftTime = sevenOverTime - (uint)Game.GetTimeManager().serverTime;
            }
            else
            {
                if (PublicFunction.ShowLogSign)
                UnityEngine.Debug.LogWarning("活动未开启");
            }
        }
        else
        {
            if (PublicFunction.ShowLogSign)

            UnityEngine.Debug.LogWarning("活动数据未反馈");
        }
        return leftTime;
    }
    /// <summary>
    /// 七日狂欢结束时间
    /// </summary>
    public uint aSevenLessTimeOver()
    {
        // The same countdown for the carnival. SendReqASevenDayTasks treats a result of 0 as the
        // signal to request fresh data.
        uint leftTime = 0;
        if (aSevenBaseInfo != null)
        {
            if (aSevenOverTime >= Game.GetTimeManager().serverTime)
            {
                leftTime = aSevenOverTime - (uint)Game.GetTimeManager().serverTime;
            }
            else
            {
                if (PublicFunction.ShowLogSign)
                UnityEngine.Debug.LogWarning("活动未开启");
            }
        }
        else
        {
            if (PublicFunction.ShowLogSign)

            UnityEngine.Debug.LogWarning("活动数据未反馈");
        }
        return leftTime;
    }

    /// <summary>
    /// 检测七日活动的小红点
    /// </summary>
    public int GetHotDot(bool isMain,int titleID,bool bol = false,int nochoose = 0)
    {
        // Returns 1 when the seven-day red dot should show, otherwise 0. It first indexes the
        // purchase records by taskID, which holds the purchased day number. If two records share a
        // day, the later one wins.
        Dictionary<uint, NGTBuyDay> sdic = new Dictionary<uint, NGTBuyDay>();
        sevenBaseInfo.haveBuyDay.ForEach(x => { sdic[x.taskID] = x; });


		// Main-screen mode ignores titleID and scans every tab of hotDot. It looks tabs up by keys
		// 1..Count, which is how HandleSevenTaskList builds the map.
		if (isMain)
        {
            if (hotDot != null)
            {
                for (int i = 1; i <= hotDot.Count; i++)
                {
                    foreach(bool bol2 in hotDot[i].Values)
                    {
                        if (bol2 && sevenBaseInfo.today >= DBStore.instance.SevenDayTaskDic()[i].Day || sevenBaseInfo.today > sdic.Count)
                        {
                            return 1;
                        }
                    }
                }
            }
        }
        else
        {
            // Tab mode checks only the titleID tab. nochoose serves both as the day number
            // compared with today and as the purchase-record key. The tab lights once that day is
            // reached and either a flagged task exists or bol is set and the day has no purchase
            // record. If the tab has no tasks, the loop body never runs and 0 is returned even
            // when bol is set.
            if (hotDot != null && hotDot.ContainsKey(titleID))
            {
                foreach (bool bol2 in hotDot[titleID].Values)
                {
                    if (sevenBaseInfo.today >= nochoose)
                    {
                        if (bol2 || (bol && !sdic.ContainsKey((uint)nochoose)))
                        {
                            return 1;
                        }
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// 检测七日狂欢的小红点
    /// </summary>
    public int GetAHotDot()
    {
        // First returns 1 if any carnival tab whose table day has been reached has a flagged task.
        // Failing that, it returns 1 if any score box is in state 1. Otherwise it returns 0.
        if (aHotDot != null)
        foreach (KeyValuePair<int, Dictionary<int, bool>> item in aHotDot)
        {
            ASevenDayTask sevenDayTask = DBStore.instance.getASevenDayTask(item.Key);
            if (sevenDayTask != null && sevenDayTask.Day <= aSevenBaseInfo.today)
            {
                foreach (KeyValuePair<int, bool> kv in item.Value)
                {
                    if (kv.Value)
                        return 1;
                }
            }
            
        }
        if (aSevenBaseInfo != null)
        {
            // A box's count field doubles as its state. 0 means the score is not reached, 1 means
            // reached but not yet claimed, and 2 means claimed or a claim was sent. Only state 1
            // lights the dot.
            for (int i = 0; i < aSevenBaseInfo.taskBoxs.Count; i++)
            {
                if (aSevenBaseInfo.taskBoxs[i].count == 1)
                    return 1;
            }
        }
        return 0;
    }
    /// <summary>
    /// title is 1-based within curASevenDayTaskDic[day]. Example: day 2, title 3 needs at least
    /// three rows for day 2 and checks the third. Returns 1 only when today has reached day and
    /// that row's aHotDot entry holds a true flag.
    /// </summary>
    public int GetAHotDot(int day, int title)
    {
        if (curASevenDayTaskDic.ContainsKey(day) && curASevenDayTaskDic[day].Count >= title)
        {
            ASevenDayTask aSevenDayTask = DBStore.instance.getASevenDayTask(curASevenDayTaskDic[day][title - 1].ID);            
            if (aHotDot != null && aHotDot.ContainsKey(aSevenDayTask.ID))
            {
                foreach (bool bol in aHotDot[aSevenDayTask.ID].Values)
                {
                    if (aSevenBaseInfo.today >= day)
                    {
                        if (bol)
                            return 1;
                    }
                    
                }                
            }
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// Applies a pushed partial list. Each item is inserted or overwritten in the dictionary
    /// matching its subType (0 main, 1 daily, 2 seven-day, 3 carnival); other subTypes are ignored.
    /// curTaskID is then removed from that same dictionary. Because removal follows the insert, an
    /// item whose id equals curTaskID ends up removed.
    /// </summary>
    private void HandleNotifyTaskList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGNtyTaskList task = new NGNtyTaskList();
			CommonFunc.ReadMSGByStream<NGNtyTaskList>(task, data.buf);
			
			for(int i = 0; i < task.taskList.Count; i++)
			{
				if(task.taskList[i].subType == 0)
				{
                    UnityEngine.Debug.LogWarning("任务主推 "+task.taskList[i].taskID);
					taskList[task.taskList[i].taskID] = task.taskList[i];
					if(taskList.ContainsKey(task.curTaskID))
					{
						taskList.Remove(task.curTaskID);
					}
				}
				else if(task.taskList[i].subType == 1)
				{
					dailyTaskList[task.taskList[i].taskID] = task.taskList[i];
					if(dailyTaskList.ContainsKey(task.curTaskID))
					{
						dailyTaskList.Remove(task.curTaskID);
					}
                }
                else if (task.taskList[i].subType == 2)
                {
                    sevenTaskList[task.taskList[i].taskID] = task.taskList[i];
                    if (sevenTaskList.ContainsKey(task.curTaskID))
                    {
                        sevenTaskList.Remove(task.curTaskID);
                    }
				}
				else if(task.taskList[i].subType == 3)
				{
					aSevenTaskList[task.taskList[i].taskID] = task.taskList[i];
					if(aSevenTaskList.ContainsKey(task.curTaskID))
					{
						aSevenTaskList.Remove(task.curTaskID);
					}
				}
			}
			
            // Views are notified before CheckMainTask prunes tasks closed on today's weekday and
            // raises the navigation dots.
            SendNotification(NetMsgDef.NG_ACK_NTYTASKLIST);
			CheckMainTask();
		}
	}

    /// <summary>
    /// Handles both the main-list reply and the daily-list reply; isDaily marks the daily one. The
    /// daily list is rebuilt from scratch, while main entries are only inserted or overwritten, so
    /// main tasks missing from the reply remain. Only the daily reply sends NG_ACK_D_GETTASK and
    /// sets isRecvDaliyData.
    /// </summary>
    private void HandleTaskList(NetEventData data, bool isDaily)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckTaskList task = new NGAckTaskList();
            CommonFunc.ReadMSGByStream<NGAckTaskList>(task, data.buf);

            dailyTaskList.Clear();
            for (int i = 0; i < task.taskList.Count; i++)
            {
                if (task.taskList[i].subType == 0)
                {
                    taskList[task.taskList[i].taskID] = task.taskList[i];
                }
                else if (task.taskList[i].subType == 1)
                {
					dailyTaskList[task.taskList[i].taskID] = task.taskList[i];
                }
            }
			// Has to come after the Clear above; otherwise the card entries it adds would be wiped
			// along with the rest of the daily list.
			checkMonthCard(task);
			// Runs before CheckMainTask so that checkOpenTime compares task open days against the
			// current weekday.
			checkToday();
			
            if (isDaily) 
            {
                SendNotification(NetMsgDef.NG_ACK_D_GETTASK);
                isRecvDaliyData = true;
            }

			CheckMainTask();
        }
    }
    /// <summary>
    /// 七日狂欢
    /// </summary>
    private void HandleASevenTaskList(NetEventData data)
    {
        // Replaces the carnival base info and task list with a full reply. While time remains, it
        // rebuilds the per-day tab rows and the red-dot map when needed, stores tasks of subType 2
        // or 3, and flags finished tasks on reached days. The score-reward table and placeholder
        // boxes are rebuilt whether or not time remains; the method then selects tab 1 of the
        // current day and sends two notifications.
        if (data.head.uMsgErrno == 0)
        {
            Game.GetNetManager().Buff2HexText(data.buf);
            NGAckASevenTaskList task = new NGAckASevenTaskList();
            CommonFunc.ReadMSGByStream<NGAckASevenTaskList>(task, data.buf);
			aSevenBaseInfo = task;
            aSevenTaskList.Clear();
            isRecvASevenData = true;
			// Turns the relative left_time into an absolute end time, so aSevenLessTimeOver can
			// count down without waiting for another reply.
			aSevenOverTime = (uint)(task.left_time + Game.GetTimeManager().serverTime);
            if (task.left_time > 0)
            {
                // The selection resets to day 1 only when time remains. When no time is left, the
                // tab selected at the end of the method uses the previous aCurDay.
                aCurDay = 1;

                // A level change invalidates the cached tab rows. Clearing them sets
                // curASevenDayTaskDic.Count to 0, which forces the rebuild below.
                if (lastASevenDayTaskLevel != task.level)
                {
                    curASevenDayTaskDic.Clear();
                    lastASevenDayTaskLevel = (int)task.level;
                }
                // Rebuilds when there is no red-dot map yet or the tab rows were cleared.
                // Otherwise the existing map and its flags are kept, and the loop below only sets
                // more flags.
                if (aHotDot == null || aHotDot.Count == 0 || curASevenDayTaskDic.Count == 0)
                {
                    aHotDot = new Dictionary<int, Dictionary<int, bool>>();
                    // Only rows whose Level equals the reply's level become tabs. Each row's task
                    // ids start unflagged in aHotDot under the row ID, and the row is appended to
                    // its day's list.
                    foreach (KeyValuePair<int, ASevenDayTask> item in DBStore.instance.ASevenDayTaskDic())
                    {
                        if (item.Value.Level == task.level)
                        {
                            Dictionary<int, bool> dt = new Dictionary<int, bool>();
                            if (item.Value != null)
                            {
                                foreach (int i in item.Value.Task)
                                {
                                    dt[i] = false;
                                }
                            }
                            aHotDot[item.Key] = dt;
                            if (!curASevenDayTaskDic.ContainsKey(item.Value.Day))
                            {
                                curASevenDayTaskDic.Add(item.Value.Day, new List<ASevenDayTask>());
                            }
                            curASevenDayTaskDic[item.Value.Day].Add(item.Value);
                        }
                    }
                }

                for (int i = 0; i < task.TaskList.Count; i++)
                {
					// Tasks with subType 2 and subType 3 both go into the carnival list.
					if(task.TaskList[i].subType == 3 || task.TaskList[i].subType == 2)
					{
                   		NGTTaskItem taskItem = task.TaskList[i];
                   		aSevenTaskList[taskItem.taskID] = taskItem;
                   		// 刚刚获得任务为完成状态 显示红点
                    	if (aHotDot != null && taskItem.status == 1)
                    	{
                        	// Flags the task only in the first tab that lists it and whose day has
                        	// been reached; the break stops the search there.
                        	foreach (KeyValuePair<int, Dictionary<int, bool>> item in aHotDot)
                        	{
								if (item.Value.ContainsKey((int)taskItem.taskID))
								{
	                                ASevenDayTask sevenDayTask = DBStore.instance.getASevenDayTask(item.Key);
	                                if (sevenDayTask != null && sevenDayTask.Day <= aSevenBaseInfo.today)
	                                {
	                                    item.Value[(int)taskItem.taskID] = true;
	                                    break;
	                                }
								}
                        	}
                    	}
					}
                }
            }
            // Rebuilds the score rewards from rows at the reply's level. While the reply has fewer
            // boxes than distinct scores, a new score appends a box with id equal to that score
            // and state 0. Example: 2 server boxes and scores met in the order 10, 20, 30 add one
            // box, for 30.
            aSevenTaskReward.Clear();
            foreach (KeyValuePair<int, ASevenDayScoreAward> item in DBStore.instance.ASevenDayScoreAwardDic())
            {
                if (item.Value.Level == task.level)
                {
                    if (!aSevenTaskReward.ContainsKey(item.Value.Score))
                    {
                        aSevenTaskReward.Add(item.Value.Score, item.Value.Award);
                        if (totalASevenTaskScore < item.Value.Score)
                            totalASevenTaskScore = item.Value.Score;
                        if (task.taskBoxs.Count < aSevenTaskReward.Count)
                        {
                            IdCount idCount = new IdCount();
                            idCount.id = (uint)item.Value.Score;
                            idCount.count = 0;
                            task.taskBoxs.Add(idCount);
                        }
                    }
                }
            }
            // 初始化活动中显示的子活动
            ChangeATaskDayOrTitle(aCurDay, 1);
            // 处理主界面精彩活动红点
            SendNotification(2097223);
            SendNotification(NetMsgDef.NG_ACK_GETASEVENTASKLIST);
        }
    }
    /// <summary>
    /// Reply to a box claim. The reply's count field carries the box id, which is its score
    /// threshold. Every box with that id is set to 2, matching the local change
    /// SendReqASevenTaskReward already made.
    /// </summary>
    private void HandleASevenTaskBox(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckASevenTaskReward msg = new NGAckASevenTaskReward();
            CommonFunc.ReadMSGByStream<NGAckASevenTaskReward>(msg, data.buf);
            

            for (int i = 0; i < aSevenBaseInfo.taskBoxs.Count; i++)
            {
				if (aSevenBaseInfo.taskBoxs[i].id == msg.count)
				{
					aSevenBaseInfo.taskBoxs[i].count = 2;
                }
            }
			SendNotification(NetMsgDef.NG_ACK_ASEVENTASKREWARD, msg.count);
        }
    }
    /// <summary>
    /// On success, every box whose threshold is within the current bag score and still in state 0
    /// becomes claimable (1), and qianJinState becomes 2. Example: with score 25, boxes 10 and 20
    /// open and box 30 does not.
    /// </summary>
    private void HandleASevenTaskQianJin(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            for (int i = 0; i < aSevenBaseInfo.taskBoxs.Count; i++)
            {
                if(aSevenBaseInfo.taskBoxs[i].id <= curASevenTaskScore && aSevenBaseInfo.taskBoxs[i].count == 0)
                {
                    aSevenBaseInfo.taskBoxs[i].count = 1;
                }
            }
            aSevenBaseInfo.qianJinState = 2;
            SendNotification(NetMsgDef.NG_ACK_ASEVENTASKQIANJIN);
        }
    }

    /// <summary>
    /// Stores the pushed current amount. qianJinState moves from 0 to 1 once curYuanBao reaches
    /// totalYuanBao; for example, total 500 and current 500 with state 0 gives state 1. States 1
    /// and 2 are left as they are.
    /// </summary>
    private void HandleQianJinYuanBao(NetEventData data)
    {
        if(data.head.uMsgErrno == 0)
        {
            NGNfyQianJinYuanBao msg = new NGNfyQianJinYuanBao();
            CommonFunc.ReadMSGByStream<NGNfyQianJinYuanBao>(msg, data.buf);

            aSevenBaseInfo.curYuanBao = msg.curYuanBao;
            if(aSevenBaseInfo.curYuanBao >= aSevenBaseInfo.totalYuanBao && aSevenBaseInfo.qianJinState == 0)
            {
                aSevenBaseInfo.qianJinState = 1;
            }
            SendNotification(NetMsgDef.NG_ACK_QIANJIN_YUANBAO);
        }
    }
	/// <summary>
	/// 七日活动
	/// </summary>
    private void HandleSevenTaskList(NetEventData data)
    {
        // Replaces the seven-day base info and clears its task list. Only when left_time is
        // positive does the method select day 1, build hotDot if needed, store subType 2 tasks and
        // notify. With no time left, the list stays empty and no notification is sent.
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetSevenTaskList msg = new NGAckGetSevenTaskList();
            CommonFunc.ReadMSGByStream<NGAckGetSevenTaskList>(msg, data.buf);
			// The end time is computed before the left_time check. With left_time 0 it equals the
			// current serverTime, so mSevenLessTimeOver returns 0.
			sevenOverTime = (uint)(msg.left_time + Game.GetTimeManager().serverTime);
			sevenBaseInfo = msg;
			sevenTaskList.Clear();
			if (msg.left_time > 0){
								curDay = 1;
				// hotDot is built only when absent or empty. Later replies keep it and only set
				// flags, so flags cleared by rewards or set by completion pushes carry over.
				if (hotDot == null || hotDot.Count == 0)
				{
					hotDot = new Dictionary<int, Dictionary<int, bool>>();
					// Reads table keys 1..Count. Key i becomes tab i, with its task ids unflagged;
					// a missing row gives an empty tab.
					for (int i = 1; i <= DBStore.instance.SevenDayTaskDic().Count; i++)
					{
						Dictionary<int, bool> dt = new Dictionary<int, bool>();
						SevenDayTask oTt = DBStore.instance.getSevenDayTask(i);
						if (oTt != null)
						{
							foreach (int id in oTt.Task)
							{
								dt[id] = false; 
							}
						}
						hotDot[i] = dt;
					}
				}
				
				for(int i = 0; i < msg.TaskList.Count; i++)
				{
					if(msg.TaskList[i].subType == 2)
					{
						sevenTaskList[msg.TaskList[i].taskID] = msg.TaskList[i];
						if (hotDot != null && msg.TaskList[i].status == 1)
	                    {
	                        // For a finished task, every tab holding its id is flagged when some
	                        // table row listing that id has a day that today has reached.
	                        for (int j = 1; j <= hotDot.Count; j++)
	                        {
	                            if (hotDot[j].ContainsKey((int)msg.TaskList[i].taskID))
	                            {
	                                for (int s = 1; s <= DBStore.instance.SevenDayTaskDic().Count; s++)
	                                {
	                                    SevenDayTask oTt = DBStore.instance.getSevenDayTask(s);
	                                    if (oTt != null)
	                                    {
	                                        foreach (int id in oTt.Task)
	                                        {
	                                            if (id == (long)msg.TaskList[i].taskID && sevenBaseInfo.today >= oTt.Day)
	                                            {
	                                                hotDot[j][(int)msg.TaskList[i].taskID] = true;
	                                                break;  
	                                            }
	                                        }
	                                    }
	                                }
	                            }
	                        }
	                    }
					}
				}
				
				ChangeTaskDayOrTitle(curDay, 1);
            	SendNotification(NetMsgDef.NG_ACK_GETSEVENTASKLIST);
			}

        }
    }

	/// <summary>
	/// Seven-day tabs sit three per day in the table, so the row id is (day - 1) * 3 + title; day
	/// 2, title 3 reads row 6. The current list is cleared and refilled only with that row's task
	/// ids the server has sent, so an unknown row leaves it empty.
	/// </summary>
	public void ChangeTaskDayOrTitle(int day, int title)
	{
		curDay = day;
		curSevenTaskList.Clear();
        SevenDayTask task = DBStore.instance.getSevenDayTask((curDay - 1) * 3 + title);
        if (task != null && task.Task.Count > 0)
        {
            foreach (int taskID in task.Task)
            {
                if(sevenTaskList.ContainsKey((uint)taskID))
				{
					curSevenTaskList[(uint)taskID] = sevenTaskList[(uint)taskID];
				}
            }
        }
    }
    /// <summary>
    /// 七日狂欢
    /// </summary>
    public void ChangeATaskDayOrTitle(int day, int title)
    {
        // Carnival tabs come from curASevenDayTaskDic rather than a fixed formula, and title is
        // 1-based within the day's rows. If the day or the title does not exist, the current list
        // stays empty after the Clear.
        aCurDay = day;
        curASevenTaskList.Clear();
        if (curASevenDayTaskDic.ContainsKey(day) && curASevenDayTaskDic[day].Count >= title)
        {
            ASevenDayTask task = DBStore.instance.getASevenDayTask(curASevenDayTaskDic[day][title - 1].ID);
            if (task != null && task.Task.Count > 0)
            {
				foreach (int taskID in task.Task)
				{
					if(aSevenTaskList.ContainsKey((uint)taskID))
					{
						curASevenTaskList[(uint)taskID] = aSevenTaskList[(uint)taskID];
					}
				}
            }
        }
    }


    /// <summary>
    /// Handles a purchase reply only when its day matches the day last requested through
    /// SendReqBuySevenDayShop. It updates sevenBaseInfo.haveBuyDay, which GetHotDot reads, before
    /// notifying views.
    /// </summary>
    private void HandleBuySevenDayShop(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
			NGReqAckBuyShopDay msg = new NGReqAckBuyShopDay();
            CommonFunc.ReadMSGByStream<NGReqAckBuyShopDay>(msg, data.buf);

            if (msg.day == buyShopDay)
            {
                bool isSet = false;
                foreach (NGTBuyDay bd in sevenBaseInfo.haveBuyDay)
                {
                    if(bd.taskID == buyShopDay)
                    {
                        bd.count++;
                        if(bd.count >= 2){
                        	isSet = true;
                        }
                        break;
                    }      
                }
                if(!isSet){
                    NGTBuyDay info = new NGTBuyDay();
                    info.taskID = buyShopDay;
                    info.count = 1;
                    sevenBaseInfo.haveBuyDay.Add(info);
                }
                SendNotification(NetMsgDef.NG_ACK_BUYSHOPBYDAY);
            }
        }
    }
    /// <summary>
    /// 检查任务开放时间并刷新任务红点
    /// </summary>
    public void CheckMainTask()
    {
        // Both lists are copied before pruning because checkOpenTime removes entries, and removing
        // from a Dictionary while enumerating it throws. After pruning, the first Finsh main task
        // found raises CheckNavUpdate and the first Finsh daily task raises CheckNotNavUpdate,
        // each at most once per call.
        Dictionary<uint, NGTTaskItem> dailyTaskL = new Dictionary<uint, NGTTaskItem>();
        Dictionary<uint, NGTTaskItem> mainTaskL = new Dictionary<uint, NGTTaskItem>();
        foreach (var item in this.taskList)
        {
            mainTaskL.Add(item.Key, item.Value);
        }
        foreach (var item in this.dailyTaskList)
        {
            dailyTaskL.Add(item.Key, item.Value);
        }
        foreach (var item in mainTaskL)
        {
            checkOpenTime(item.Value,false);
        }

        foreach (var item in dailyTaskL)
        {
            this.checkOpenTime(item.Value,true);

        }
        foreach (var item in this.taskList.Values)
        {
            if (item.status == (byte)TaskSatus.Finsh)
            {
                Facade.SendNotification(MsgCommandList.CheckNavUpdate);
                break;
            }
        }
        foreach (var item in this.dailyTaskList.Values)
        {
            if (item.status == (byte)TaskSatus.Finsh)
            {
                Facade.SendNotification(MsgCommandList.CheckNotNavUpdate);
                break;
            }
        }
    }

    /// <summary>
    /// 查询今天是周几
    /// </summary>
    private void checkToday()
    {
        // Maps the server date's weekday to 1..7 with Monday as 1 and Sunday as 7, unlike
        // DayOfWeek, where Sunday is 0.
        int today = 1;
        string week = Game.GetTimeManager().serverDataTime().DayOfWeek.ToString();
        switch (week)
        {
            case "Monday":
                today = 1;
                break;
            case "Tuesday":
                today = 2;
                break;
            case "Wednesday":
                today = 3;
                break;
            case "Thursday":
                today = 4;
                break;
            case "Friday":
                today = 5;
                break;
            case "Saturday":
                today = 6;
                break;
            case "Sunday":
                today = 7;
                break;
        }
        this.m_today = today;
    }
    /// <summary>
    /// 删除没到开始时间的日常活动
    /// </summary>
    /// <param name="task">NGTTaskItem</param>
    private void checkOpenTime(NGTTaskItem task,bool isDaily)
    {
        // Finds the task's type through its table row. A task with no row, no type, or an empty
        // OpenTime list is kept. Otherwise it is removed from the list chosen by isDaily unless
        // OpenTime contains m_today; for example, OpenTime {1, 3, 5} on a Tuesday (2) removes it.
        int typeID = -1;
        Task taskInfo = DBStore.instance.getTask((int)task.taskID);
        if (taskInfo != null)
        {
            typeID = taskInfo.TypeID;
        }
        if (typeID != -1)
	    {
            SanGuo.DB.TaskType type = DBStore.instance.getTaskType(typeID);
            if (type != null)
            {
                if (type.OpenTime.Count > 0)
                {
                    if (!type.OpenTime.Contains(this.m_today))
                    {
                        if(isDaily)
                        {
                            this.dailyTaskList.Remove(task.taskID);
                        }
                        else
                        {
                            this.taskList.Remove(task.taskID);
                        }
                        
                    }
                }
            }
	    }
    }
	
	/// <summary>
	/// 加入月卡等日常任务
	/// </summary>
	/// <param name="msg">NGAckTaskList</param>
	private void checkMonthCard(NGAckTaskList msg)
	{
		// Turns each card entry into a daily task item. leftDay is cast to ushort and stored as
		// count. gotToday 0 maps to Finsh and 1 maps to Open; any other value leaves status as the
		// new item had it. These entries overwrite daily tasks with the same id.
		if(msg.taskCardList != null)
		{
			foreach (NGTVIPCardInfo item in msg.taskCardList)
			{
				NGTTaskItem task = new NGTTaskItem();
				task.taskID = item.taskID;
				task.count = (ushort)(item.leftDay);
				task.subType = (byte)TaskType.DailyTask;
				switch(item.gotToday)
				{
					case 0:
						task.status = (byte)TaskSatus.Finsh;
					break;
					case 1:
						task.status = (byte)TaskSatus.Open;
					break;
				}
				//终身卡任务
				if(task.taskID == 402001 || task.taskID == 401001)
				{
					task.status = (byte)TaskSatus.Open;
				}
				dailyTaskList[task.taskID] = task;
			}
		}
	}

    /// <summary>
    /// Removes the rewarded task from the list its type names and clears its red-dot flag in the
    /// first tab that holds it. For carnival tasks it also opens score boxes now within the bag
    /// score. Card ids 401001 and 402001 are dropped from the daily list, while 401002 and 402002
    /// are reset to Open and kept. CheckMainTask runs whether or not the reply carries an error.
    /// </summary>
    private void HandleTaskReward(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckTaskReward task = new NGAckTaskReward();
            CommonFunc.ReadMSGByStream<NGAckTaskReward>(task, data.buf);

            if (task.type == (int)TaskType.Task)
            {
                taskList.Remove(task.taskID);
            }
            else if (task.type == (int)TaskType.DailyTask)
            {
                dailyTaskList.Remove(task.taskID);
            }
            else if (task.type == (int)TaskType.SevenOpenTask)
            {
				sevenTaskList.Remove(task.taskID);
				if(curSevenTaskList.ContainsKey(task.taskID))
				{
					curSevenTaskList.Remove(task.taskID);
				}
				if (hotDot != null)
	            {
	                for (int i = 1; i <= hotDot.Count; i++)
	                {
	                    if (hotDot[i].ContainsKey((int)task.taskID))
	                    {
	                        hotDot[i][(int)task.taskID] = false;
	                        break;
	                    }
	                }
	            }
            }
            else if (task.type == (int)TaskType.ASevenDayTask)
            {
                if (aSevenTaskList.ContainsKey(task.taskID))
                {
                    aSevenTaskList.Remove(task.taskID);
                }
                if (curASevenTaskList.ContainsKey(task.taskID))
                {
                    curASevenTaskList.Remove(task.taskID);
                }
                if (aHotDot != null)
                {
                    foreach (KeyValuePair<int, Dictionary<int, bool>> item in aHotDot)
                    {
                        if (item.Value.ContainsKey((int)task.taskID))
                        {
                            item.Value[(int)task.taskID] = false;
                            break;
                        }
                    }
                }
                // 积分奖励改变状态
                for (int i = 0; i < aSevenBaseInfo.taskBoxs.Count; i++)
                {
                    // Only boxes in state 0 whose threshold is within the current bag score move
                    // to 1; boxes already in state 1 or 2 keep their state.
                    if (aSevenBaseInfo.taskBoxs[i].id <= curASevenTaskScore && aSevenBaseInfo.taskBoxs[i].count == 0)
                    {
                        aSevenBaseInfo.taskBoxs[i].count = 1;
                    }
                }
                SendNotification(2097223);
            }
            // 终身卡完成任务删除，领取更改状态
            if(task.taskID == 401001 || task.taskID == 402001)
            {
                if(dailyTaskList.ContainsKey(task.taskID))
                {
                    dailyTaskList.Remove(task.taskID);
                }
            }
            else if (task.taskID == 401002 || task.taskID == 402002)
            {
                if (dailyTaskList.ContainsKey(task.taskID))
                {                    
                    dailyTaskList[task.taskID].status = (byte)0;
                }
            }
            
            SendNotification(NetMsgDef.NG_ACK_TASKAWARD, task);          
        }
		//刷新主任务状态
		CheckMainTask();
    }

    /// <summary>
    /// After a successful guide reply, the only action is CheckMainTask.
    /// </summary>
    private void HandleC2SIntroduce(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckC2SIntroduce task = new NGAckC2SIntroduce();
            CommonFunc.ReadMSGByStream<NGAckC2SIntroduce>(task, data.buf);
			CheckMainTask();
        }
    }
    /// <summary>
    /// 服务器通知完成任务
    /// </summary>
    public void HandleGSTAckTaskComplete(NetEventData data)
    {
        // Marks each finished id as Finsh in every list holding it and flags its red dot. An id
        // missing from the main list triggers SendReqTaskList, which sends only while the main
        // list is empty. The method then copies progress counts into each list holding a changed
        // id, notifies, and runs CheckMainTask.
        if (data.head.uMsgErrno == 0)
        {
            GSTNtyTaskComplete task = new GSTNtyTaskComplete();
            CommonFunc.ReadMSGByStream<GSTNtyTaskComplete>(task, data.buf);
            for (int i = 0; i < task.finishedList.Count; i++)
            {
                if (taskList.ContainsKey(task.finishedList[i]))
                {
                    taskList[task.finishedList[i]].status = (byte)TaskSatus.Finsh;
                }
                else
                {
                    SendReqTaskList();
                }
                if (dailyTaskList.ContainsKey(task.finishedList[i]))
                {
                    dailyTaskList[task.finishedList[i]].status = (byte)TaskSatus.Finsh;
                }
				if (sevenTaskList.ContainsKey(task.finishedList[i]))
				{
                    sevenTaskList[task.finishedList[i]].status = (byte)TaskSatus.Finsh;
                    if (hotDot != null)
	                {
	                    for (int j = 1; j <= hotDot.Count; j++)
	                    {
	                        if (hotDot[j].ContainsKey((int)task.finishedList[i]))
	                        {
	                            hotDot[j][(int)task.finishedList[i]] = true;
	                            break;
	                        }
	                    }
						// Sent once for each finished seven-day task, but only while hotDot
						// exists.
						Facade.SendNotification(2097184);
	                }
                }
                if (aSevenTaskList.ContainsKey(task.finishedList[i]))
                {
                    aSevenTaskList[task.finishedList[i]].status = (byte)TaskSatus.Finsh;
                    if (aHotDot != null)
                    {
                        foreach (KeyValuePair<int, Dictionary<int, bool>> item in aHotDot)
                        {
                            if (item.Value.ContainsKey((int)task.finishedList[i]))
                            {
                                item.Value[(int)task.finishedList[i]] = true;
                                break;
                            }
                        }
                    }
                    Facade.SendNotification(2097223);
                }
            }
			
			//计数更改
			for(int i = 0; i < task.changeList.Count; i++)
			{
				// A task id can sit in more than one dictionary, so every dictionary holding it
				// gets the new count.
				if (taskList.ContainsKey(task.changeList[i].taskID))
                {
					taskList[task.changeList[i].taskID].count = task.changeList[i].count;            
                }
                
                if (dailyTaskList.ContainsKey(task.changeList[i].taskID))
                {
					dailyTaskList[task.changeList[i].taskID].count = task.changeList[i].count;  
                }
                
                if (sevenTaskList.ContainsKey(task.changeList[i].taskID))
                {
					sevenTaskList[task.changeList[i].taskID].count = task.changeList[i].count;  
                }

                if (aSevenTaskList.ContainsKey(task.changeList[i].taskID))
                {
                    aSevenTaskList[task.changeList[i].taskID].count = task.changeList[i].count;
                }
			}

            SendNotification(NetMsgDef.GST_REQ_TASKCOMPLETE);
			CheckMainTask();
        }
    }

    // 获取消息的处理类
    public override void HandleMSG(INotification notification)
    {
        // GuideProxy is fetched by name on the first message and cached after that.
        if (this.guideProxy == null)
        {
            this.guideProxy = this.Facade.RetrieveProxy("GuideProxy") as GuideProxy;
        }

        // Bodies that are not NetEventData are ignored, as are ids without a case below.
        NetEventData data = notification.Body as NetEventData;
        if (data != null)
        {
            switch (notification.ID)
            {
                case NetMsgDef.NG_ACK_GETTASK:
                    {
                        this.HandleTaskList(data, false);
                    }
                    break;
                case NetMsgDef.NG_ACK_TASKAWARD:
                    {
                        this.HandleTaskReward(data);
                    }
                    break;
                case NetMsgDef.NG_ACK_NTYTASKLIST:
                    {
                        this.HandleNotifyTaskList(data);
                    }
                    break;
                //客户端触发任务引导
                case NetMsgDef.NG_ACK_C2SINTRO:
                    {
                        this.HandleC2SIntroduce(data);
                    }
                    break;
                case NetMsgDef.NG_ACK_GETLASTINTRO:
                    break;
                //服务器通知任务完成
                case NetMsgDef.GST_REQ_TASKCOMPLETE:
                    {
                        this.HandleGSTAckTaskComplete(data);
                    }
                    break;
                case NetMsgDef.NG_ACK_D_GETTASK:
                    {
                        this.HandleTaskList(data, true);
                    }
                    break;
				case NetMsgDef.NG_ACK_GETSEVENTASKLIST:
					{
						this.HandleSevenTaskList(data);
					}
					break;
                case NetMsgDef.NG_ACK_BUYSHOPBYDAY:
                    {
                        this.HandleBuySevenDayShop(data);
                    }
                    break;
                // 七日狂欢
                case NetMsgDef.NG_ACK_GETASEVENTASKLIST:
                    {
                        this.HandleASevenTaskList(data);
                    }
                    break;
                case NetMsgDef.NG_ACK_ASEVENTASKREWARD:
                    {
                        this.HandleASevenTaskBox(data);
                    }
                    break;
                case NetMsgDef.NG_ACK_ASEVENTASKQIANJIN:
                    {
                        this.HandleASevenTaskQianJin(data);
                    }
                    break;
                case NetMsgDef.NG_ACK_QIANJIN_YUANBAO:
                    {
                        this.HandleQianJinYuanBao(data);
                    }
                    break;
            }
        }
    }
	/// <summary>
    /// 发送请求主线任务列表
    /// </summary>
    public void SendReqTaskList()
	{
		// Requests the main list only while it is empty, so repeated calls from
		// HandleGSTAckTaskComplete stop sending once tasks are cached.
		if( taskList.Count <= 0 )
		{
        	Game.GetNetManager().SendProtocolToGS(null, NetMsgDef.NG_REQ_GETTASK, NetMsgDef.TYPE_REQ_GETTASK);
		}
    }
	/// <summary>
    /// 发送请求日常任务列表
    /// </summary>
	 public void SendReqDailyTaskList()
	 {		
        	// Sends every time; HandleTaskList rebuilds the daily list from the reply.
        	Game.GetNetManager().SendProtocolToGS(null, NetMsgDef.NG_REQ_D_GETTASK, NetMsgDef.TYPE_REQ_D_GETTASK);	   		
	 }
	/// <summary>
	/// Counts main tasks in Finsh state. CheckDailyTaskUpdata does the same for daily tasks, card
	/// entries included.
	/// </summary>
	public int CheckTaskUpdata()
	{
		int num = 0;
		foreach (var item in taskList.Values)
		{
			if (item.status == (byte)TaskSatus.Finsh)
			{
				num++;
			}
		}
		
		return num;
	}
	
	public int CheckDailyTaskUpdata()
	{
		int num = 0;
		foreach (var item in dailyTaskList.Values)
		{
			if (item.status == (byte)TaskSatus.Finsh)
			{
				num++;
			}
		}
		
		return num;
	}
    /// <summary>
    /// 查询未完成的日常任务数量
    /// </summary>
    public int CheckDailyTaskUpdate_unFinish()
    {
        // Skips the four card task ids and counts daily tasks whose status is Open.
        int num = 0;
        foreach (var item in dailyTaskList.Values)
        {
            if (item.taskID == 401001 || item.taskID == 401002 || 
                item.taskID == 402001 || item.taskID == 402002)
            {
                continue;
            }
            if (item.status == (byte)TaskSatus.Open && item.status != (byte)TaskSatus.Finsh)
            {
                num++;
            }
        }

        return num;
    }
	/// <summary>
    /// 发送请求任务领取
    /// </summary>
    public void SendReqTaskReward(uint taskID)
    {
    	// Only sends the request. The task stays in its list until HandleTaskReward processes the
    	// reply.
    	NGReqTaskReward task = new NGReqTaskReward();
		task.taskID = taskID;
		MemoryStream stream = CommonFunc.GetMSGStream(task);
		Game.GetNetManager().SendProtocolToGS(stream, NetMsgDef.NG_REQ_TASKAWARD, NetMsgDef.TYPE_REQ_TASKAWARD);
		stream = null;
		task = null;
    }
    /// <summary>
    /// 发送请求引导指令
    /// </summary>
    public void SendReqC2SIntroduce(uint taskID)
    {
    	NGReqC2SIntroduce task = new NGReqC2SIntroduce();
		task.taskID = taskID;
		MemoryStream stream = CommonFunc.GetMSGStream(task);
		Game.GetNetManager().SendProtocolToGS(stream, NetMsgDef.NG_REQ_C2SINTRO, NetMsgDef.TYPE_REQ_C2SINTRO);
		stream = null;
		task = null;
    }
    /// <summary>
    /// 发送请求引导任务未执行完的步骤
    /// </summary>
    public void SendReqLastIntroduce()
    {
        Game.GetNetManager().SendProtocolToGS(null, NetMsgDef.NG_REQ_GETLASTINTRO, NetMsgDef.TYPE_REQ_GETLASTINTRO);
    }
	/// <summary>
    ///请求7日活动数据
    /// </summary>
    public void SendReqSevenDayTasks()
	{
        Game.GetNetManager().SendProtocolToGS(null, NetMsgDef.NG_REQ_GETSEVENTASKLIST, NetMsgDef.TYPE_REQ_GETSEVENTASKLIST);
    }

    /// <summary>
    /// 请求七日狂欢数据
    /// </summary>
    public void SendReqASevenDayTasks()
    {
        // Requests carnival data only when the cached end time gives no remaining time. That is
        // also the case before any reply, because aSevenOverTime starts at 0.
        if (aSevenBaseInfo == null || aSevenLessTimeOver() <= 0)
        {
            Game.GetNetManager().SendProtocolToGS(null, NetMsgDef.NG_REQ_GETASEVENTASKLIST, NetMsgDef.TYPE_REQ_GETASEVENTASKLIST);
        }
    }
    /// <summary>
    /// 狂欢七日请求领取积分奖励
    /// </summary>
    public void SendReqASevenTaskReward(uint count)
    {
        // Marks the box as claimed (2) before the reply arrives, and only a box in state 1
        // changes. A repeated call still sends the request but changes nothing locally;
        // HandleASevenTaskBox sets 2 again when the reply arrives.
        for (int i = 0; i < aSevenBaseInfo.taskBoxs.Count; i++)
        {
            if (aSevenBaseInfo.taskBoxs[i].id == count && aSevenBaseInfo.taskBoxs[i].count == 1)
            {
                aSevenBaseInfo.taskBoxs[i].count = 2;
            }
        }
        NGReqASevenTaskReward req = new NGReqASevenTaskReward();
        req.count = count;

        MemoryStream stream = CommonFunc.GetMSGStream(req);

        Game.GetNetManager().SendProtocolToGS(stream, NetMsgDef.NG_REQ_ASEVENTASKREWARD, NetMsgDef.TYPE_REQ_ASEVENTASKREWARD);
		stream = null;
		req = null;
    }
    /// <summary>
    /// The reply, handled by HandleASevenTaskQianJin, opens reachable boxes and sets qianJinState
    /// to 2.
    /// </summary>
    public void SendReqASevenTaskQianJin()
    {
        Game.GetNetManager().SendProtocolToGS(null, NetMsgDef.NG_REQ_ASEVENTASKQIANJIN, NetMsgDef.TYPE_REQ_ASEVENTASKQIANJIN);
    }
	/// <summary>
    /// 发送请求第几天购买
    /// </summary>
    public void SendReqBuySevenDayShop(uint dayID)
	 {
		// dayID is stored in buyShopDay before sending, so HandleBuySevenDayShop can match the
		// reply to this request.
		NGReqAckBuyShopDay task = new NGReqAckBuyShopDay();
		task.day = dayID;
		buyShopDay = dayID;
		MemoryStream stream = CommonFunc.GetMSGStream(task);
		Game.GetNetManager().SendProtocolToGS(stream, NetMsgDef.NG_REQ_BUYSHOPBYDAY, NetMsgDef.TYPE_REQ_BUYSHOPBYDAY);
		stream = null;
		task = null;
	}
}
