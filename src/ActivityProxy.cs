/*
 * Tracks which resource and material activities are open for the current weekday.
 * SendReqActivityList asks the server for one activity type. HandleMSG passes the reply to
 * HandleGetActivityList, which rebuilds activityCurrentBaseDic and the matching category list from
 * the weekday's configured activity IDs; it then refreshes the main-screen prompt and re-sends the
 * ack as a notification. Star-list replies are attached to the current entry with the same
 * activity ID. nActType keeps the last type received, so BattleOver can request that type again.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using System;
using System.IO;

public class ActivityProxy : NetProxy 
{
	/// <summary>
	/// 活动proxy.
	/// </summary>
	#region datainfo
	public static string NAME = "ActivityProxy";
	public ActivityProxy() : base(NAME)
	{
		activityResourceBaseDic = new List<ActivityBaseInfo>();
		activityMaterialBaseDic = new List<ActivityBaseInfo>();
		activityCurrentBaseDic = new List<ActivityBaseInfo>();
		mListMSGInitersts = new List<int> { (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ACTIVITY_LIST, (int)ServiceProtocl.MSGCodeEnd.ID_ACK_GET_ACTIVE_FIGHT_START_LIST };
	}
	//资源活动
	private List<ActivityBaseInfo> activityResourceBaseDic = null;
	//材料活动
	private List<ActivityBaseInfo> activityMaterialBaseDic = null;
	//星期
	private Week mWeek;
	public ActType nActType;
	public enum Week
	{
		Zero = 7,//周日的在服务端返回的是0，防止与周一冲突
		Mon = 1,
		Tue = 2,
		Wed = 3,
		Thurs = 4,
		Fri = 5,
		Sat = 6,
		Sun = 0
	}
	public enum ActType 
	{ 
		_INIT = 0, 
		_ACTIVITY = 1, 
		_MATERIAL = 2, 
		_ACTALL = 3, 
		_UNKNOW = 4 
	}
	//位置队伍
	public struct ActivityEmbattle
	{
		public int tid;
		public int pos;
	}
	//现在时间的groupbase
	List<ActivityBaseInfo> activityCurrentBaseDic = null;
	//战斗过这的英雄id数组
	static List<UInt64> heroActivityBattle;

	public List<int> CurrentEmbattle
	{
		get { return currentEmbattle; }
	}
	//当前活动编队
	public List<int> currentEmbattle;

	/// <summary>
	/// Stores the result in PlayerProxy's prompt table before notifying, so listeners read the
	/// updated value.
	/// </summary>
	public void ShowActivityPrompt()
	{
		var proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		proxy.ShowMainPrompt[UpdateSytemType.UI_ACTIVITY] = ActivityPrompt();
		SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_SHOW_MAINUI_PROMPT,UpdateSytemType.UI_ACTIVITY);
	}

	/// <summary>
	/// True only when the player level unlocks the activity screen and at least one current
	/// activity still has fights left; an empty current list gives false.
	/// </summary>
	private bool ActivityPrompt()
	{
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_ACTIVITY) && activityCurrentBaseDic.Count > 0)
		{
			for (int i = 0; i < activityCurrentBaseDic.Count; i++)
			{
				if (activityCurrentBaseDic[i].fightNum > 0)
					return true;
			}
		}
		return false;
	}

	public Week currentWeek
	{
		get { return mWeek; }
	}
	public List<ActivityBaseInfo> ActivityResourceBaseDic
	{
		get { return activityResourceBaseDic; }
	}
	public List<ActivityBaseInfo> ActivityMaterialBaseDic
	{
		get { return activityMaterialBaseDic; }
	}
	public List<ActivityBaseInfo> ActivityCurrentBaseDic
	{
		get { return activityCurrentBaseDic; }
	}
	#endregion
	#region func
	List<int> mListMSGInitersts;
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInitersts;
	}
	public override void HandleMSG(INotification notification)
	{
		base.HandleMSG(notification);
		var data = notification.Body as NetEventData;
		switch (notification.ID)
		{ 
			case (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ACTIVITY_LIST:
				// A non-zero uMsgErrno returns before any state changes or notifications.
				if (data.head.uMsgErrno != 0)
					return;
				// The lists are rebuilt before the prompt check and the notification, so both see
				// the new fightNum values.
				HandleGetActivityList(data);
				//主界面红点
				ShowActivityPrompt();
					
					SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ACTIVITY_LIST);
				break;
			case (int)ServiceProtocl.MSGCodeEnd.ID_ACK_GET_ACTIVE_FIGHT_START_LIST :
				if (data.head.uMsgErrno != 0)
					return;
					HandleGetFightStarList(data);
					SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_GET_ACTIVE_FIGHT_START_LIST);
				break;
			
           }
		
	}
	void HandleGetFightStarList(NetEventData data)
	{
		var ack = new NGAckGetActiveFightStartList();
		CommonFunc.ReadMSGByStream<NGAckGetActiveFightStartList>(ack, data.buf);
		// Every current entry whose tollgateID equals unActID gets the same ack; a reply for an
		// activity not in the current list is dropped.
		for (int i = 0; i < activityCurrentBaseDic.Count; i++)
		{
			if (activityCurrentBaseDic[i].tollgateID == (int)ack.unActID)
			{
				activityCurrentBaseDic[i].SetFightStart(ack);
			}
		}
	}

	void HandleGetActivityList(NetEventData data)
	{
		NGAckGetActivityList ack = new NGAckGetActivityList();
		CommonFunc.ReadMSGByStream<NGAckGetActivityList>(ack, data.buf);

		nActType = (ActType)ack.nActType;

		// With an empty ActArray, mWeek keeps its previous value, so the open table for the last
		// known weekday is used.
		if (ack.ActArray.Count != 0)
			mWeek = (Week)ack.ActArray[0].unWeedDay;
					
		
		ActivityOpen aopen = DBStore.instance.getActivityOpen((int)mWeek);

		// The current list is cleared for any type, but only types 1 and 2 refill it; any other
		// type leaves it empty and both category lists unchanged.
		activityCurrentBaseDic.Clear();
		switch (ack.nActType)
		{ 
			case 1 ://资源
				activityResourceBaseDic.Clear();
				for (int i = 0; i < aopen.Activity1ID.Count; i++)
				{
					// Each configured ID yields one entry, closed by default. When the server
					// lists the same unActID, the entry is rebuilt from that server data, and the
					// last match wins. The same instance goes into both the current list and the
					// category list.
					ActivityBaseInfo info = new ActivityBaseInfo();
					info.tollgateID = aopen.Activity1ID[i].id;
					info.openBl = false;
					for (int j = 0; j < ack.ActArray.Count; j++)
					{
						if ((long)ack.ActArray[j].unActID == aopen.Activity1ID[i].id)
						{
							info = new ActivityBaseInfo(ack.ActArray[j]);

						}
					}
					activityCurrentBaseDic.Add(info);
					activityResourceBaseDic.Add(info);		
				}
				break;
			case 2 ://材料
				activityMaterialBaseDic.Clear();
				for (int i = 0; i < aopen.Activity2ID.Count; i++)
				{
					ActivityBaseInfo info = new ActivityBaseInfo();
					info.tollgateID = aopen.Activity2ID[i].id;
					info.openBl = false;
					for (int j = 0; j < ack.ActArray.Count; j++)
					{
						if ((long)ack.ActArray[j].unActID == aopen.Activity2ID[i].id)
						{
							info = new ActivityBaseInfo(ack.ActArray[j]);

						}
					}
					activityCurrentBaseDic.Add(info);
					activityMaterialBaseDic.Add(info);
				}
				break;
		}
		
		
	}
	public static void SendReqFightStarList(uint unActID)
	{
        NGReqGetActiveFightStarList ngreqgetactivitylist = new NGReqGetActiveFightStarList();
		ngreqgetactivitylist.unActID = unActID;
		MemoryStream pMSGetActivity = CommonFunc.GetMSGStream<NGReqGetActiveFightStarList>(ngreqgetactivitylist);
		Game.GetNetManager().SendProtocolToGS(pMSGetActivity, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_GET_ACTIVE_FIGHT_START_LIST, 4);
		ngreqgetactivitylist = null;
		pMSGetActivity = null;
	}
	/// <summary>
	/// 请求界面活动列表
	/// </summary>
	/// <param name="type"></param>
	public static void SendReqActivityList(ActType type)
	{
		var ngreqgetactivitylist = new NGReqGetActivityList();
        ngreqgetactivitylist.nActType = (byte)type;
		MemoryStream pMSGetActivity = CommonFunc.GetMSGStream<NGReqGetActivityList>(ngreqgetactivitylist);
		Game.GetNetManager().SendProtocolToGS(pMSGetActivity, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ACTIVITY_LIST, 4);
		ngreqgetactivitylist = null;
		pMSGetActivity = null;
     }
	
	/// <summary>
	/// 战斗结束后回调
	/// </summary>
	public void BattleOver()
    {
		Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);

		// Re-requests the type of the last list reply, so the reopened window gets fresh fight
		// counts.
		SendReqActivityList(nActType);
	}
	/// <summary>
	/// 保存活动编队
	/// </summary>
	public void SaveEmbattle(int activity, List<UInt64> fom)
	{
		
		object[] fun;
		fun = new object[fom.Count];
		PlayerProxy playerproxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		for (int i = 0; i < fom.Count; i++)
		{
			fun[i] = fom[i];
			
		}

		// The format needs six arguments: fewer than six entries in fom throw FormatException, and
		// entries past the sixth are left out. The string is stored under the player's userID
		// followed by the activity number; for example, user 1001 and activity 3 give key 10013.
		string formation = string.Format("{0},{1},{2},{3},{4},{5}",fun);
		PlayerProxy playerpro = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		string plBaseInfoName = string.Format("{0}{1}", playerpro.playerBaseInfo.userID,activity);
		PlayerPrefs.SetString(plBaseInfoName, formation);

		
		
	}
	#endregion
}
