/*
 * Keeps the logged-in player's base attributes and reacts to server messages about them. It is a
 * NetProxy that receives, through HandleMSG, the message IDs listed in its constructor. Login
 * arrives as MSG_NOTIFY_USER_INFO, which rebuilds PlayerBaseInfo, requests two keyed server
 * buffers (role creation time and local-data MD5s) and schedules delayed SDK and analytics work.
 * The MD5 reply fixes the count of pending init messages, which DealInitMSG counts down to
 * LOGIN_INIT_DATA_LOADED; LoadOtherGameData then staggers requests to other proxies on timer
 * callbacks and ends by raising ALL_INIT_DATA_LOADED. Attribute changes arrive as
 * MSG_NOTIFY_UPDATE_ROLEINFO and are applied one field at a time, with diamond changes matched
 * against a purchase context that SetDiamondUse sets beforehand.
 */
using CALNEREN.Interfaces;
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;
using System.IO;
using SanGuo;
using System;
using SanGuo.DB;
using System.Collections.Generic;
// 玩家数据 描述玩家可见信息

public class PlayerProxy : NetProxy
{
	/// <summary>
	/// Static, so it is shared by all instances. It is set true only in DealInitMSG once the last
	/// pending init reply is removed, and reset to false whenever a fresh MSG_NOTIFY_USER_INFO
	/// arrives.
	/// </summary>
	public static bool		isAllDataInit = false;							//设置为true表示登陆时发送的初始化消息回来后都要设置状态值为true
	/// <summary>
	/// Static flag raised by the last timer callback of LoadOtherGameData, just before
	/// ALL_INIT_DATA_LOADED is broadcast.
	/// </summary>
	public static bool		allInitDataLoaded = false;
	/// <summary>
	/// IDs of init replies still outstanding after login. HandleMSG adds MSG_REQ_BUFF_BACK here and
	/// DealInitMSG removes one entry per call, so an ID added twice needs two removals before the
	/// list empties.
	/// </summary>
	public List<ushort> 	netInitMSGs;
	/// <summary>
	/// Analytics account handle; it stays null until the 5.0 delayed callback in
	/// DealAfterLoginNotify creates it, which is why the level branch of HandleUpdateRoleInfo
	/// checks it before use.
	/// </summary>
	private TDGAAccount 	tdGaAccount = null;

	public static string NAME = "PlayerProxy";
	public PlayerProxy() : base(NAME)
	{
		netInitMSGs = new List<ushort>();
		mPlayerBaseInfo = new PlayerBaseInfo();
		mShowMainPrompt = new Dictionary<UpdateSytemType, bool>();
		localCacheData = new LocalData();
		itemList = new List<NGTCodeBackItem>();
		pushList = new List<NGTCodeBackItem>();
		pushDic = new Dictionary<uint, NGTCodeBackItem>();
		ServerSytemTypeDic = new Dictionary<uint, bool>();
		ServerSytemTypeUIDic = new Dictionary<uint, bool>();
		tempList = new List<NGTCodeBackItem>();
		// HandleMSG can only receive the IDs in this list, because ListMSGInterests returns it; a
		// new branch in HandleMSG is never reached unless its ID is added here too.
		mListMSGInterests = new List<int> { (int)MsgID.MSG_REQ_BUFF_BACK, (int)MsgID.MSG_NOTIFY_USER_INFO, (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO,
			(int)MsgID.NG_ACK_BUY_CONSUMABLE, (int)MsgID.MSG_ACK_MOD_NICK, (int)MsgID.MSG_ACK_MOD_PIC, (int)MsgID.MSG_ACK_ACT_CODE, (int)MsgID.NG_ACK_BUN,
			(int)MsgID.NG_NTY_BUNSTATE_GET, (int)MsgID.NG_ACK_PUSH_LIST, (int)MsgID.NG_ACK_ENABLE_PUSH, (int)MsgID.MSG_WAREFARE_STATUS_RESP,
			(int)MsgID.MSG_WAREFARE_REWARD_RESP, (int)MsgID.NG_NTY_COMMON };
	}
	/// <summary>
	/// Read when login info arrives to start the new-user guide, and cleared only inside the 3.0
	/// delayed callback of DealAfterLoginNotify, which also reads it.
	/// </summary>
	public bool 			isNewUser = false;
	public NGWareFareStatus wareFareStatus;									//资讯福利系统状态
	public bool 			hasPVESweep = false;							//标记玩家是否可进行PVE扫荡
	public bool 			hasInitCamp = false;
	public List<TBuyGoldList> critDataList;

	/// <summary>
	/// Main-screen prompt flags per module; DisposeHintServer only ever sets entries to true, and
	/// nothing in this class sets one back to false.
	/// </summary>
	private Dictionary<UpdateSytemType, bool> mShowMainPrompt;
	public Dictionary<UpdateSytemType, bool> ShowMainPrompt
	{
		get { return mShowMainPrompt; }
		set { mShowMainPrompt = value; }
	}

	/// <summary>
	/// Keys for the server's per-player key/buffer store: this one holds a serialized role creation
	/// time, the next one the local-data MD5 list. HandleMSG tells the two MSG_REQ_BUFF_BACK
	/// replies apart by comparing NGAckKeyBuff.key with them.
	/// </summary>
	private static uint USER_CREATE_TIME = 80000;
	private static uint USER_LOCADATA_MD5S = 90000;
	
	public bool isPlayerLogin = false;
	/// <summary>
	/// Snapshot of how many init replies were pending when the MD5 reply arrived; it stays zero
	/// until then, and while it is zero DealInitMSG neither reports completion nor progress.
	/// </summary>
	private int  loginMSGCount;
	public LocalData localCacheData;

	/// <summary>
	/// Guard that lets LoadOtherGameData build its schedule once; nothing in this class clears it.
	/// </summary>
	private bool startLoadOtherGameData;
	private bool loadFromLocal;

	/// <summary>
	/// Returns the list built in the constructor, not a copy.
	/// </summary>
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	/// <summary>
	/// IDs not in netInitMSGs are ignored. Progress is the share still pending: with loginMSGCount
	/// 4 and 3 left after removal, (int)(3 * 1f / 4 * 100) = 75. When the last one goes,
	/// LOGIN_INIT_DATA_LOADED is sent first and then a progress of 0.
	/// </summary>
	public void DealInitMSG(ushort msgID)
	{
		if (netInitMSGs.Contains(msgID))
		{
			netInitMSGs.Remove(msgID);
			// Requiring loginMSGCount to be set stops an empty list before the MD5 reply from
			// counting as finished.
			if (netInitMSGs.Count == 0 && loginMSGCount != 0)
			{
				isAllDataInit = true;
				SendNotification(GameCommand.LOGIN_INIT_DATA_LOADED);
			}

			if (loginMSGCount != 0)
			{
				int progress = (int)(netInitMSGs.Count * 1f / loginMSGCount * 100);
				SendNotification(GameCommand.Login_Init_Progress_Update, progress);
			}
		}
	}

	/// <summary>
	/// 进入主界面后加载其他游戏数据
	/// </summary>
	public void LoadOtherGameData()
	{
		if (startLoadOtherGameData)
		{
			return;
		}

		startLoadOtherGameData = true;

		// The loop turns these step gaps into running totals 0.5, 0.6, 0.9, 1.2, 1.5, 1.7, 1.8,
		// 1.9, 1.95 and so on, and each scheduled callback takes the next total through index++.
		// Only the first eight or nine totals are used; with seven-day tasks closed, the
		// online-reward call moves up to 0.6 and the last callback fires at 1.9 instead of 1.95.
		List<double> values = new List<double> { 0.5, 0.1, 0.3, 0.3, 0.3, 0.2, 0.1, 0.1, 0.05, 0.05, 0.05, 0.05, 0.05, 0.05, 0.05, 0.05, 0.05, 0.05, 0.05, 0.05 };
		var duration = 0d;

		for (var i = 0; i < values.Count; i++)
		{
			duration += values[i];
			values[i] = duration;
		}

		var index = 0;

		Game.GetTimeManager().AddCallback(() =>
		{
			var lotteryProxy = Facade.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
			if (lotteryProxy != null)
			{
				lotteryProxy.SendReqGetLoginLotteryInfo();
			}
		}, values[index++]);

		// The seven-day callback is only scheduled, and only takes a delay slot, when those tasks
		// are open.
		TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
		if (taskProxy.IsSevenTaskOpen() == true)
		{
			Game.GetTimeManager().AddCallback(() =>
			{
				taskProxy.SendReqSevenDayTasks();
			}, values[index++]);
		}

		// The mine list is requested at once rather than on a timer, gated on the player's level
		// reaching the first value of mine base row 1.
		if (playerBaseInfo.level >= DBStore.instance.getMineBase(1).Value[0])
		{
			var campResProxy = Facade.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
			campResProxy.ReqMineList();
		}

		Game.GetTimeManager().AddCallback(() =>
		{
			VIPProxy.SendReqOnlineRewardBaseInfo();
		}, values[index++]);

		Game.GetTimeManager().AddCallback(() =>
		{
			WorldBossProxy.ReqWBossBaseInfo();
			VIPProxy.SendReqPayOpen();
		}, values[index++]);

		// The level checks run when the callback fires, so they use the level at that moment, not
		// when it was scheduled.
		Game.GetTimeManager().AddCallback(() =>
		{
			if (playerBaseInfo.level >= DBStore.instance.getFunctionOpen((int)FunctionOpenId.FUNC_OPEN_ALTAR).OpenLevel)
			{
				var mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
				mallProxy.SendNGReqSpecialShopList(2015);
			}
			if (playerBaseInfo.level >= int.Parse(DBStore.instance.getRoleBase((int)RoleBaseAttr.LEGION_CHECKPOINT).Value))
			{
				var legionCheckpointProxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
				legionCheckpointProxy.SendReqBackGift();
			}
			if (playerBaseInfo.level >= DBStore.instance.getFunctionOpen((int)FunctionOpenId.FUNC_OPEN_ARENA).OpenLevel)
			{
				EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
			}
		}, values[index++]);

		Game.GetTimeManager().AddCallback(() =>
		{
			if (mPlayerBaseInfo.leagueID > 0)
			{
				var guildProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
				guildProxy.SendReqHasAward();
			}
		}, values[index++]);

		Game.GetTimeManager().AddCallback(() =>
		{
			ReqCollectModultTips();
			SendReqGetBunState();
			VIPProxy.SendReqLevelGiftRecord(2);
			PromotionsProxy.SendReqGMTActiveList();
			var fbShareProxy = Facade.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
			fbShareProxy.SendReqShareInfo();
		}, values[index++]);

		Game.GetTimeManager().AddCallback(() =>
		{
			var friendProxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
			if (friendProxy.IsOpen() == true)
			{
				FriendProxy.SendReqFriendLoad();
			}
		}, values[index++]);

		// Last callback: it marks allInitDataLoaded and broadcasts ALL_INIT_DATA_LOADED and then
		// LOGIN_LOAD_UI, so listeners run after every earlier request here has been sent, though
		// not necessarily answered.
		Game.GetTimeManager().AddCallback(() =>
		{
			SendReqPushList();
			ChatProxy.SendReqChatLog();
			ChatProxy.SendReqLeagueChatLog();
			PeakednessArenaProxy.SendReqProgress();
			allInitDataLoaded = true;
			Facade.SendNotification(GameCommand.ALL_INIT_DATA_LOADED);
			Facade.SendNotification(GameCommand.LOGIN_LOAD_UI);
		}, values[index++]);
	}

	/// <summary>
	/// 请求玩家本地存储
	/// </summary>
	/// <param name="key"></param>
	void SendReqGetBuffByKey(uint key)
	{
		// The reply comes back as MSG_REQ_BUFF_BACK carrying the same key, which is how HandleMSG
		// routes it.
		NGReqAckKey get = new NGReqAckKey();
		get.key = key;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckKey>(get);
		Game.GetNetManager().SendProtocolToGS(stream, (int)MsgID.NG_REQ_GET_BUFF_BY_KEY);
		stream = null;
		get = null;
	}

	/// <summary>
	/// 首次创建角色记录
	/// </summary>
	/// <param name="createTimeMsg"></param>
	void RecordCreateRole(NGSetGetCreateRoleTime createTimeMsg)
	{
		
		// Serializes createTimeMsg with the current server time, wraps the bytes in an
		// NGReqKeyBuff under USER_CREATE_TIME and sends a set request, so the next login reads
		// this time back. The local cache and the SDK are updated at once, without waiting for an
		// ack. buffLen is a ushort, so the serialized payload must stay under 65536 bytes.
		uint serverTime = (uint)Game.GetTimeManager().serverTime;
		createTimeMsg.createTime = serverTime;
		MemoryStream stream = CommonFunc.GetMSGStream<NGSetGetCreateRoleTime>(createTimeMsg);
		stream.Seek(0, SeekOrigin.Begin);
		byte[] data = stream.ToArray();
		NGReqKeyBuff set = new NGReqKeyBuff();
		set.key = USER_CREATE_TIME;
		set.buffLen = (ushort)data.Length;
		set.buff = data;
		MemoryStream setStream = CommonFunc.GetMSGStream<NGReqKeyBuff>(set);
		Game.GetNetManager().SendProtocolToGS(setStream, (int)MsgID.NG_REQ_SET_BUFF_BY_KEY);
		setStream = null;
		Game.GetTimeManager().roleCreateTime = serverTime;	//角色第一次创建，更新缓存角色创建时间
		Game.GetSDKProxy().TJUserInfo_CreateRole();
	}

	void NotifyAndroidSDK()
	{
		// Uses the same threshold HandleMSG applies to stored creation times, so nothing is
		// reported until a valid time has been read back.
		if (Game.GetTimeManager().roleCreateTime < 1483200000)	//避免读取到之前错误接口保存的错误数据
		{
			return;
		}
		string serverName;
		ServerListProxy serverProxy = Facade.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
		DBServerData serverData;
		// Falls back to the numeric server ID as the zone name when the server list has no entry
		// for the login server.
		if (serverProxy.mServerDic.TryGetValue((int)GameLobbyProxy.loginServerID, out serverData))
		{
			serverName = serverData.ServerName;
		}
		else
		{
			serverName = GameLobbyProxy.loginServerID.ToString();
		}
		PlayerProxy playerProxy = Facade.RetrieveProxy(NAME) as PlayerProxy;
		Dictionary<string, string> jsonParams = new Dictionary<string, string>();
		jsonParams.Add("msg", "UserInfo");
		jsonParams.Add("roleId", playerProxy.mPlayerBaseInfo.userID.ToString());
		jsonParams.Add("roleName", playerProxy.name);
		jsonParams.Add("roleLevel", playerProxy.level.ToString());
		jsonParams.Add("zoneId", GameLobbyProxy.loginServerID.ToString());
		jsonParams.Add("zoneName", serverName);
		// lTime is the current server time and cTime the cached creation time; the whole
		// dictionary is serialized to one JSON string for the SDK.
		jsonParams.Add("lTime", (Game.GetTimeManager().serverTime).ToString());
		jsonParams.Add("cTime", ((long)Game.GetTimeManager().roleCreateTime).ToString());
		jsonParams.Add("vipLevel", playerProxy.playerBaseInfo.vipLevel.ToString());
		jsonParams.Add("power", playerProxy.playerBaseInfo.power.ToString());
		string jsonString = MiniJsonExtensions.toJson(jsonParams);
		Game.GetSDKProxy().SendMsgToSdk(jsonString);
	}

	/// <summary>
	/// Name passed to the latest ReqModNick; it is applied to base info only when MSG_ACK_MOD_NICK
	/// succeeds, so if two renames overlap, the name from the last request is the one applied.
	/// </summary>
	private string playerNewName;
	/// <summary>
	/// Items from the last successful activation-code reply, cleared and refilled on each success.
	/// </summary>
	public List<NGTCodeBackItem>	itemList;
	/// <summary>
	/// Switch settings as tid/count pairs, where count holds the on/off value; pushDic mirrors it
	/// keyed by tid and is rebuilt by CombineList after every change.
	/// </summary>
	public List<NGTCodeBackItem>	pushList;
	public Dictionary<uint, NGTCodeBackItem>	pushDic;

	/// <summary>
	/// Replaced by a new object on every MSG_NOTIFY_USER_INFO, so references taken before a relogin
	/// keep the old data; the getters below always read the current object.
	/// </summary>
	PlayerBaseInfo mPlayerBaseInfo;

	public PlayerBaseInfo playerBaseInfo
	{
		get
		{ return mPlayerBaseInfo; }
	}

	public string name
	{
		get
		{ return mPlayerBaseInfo.name; }
	}

	public uint playerPicID
	{
		get
		{ return mPlayerBaseInfo.playerPicID; }
	}

	public uint mainRoleID
	{
		get
		{ return mPlayerBaseInfo.mainRoleID; }
	}

	public int level
	{
		get
		{ return mPlayerBaseInfo.level; }
	}

	public int soul
	{
		get
		{ return mPlayerBaseInfo.soul; }
	}

	public int curLevelExp
	{
		get
		{ return mPlayerBaseInfo.curLevelExp; }
	}

	public int curLevelExpMax
	{
		get
		{ return mPlayerBaseInfo.curLevelExpMax; }
	}

	public int vipLevel
	{
		get
		{ return mPlayerBaseInfo.vipLevel; }
	}

	public int power
	{
		get
		{ return mPlayerBaseInfo.power; }
	}

	public int stamina
	{
		get
		{ return mPlayerBaseInfo.stamina; }
	}

	public int silver
	{
		get
		{ return mPlayerBaseInfo.silver; }
	}

	public int diamond
	{
		get
		{ return mPlayerBaseInfo.diamond; }
	}

	public int jade
	{
		get
		{ return mPlayerBaseInfo.jade; }
	}

	public int gong
	{
		get
		{ return mPlayerBaseInfo.gong; }
	}

	public int honour
	{
		get
		{ return mPlayerBaseInfo.honour; }
	}

	public int heroCoin
	{
		get
		{
			return mPlayerBaseInfo.dwHeroCoin;
		}
	}

	public int heroCount
	{
		get
		{
			return mPlayerBaseInfo.heroCount;
		}
	}

	public byte campCount
	{
		get
		{
			return mPlayerBaseInfo.campCount;
		}
	}

	public byte campTotolCount
	{
		get
		{
			return mPlayerBaseInfo.campTotalCount;
		}
	}

	public uint battlePower
	{
		get
		{
			return mPlayerBaseInfo.battlePower;
		}
	}

	public int resurrection
	{
		get { return mPlayerBaseInfo.resurrection; }
	}

	public int exploit
	{
		get { return mPlayerBaseInfo.exploit; }
	}

	//登录数据已经更新定义
	private bool mIsInfoUpdate;
	/// <summary>
	/// Set true by the first full login info message; nothing in this class clears it.
	/// </summary>
	public bool isInfoUpdate
	{
		get { return mIsInfoUpdate; }
	}

	/// <summary>
	/// Last NG_NTY_BUNSTATE_GET payload; null until the first one arrives.
	/// </summary>
	public NGAckGetBunState	bunState { get; set; }

	/// <summary>
	/// Latest common push message, kept before its flags are processed and exposed by HintServer.
	/// </summary>
	private SanGuo.Protocol.NGTCommonPush pushServer;

	private List<int> mListMSGInterests;
	public override void HandleMSG(INotification notification)
	{
		NetEventData netEvent = notification.Body as NetEventData;
		if (notification.ID == (int)MsgID.MSG_REQ_BUFF_BACK)
		{
			// A failed buffer reply is dropped silently, and no pending init ID is removed here.
			if (netEvent.head.uMsgErrno == 0)
			{
				NGAckKeyBuff back = new NGAckKeyBuff();
				CommonFunc.ReadMSGByStream<NGAckKeyBuff>(back, netEvent.buf);
				// A stored buffer holding a time above the threshold is adopted and reported to
				// the SDK. An empty buffer, or an older time, leads RecordCreateRole to record a
				// fresh time that overwrites the stored value, and in that path the SDK user-info
				// report is not sent.
				if (back.key == USER_CREATE_TIME)
				{
					NGSetGetCreateRoleTime createTimeMsg = new NGSetGetCreateRoleTime();
					if (back.buff != null && back.buff.Length > 0)
					{
						CommonFunc.ReadMSGByStream<NGSetGetCreateRoleTime>(createTimeMsg, back.buff);
						if(createTimeMsg.createTime > 1483200000)	//2017.01.01 00:00:00
						{
							Game.GetTimeManager().roleCreateTime = createTimeMsg.createTime;
							NotifyAndroidSDK();
						}
						else
						{
							createTimeMsg = new NGSetGetCreateRoleTime();
							RecordCreateRole(createTimeMsg);
						}
					}
					else
					{
						RecordCreateRole(createTimeMsg);
					}
				}
				else if(back.key == USER_LOCADATA_MD5S)
				{
					if(back.buff != null && back.buff.Length > 0)
					{
						NGLocalDataFileMd5s md5s = new NGLocalDataFileMd5s();
						CommonFunc.ReadMSGByStream<NGLocalDataFileMd5s>(md5s, back.buff);
						localCacheData.SetServerMd5Dic(md5s);

						back = null;
					}

					Game.GetResourceManager().DealBaseCacheData();

					loginMSGCount = netInitMSGs.Count;
				}
				back = null;
			}
		}
		else if (notification.ID == (int)MsgID.MSG_NOTIFY_USER_INFO)
		{
			Game.GetNetManager().Buff2HexText(netEvent.buf);
			// Full login snapshot: base info is rebuilt from NGNtyLoginInitInfo and listeners are
			// told with true, where single-attribute updates send false. isAllDataInit is reset so
			// the init countdown starts again.
			NGNtyLoginInitInfo loginInitInfo = new NGNtyLoginInitInfo();
			CommonFunc.ReadMSGByStream<NGNtyLoginInitInfo>(loginInitInfo, netEvent.buf);
			mPlayerBaseInfo = new PlayerBaseInfo(loginInitInfo);
			SetCultivateModule();
			Facade.SendNotification((int)MsgID.MSG_NOTIFY_USER_INFO, true);
			mIsInfoUpdate = true;
			isAllDataInit = false;
			
			GuideProxy guideP = Facade.RetrieveProxy("GuideProxy") as GuideProxy;

			if (isNewUser)
			{
				guideP.isNewUserGuide = true;
			}
			guideP.SendReqGetGuideBuffByKey();
			// The pending reply ID is added before the MD5 request is sent, so DealInitMSG can
			// count it off.
			netInitMSGs.Add((ushort)MsgID.MSG_REQ_BUFF_BACK);
			ArtifactProxy.LoadEquipLocalInfo();
			//发送缓存更新协议，放在登陆协议返回之后执行
			SendReqGetBuffByKey(USER_LOCADATA_MD5S);
			Game.GetResourceManager().hasCheckUpdate = false;
			isPlayerLogin = true;
			// Sends the creation-time buffer request and schedules the delayed SDK work; both
			// buffer replies come back as MSG_REQ_BUFF_BACK.
			DealAfterLoginNotify();
		}
		else if (notification.ID == (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO)
		{
			if (netEvent.head.uMsgErrno == 0)
			{
				NGNtyUpdateRoleInfo ntyUpdateRoleInfo = new NGNtyUpdateRoleInfo();
				CommonFunc.ReadMSGByStream<NGNtyUpdateRoleInfo>(ntyUpdateRoleInfo, netEvent.buf);
				// Hero fragments are refreshed after every role attribute change, whatever its
				// type.
				HandleUpdateRoleInfo(ntyUpdateRoleInfo);
				HeroProxy heroP = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				heroP.SetHeroFragment();
			}
		}
		else if (notification.ID == (int)MsgID.NG_ACK_BUY_CONSUMABLE)
		{
			if (netEvent.head.uMsgErrno == 0)
			{
				NGAckBuyConsumable notify = new NGAckBuyConsumable();
				CommonFunc.ReadMSGByStream<NGAckBuyConsumable>(notify, netEvent.buf);
				// AP and stamina purchases add one per ack, and gold adds notify.count:
				// goldBuyCount 2 with count 3 becomes 5. The RA_*_BUY_NUM role updates later set
				// these counters outright.
				critDataList = notify.data;
				if (notify.consumableType == (int)ConsumableType.AP)
				{
					mPlayerBaseInfo.powerBuyCount++;
				}
				else if (notify.consumableType == (int)ConsumableType.STAMINA)
				{
					mPlayerBaseInfo.staminaBuyCount++;
				}
				else if (notify.consumableType == (int)ConsumableType.GOLD)
				{
					mPlayerBaseInfo.goldBuyCount += notify.count;
				}
				SendNotification((int)MsgID.NG_ACK_BUY_CONSUMABLE, notify);

			}
		}
		else if (notification.ID == (int)MsgID.MSG_ACK_MOD_NICK)
		{
			if (netEvent != null && netEvent.head.uMsgErrno == 0)
			{
				playerBaseInfo.isOrgimalName = false;
				playerBaseInfo.name = playerNewName;
				SendNotification((int)MsgID.MSG_ACK_MOD_NICK);
			}
		}
		else if (notification.ID == (int)MsgID.MSG_ACK_MOD_PIC)
		{
			if (netEvent != null && netEvent.head.uMsgErrno == 0)
			{
				SendNotification((int)MsgID.MSG_ACK_MOD_PIC);
			}
		}
		else if (notification.ID == (int)MsgID.MSG_ACK_ACT_CODE)
		{
			if (netEvent != null)
			{
				if (netEvent.head.uMsgErrno == 0)
				{
					NGAckActCode actData = new NGAckActCode();
					CommonFunc.ReadMSGByStream<NGAckActCode>(actData, netEvent.buf);
					// Clearing first leaves only the newest reward items in the list.
					itemList.Clear();
					itemList.AddRange(actData.itemList);
					SendNotification((int)MsgID.MSG_ACK_ACT_CODE);
				}
				else if (netEvent.head.uMsgErrno == (int)MsgID.MSG_REQ_ACT_CODE_INVALID)
				{
					Facade.SendNotification(GameCommand.NOTIFY_ERROR_MSG, Game.GetLanguageByKey("Des0xD202"));
				}
				else if (netEvent.head.uMsgErrno == (int)MsgID.MSG_REQ_ACT_CODE_OVER_TIME)
				{
					Facade.SendNotification(GameCommand.NOTIFY_ERROR_MSG, Game.GetLanguageByKey("Des0xD203"));
				}
				else if (netEvent.head.uMsgErrno == (int)MsgID.MSG_REQ_ACT_CODE_RECEIVED)
				{
					Facade.SendNotification(GameCommand.NOTIFY_ERROR_MSG, Game.GetLanguageByKey("Des0xD204"));
				}
			}
		}
		else if (notification.ID == (int)MsgID.NG_ACK_BUN)
		{
			if (netEvent != null)
			{
				if (netEvent.head.uMsgErrno == 0)
				{
					SendNotification((int)MsgID.NG_ACK_BUN);
				}
			}
		}
		else if (notification.ID == (int)MsgID.NG_NTY_BUNSTATE_GET)
		{
			if (netEvent != null)
			{
				if (netEvent.head.uMsgErrno == 0)
				{
					NGAckGetBunState msg = new NGAckGetBunState();
					CommonFunc.ReadMSGByStream(msg, netEvent.buf);
					bunState = msg;
					SendNotification((int)MsgID.NG_NTY_BUNSTATE_GET);
				}
			}
		}
		else if (notification.ID == (int)MsgID.NG_ACK_PUSH_LIST)
		{
			if (netEvent != null && netEvent.head.uMsgErrno == 0)
			{
				NGTPushList temp = new NGTPushList();
				CommonFunc.ReadMSGByStream<NGTPushList>(temp, netEvent.buf);
				HandlePushList(temp.list);
				SendNotification((int)MsgID.NG_ACK_PUSH_LIST);
			}
		}
		else if (notification.ID == (int)MsgID.NG_ACK_ENABLE_PUSH)
		{
			if (netEvent != null)
			{
				if (netEvent.head.uMsgErrno == 0)
				{
					// tempList holds the list from the last SengReqEnablePush; it is merged into
					// pushList only on a successful ack, so pushList follows what the server
					// accepted.
					CombineList(tempList);
				}
			}
		}
		else if (notification.ID == (int)MsgID.MSG_WAREFARE_STATUS_RESP)
		{
			if (netEvent != null && netEvent.head.uMsgErrno == 0)
			{
				// The status object is replaced on every reply rather than updated.
				wareFareStatus = new NGWareFareStatus();
				CommonFunc.ReadMSGByStream<NGWareFareStatus>(wareFareStatus, netEvent.buf);
				SendNotification((int)MsgID.MSG_WAREFARE_STATUS_RESP);
			}
		}
		else if (notification.ID == (int)MsgID.MSG_WAREFARE_REWARD_RESP)
		{
			if (netEvent != null && netEvent.head.uMsgErrno == 0)
			{
				if (wareFareStatus != null)
				{
					// After a claim, the status is marked rewarded and leftDays drops by one;
					// going from 1 to 0 sends a fresh status request instead of waiting for a
					// push.
					wareFareStatus.rewardStatus = (uint)WAREFARE_REWARD_STATUS.WAREFARE_HAVE_REWARD;
				}
				wareFareStatus.leftDays = wareFareStatus.leftDays - 1;
				SendNotification((int)MsgID.MSG_WAREFARE_REWARD_RESP);
				if(wareFareStatus.leftDays == 0)
				{
					SendReqWareFareStatus();
				}
			}
		}
		else if (notification.ID == (int)MsgID.NG_NTY_COMMON)
		{
			if (netEvent != null && netEvent.head.uMsgErrno == 0)
			{
				NGTCommonPush serverHint = new NGTCommonPush();
				CommonFunc.ReadMSGByStream<NGTCommonPush>(serverHint, netEvent.buf);
				// Stored for HintServer before its flags are processed.
				pushServer = serverHint;
				DisposeHintServer(serverHint);
			}
		}

	}

	/// <summary>
	/// For each of the three modules whose level requirement is not yet met, it sets a HeroProxy
	/// cultivate flag to true; the UI_APPOINT check writes the UI_HERO_OFFICE entry. Modules whose
	/// level is met are left unchanged.
	/// </summary>
	private void SetCultivateModule()
	{
		//等级限制
		if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
		{
			HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HERO_OFFICE] = true;
		}
		if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
		{
			HeroProxy.CultivateModuleBL[UpdateSytemType.UI_RELICS] = true;
		}
		if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP))
		{
			HeroProxy.CultivateModuleBL[UpdateSytemType.UP_NEWEQUIP] = true;
		}
	}

	#region 服务端按钮提示(更新，福利)
	/// <summary>
	/// Module flags from server pushes, keyed by the uint value of ServerSytemType; a missing key
	/// reads as false.
	/// </summary>
	private Dictionary<uint, bool> ServerSytemTypeDic;
	private Dictionary<uint, bool> ServerSytemTypeUIDic;
	/// <summary>
	/// Each module ID present in the push sets its server flag and a prompt flag, then sends
	/// UPDATE_MAIN_PROMPT with the prompt type. The checks are independent, so one push can light
	/// several prompts; GUILD and LEGION_DUNGEON share UP_GUILD, so that prompt can be sent twice.
	/// Modules absent from a push are not cleared.
	/// </summary>
	private void DisposeHintServer(SanGuo.Protocol.NGTCommonPush msg)
	{
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_GUILD))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_GUILD] = true;
			mShowMainPrompt[UpdateSytemType.UP_GUILD] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_GUILD);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_LEGION_DUNGEON))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_LEGION_DUNGEON] = true;
			mShowMainPrompt[UpdateSytemType.UP_GUILD] = true;
			var legionProxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
			// The legion dungeon push also raises the legion checkpoint prompt on its own proxy.
			legionProxy.LegionCheckPrompt = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_GUILD);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_VIP_GIFT))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_VIP_GIFT] = true;
			mShowMainPrompt[UpdateSytemType.UP_VIP] = true;
			VIPProxy.VipGiftHaveSign = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_VIP);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_RECRUIT))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_RECRUIT] = true;
			mShowMainPrompt[UpdateSytemType.UP_RECRUIT] = true;
			HeroRecruitProxy.HeroRecruitHaveSign = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_RECRUIT);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_MAGEQUIP_BOX))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_MAGEQUIP_BOX] = true;
			mShowMainPrompt[UpdateSytemType.UP_NEWEQUIP_BOX] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_NEWEQUIP_BOX);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_MSG_BOX))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_MSG_BOX] = true;
			mShowMainPrompt[UpdateSytemType.UP_MAIL] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_MAIL);
			// The mail push also asks for the message-box count to be shown.
			SendNotification(GameCommand.SHOW_MSGBOX_COUNT);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_GETSTAR_MISSION))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_GETSTAR_MISSION] = true;
			mShowMainPrompt[UpdateSytemType.UI_GETSTAR] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UI_GETSTAR);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_ACTIVITY))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_ACTIVITY] = true;
			mShowMainPrompt[UpdateSytemType.UI_ACTIVITY] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UI_ACTIVITY);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_FRIEND))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_FRIEND] = true;
			mShowMainPrompt[UpdateSytemType.UI_FRIEND] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UI_FRIEND);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_CAMP))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_CAMP] = true;
			mShowMainPrompt[UpdateSytemType.UP_CAMP] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_CAMP);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_WARE_FARE))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_WARE_FARE] = true;
			mShowMainPrompt[UpdateSytemType.UI_WARE_FARE] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UI_WARE_FARE);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_TASK))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_TASK] = true;
			mShowMainPrompt[UpdateSytemType.UP_TASK] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_TASK);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_ARENA))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_ARENA] = true;
			mShowMainPrompt[UpdateSytemType.UP_PVP] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_PVP);
		}
		if (msg.moduleid.Contains((uint)ServerSytemType.SYSTYPE_SIGN))
		{
			ServerSytemTypeDic[(uint)ServerSytemType.SYSTYPE_SIGN] = true;
			mShowMainPrompt[UpdateSytemType.UP_SIGN] = true;
			SendNotification(GameCommand.UPDATE_MAIN_PROMPT, UpdateSytemType.UP_SIGN);
		}

	}
	/// <summary>
	/// Modules never pushed read as false, because the key is absent.
	/// </summary>
	public bool GetServerSytemType(ServerSytemType key)
	{
		if (!ServerSytemTypeDic.ContainsKey((uint)key))
		{
			return false;
		}
		return ServerSytemTypeDic[(uint)key];
	}
	/// <summary>
	/// Clears only the server flag for a handled module; the matching mShowMainPrompt entry is left
	/// as it was.
	/// </summary>
	public void OverServerSytemType(uint key)
	{
		ServerSytemTypeDic[key] = false;
	}
	/// <summary>
	/// Same missing-key-is-false rule as GetServerSytemType, applied to the UI flags.
	/// </summary>
	public bool GetServerSytemTypeUI(ServerSytemType key)
	{
		if (!ServerSytemTypeUIDic.ContainsKey((uint)key))
		{
			return false;
		}
		return ServerSytemTypeUIDic[(uint)key];
	}

	public SanGuo.Protocol.NGTCommonPush HintServer
	{
		get { return pushServer; }
	}
	#endregion

	#region 玩家发送

	#region 初始进入需刷新
	public void SendInitCamp()
	{
		// Set before the time-window check, so it becomes true even when nothing is sent.
		hasInitCamp = true;
		bool enterCamp = false;
		CampBase cbase = DBStore.instance.getCampBase(26);
		// Camp base row 26 holds a daily hour window as "start:end". With "10:22", hours 10
		// through 21 pass and hour 22 does not. int.Parse throws if either part is not a number.
		string[] stringSplit = cbase.Value.Split(':');
		if (Game.GetTimeManager().serverDataTime().Hour >= int.Parse(stringSplit[0]))
		{
			if (CommonDefine.SeverTimeCDate(Game.GetTimeManager().serverTime).Hour < int.Parse(stringSplit[1]))
			{
				enterCamp = true;
			}
		}
		if (!enterCamp)
		{
			return;
		}

		CampGrainProxy campGrainP = Facade.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
		// Grain info is requested only when row 76 exists, the level reaches its value and the
		// camp ID is nonzero.
		if (DBStore.instance.CampBaseDic().ContainsKey(76))
		{
			CampBase cb = DBStore.instance.getCampBase(76);
			if (playerBaseInfo.level >= int.Parse(cb.Value)
				&& playerBaseInfo.campID != 0 && enterCamp)
			{
				CampGrainProxy.SendReqCampGrainInfo();
				cb = null;
			}
		}
	}
	#endregion

	public void RecordUserLoginServers()
	{
		var gameLobbyProxy = Facade.RetrieveProxy(GameLobbyProxy.NAME) as GameLobbyProxy;
		// "[b]" is stripped from the name before the server record is written.
		ServerListProxy.RecordUserLoginServers(level, vipLevel, (int)mPlayerBaseInfo.userID, mPlayerBaseInfo.name.Replace("[b]", string.Empty), (int)GameLobbyProxy.loginServerID);
	}

	/// <summary>
	/// Applies one (type, value) attribute change to base info. After the switch it always sends
	/// MSG_NOTIFY_USER_INFO with false and MSG_NOTIFY_UPDATE_ROLEINFO with the type, including for
	/// types with no case.
	/// </summary>
	public void HandleUpdateRoleInfo(NGNtyUpdateRoleInfo msg)
	{
		HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		PlayerLvUpProxy playerLvUpProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
		switch (msg.type)
		{
			case (ushort)RoleAttrType.RA_DIAMOND:
				_handleUpdateDiamond(msg.value);
				break;
			case (ushort)RoleAttrType.RA_GOLD:
				playerBaseInfo.silver = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_EXP:
				playerBaseInfo.curLevelExp = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_LEVEL:
				// The one-off mount and altar requests fire only when the new level equals the
				// configured level exactly; a jump from 19 to 21 past a threshold of 20 triggers
				// neither here.
				if (playerBaseInfo.level != (int)msg.value)
				{
					if ((int)msg.value == int.Parse(DBStore.instance.getRoleBase((int)RoleBaseAttr.MOUNT).Value))
					{
						MountProxy mountProxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
						mountProxy.SendReqGetMount();
					}
					if ((int)msg.value == DBStore.instance.getFunctionOpen((int)FunctionOpenId.FUNC_OPEN_ALTAR).OpenLevel)
					{
						var mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
						mallProxy.SendNGReqSpecialShopList(2015);
					}
				}
				playerBaseInfo.level = (int)msg.value;
				if (tdGaAccount != null)
				{
					tdGaAccount.SetLevel(mPlayerBaseInfo.level);
				}
				// The exp table is read after level is assigned, so it uses the new level; a
				// missing row gives a max of 0.
				RoleExp exp = DBStore.instance.getRoleExp(level);
				if (exp != null)
				{
					playerBaseInfo.curLevelExpMax = exp.ExpNeed;
				}
				else
				{
					playerBaseInfo.curLevelExpMax = 0;
				}
				if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
				{
					HeroOfficeProxy.SendReqOfficInfo();
				}

				// The SDK report runs on every level message, even when the level did not change.
				NotifyAndroidSDK();
				break;
			case (ushort)RoleAttrType.RA_VIP_LEVEL:
				// Only a rise is stored and logged as a "VIP_LEVEL_n" analytics event with user
				// fields; a lower value is ignored, but PLAYER_VIP_LEVEL_CHANGE is sent either
				// way.
				if ((int)msg.value > playerBaseInfo.vipLevel)
				{
					playerBaseInfo.vipLevel = (int)msg.value;
					string key = string.Format("VIP_LEVEL_{0}", playerBaseInfo.vipLevel);
					Dictionary<string, object> keyValue = new Dictionary<string, object>();
					keyValue.Add("UserID", mPlayerBaseInfo.userID.ToString());
					keyValue.Add("UserName", mPlayerBaseInfo.name);
					keyValue.Add("UserLevel", mPlayerBaseInfo.level.ToString());
					keyValue.Add("CurYuanBao", mPlayerBaseInfo.diamond.ToString());
					TalkingDataGA.OnEvent(key, keyValue);
				}
				Facade.SendNotification(GameCommand.PLAYER_VIP_LEVEL_CHANGE);
				break;
			case (ushort)RoleAttrType.RA_STAMINA:
				// A rise of exactly one counts as a regeneration tick and stamps the time: 10 to
				// 11 stamps it, while 10 to 40 after a purchase or 11 to 10 does not. AP below
				// follows the same rule.
				if ((int)msg.value - playerBaseInfo.stamina == 1)
				{
					playerBaseInfo.lastStaminaUpdateTime = (uint)Game.GetTimeManager().serverTime;
				}
				playerBaseInfo.stamina = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_STAMINA_MAX:
				playerBaseInfo.staminaMax = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_AP:
				if ((int)msg.value - playerBaseInfo.power == 1)
				{
					playerBaseInfo.lastPowerUpdateTime = (uint)Game.GetTimeManager().serverTime;
				}
				playerBaseInfo.power = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_AP_MAX:
				playerBaseInfo.powerMax = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_HONOUR:
				playerBaseInfo.honour = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_GONG:
				playerBaseInfo.gong = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_JADE:
				playerBaseInfo.jade = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_SOUL:
				playerBaseInfo.soul = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_EXPLOIT:
				playerBaseInfo.exploit = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_RELIVE:
				playerBaseInfo.resurrection = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_VIP_EXP:
				// VIP exp is only ever raised, never lowered, by these messages.
				if ((int)msg.value > playerBaseInfo.vipExp)
				{
					playerBaseInfo.vipExp = (int)msg.value;
				}
				break;
			case (ushort)RoleAttrType.RA_NATION_CONTRIBUTE:
				playerBaseInfo.nationContribute = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_EQUIPBENEDICTION:
				playerBaseInfo.dwEquipBenediction = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_TALENTCOIN:
				playerBaseInfo.talentCoin = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_LEAGUE_ID:
				playerBaseInfo.leagueID = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_NATION_ID:
				playerBaseInfo.campID = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_CAMP_SCORE:
				playerBaseInfo.campScore = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_CAMP_GRAIN_CAR:
				playerBaseInfo.campGrainCar = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_FLAG_LEVEL:
				playerBaseInfo.guildFlagLevel = (int)msg.value;
				break;
			case (ushort)RoleAttrType.RA_PICID:
				playerBaseInfo.playerPicID = msg.value;
				break;
			case (ushort)RoleAttrType.RA_AP_BUY_NUM:
				// Buy counters are bytes, so the unchecked cast keeps only the low 8 bits: 300
				// becomes 44.
				playerBaseInfo.powerBuyCount = (byte)msg.value;
				break;
			case (int)RoleAttrType.RA_STAMINA_BUY_NUM:
				playerBaseInfo.staminaBuyCount = (byte)msg.value;
				break;
			case (int)RoleAttrType.RA_BUYGOLD_USED_COUNT:
				playerBaseInfo.goldBuyCount = (byte)msg.value;
				break;
			case (int)RoleAttrType.RA_HEROMOENY:
				playerBaseInfo.dwHeroCoin = (int)msg.value;
				break;
			default:
				break;
		}
		Facade.SendNotification((int)MsgID.MSG_NOTIFY_USER_INFO, false);
		Facade.SendNotification((int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO, msg.type);
	}

	/// <summary>
	/// Pending purchase context set by SetDiamondUse and consumed by the next diamond update in
	/// _handleUpdateDiamond.
	/// </summary>
	private DiamondUse diamondUseType;
	private int itemCount;
	private int itemCurrency;
	private int buyTimes;

	/// <summary>
	/// Call it before sending the purchase request, so the diamond update that follows can be
	/// reported with the right item and price. buyTimes is kept until the next call.
	/// </summary>
	public void SetDiamondUse(DiamondUse useType, int count, int currency, int buyTimes = 0)
	{
		diamondUseType = useType;
		itemCount = count;
		itemCurrency = currency;
		this.buyTimes = buyTimes;
	}

	/// <summary>
	/// With a pending context, it reports the spend to analytics and the SDK. CAMP_THROUGH reports
	/// the actual drop and clears the context. CAMP_TALENTCHOOSECARD_CONTINUS reports the actual
	/// drop but keeps the context, so later drops are reported too. Every other type is reported
	/// only when the drop equals count × price (10 × 20 = 200, diamonds 1000 to 800), and its
	/// context is cleared even on a mismatch.
	/// </summary>
	private void _handleUpdateDiamond(long value)
	{
		if (diamondUseType != DiamondUse.NULL)
		{
			if (diamondUseType == DiamondUse.CAMP_THROUGH)
			{
				int subValue = playerBaseInfo.diamond - (int)value;
				if (subValue > 0)
				{
					TDGAItem.OnPurchase(diamondUseType.ToString("G"), 1, subValue);
					Game.GetSDKProxy().TJUserInfo_Buy((int)diamondUseType, subValue);
				}
				diamondUseType = DiamondUse.NULL;
				itemCount = 0;
				itemCurrency = 0;
			}
			//重造是随机钻石
			else if (diamondUseType == DiamondUse.CAMP_TALENTCHOOSECARD_CONTINUS)
			{
				int subValue = playerBaseInfo.diamond - (int)value;
				if (subValue > 0)
				{
					TDGAItem.OnPurchase(diamondUseType.ToString("G"), 1, subValue);
					Game.GetSDKProxy().TJUserInfo_Buy((int)diamondUseType, subValue);
				}
			}
			else
			{
				int checkValue = itemCount * itemCurrency;
				if (playerBaseInfo.diamond - (int)value == checkValue)
				{
					if (buyTimes == 0)
					{
						TDGAItem.OnPurchase(diamondUseType.ToString("G"), itemCount, itemCurrency);
					}
					else
					{
						// A nonzero buyTimes is appended to the item name: BUY_AP with 3 is
						// reported as "BUY_AP3".
						TDGAItem.OnPurchase(diamondUseType.ToString("G") + buyTimes.ToString(), itemCount, itemCurrency);
					}
					Game.GetSDKProxy().TJUserInfo_Buy((int)diamondUseType, itemCount * itemCurrency);
				}
				diamondUseType = DiamondUse.NULL;
				itemCount = 0;
				itemCurrency = 0;
			}
		}
		// Always computed as old minus new, so it is positive when diamonds are spent and negative
		// when gained (800 to 1000 gives -200), and passed to promotions and
		// PLAYER_DIAMOND_CHANGE.
		int subValue1 = playerBaseInfo.diamond - (int)value;
		playerBaseInfo.diamond = (int)value;
		PromotionsProxy promotionsProxy = Facade.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
		promotionsProxy.SetServerDiffGold(subValue1);
		Facade.SendNotification(GameCommand.PLAYER_DIAMOND_CHANGE, subValue1);
	}

	public void Send()
	{
		// Re-broadcasts the incremental update notice without changing any data.
		Facade.SendNotification((int)MsgID.MSG_NOTIFY_USER_INFO, false);
	}

	/// <summary>
	/// 购买消耗品
	/// </summary>
	public void SendBuyConsumableType(byte type,byte count)
	{
		NGReqBuyConsumable req = new NGReqBuyConsumable();
		req.consumableType = type;
		// count is a byte, so one request covers at most 255.
		req.count = count;
		
		MemoryStream stream = CommonFunc.GetMSGStream(req);
		Game.GetNetManager().SendProtocolToGS(stream, (int)MsgID.NG_REQ_BUY_CONSUMABLE);
		req = null;
		stream = null;
	}

	public void ReqModPic(ulong tid)
	{
		SanGuo.Protocol.NGReqModPic req = new SanGuo.Protocol.NGReqModPic();
		req.tid = (uint)tid;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqModPic>(req);
		Game.GetNetManager().SendProtocolToGS(stream, (int)MsgID.MSG_REQ_MOD_PIC);
		req = null;
		stream = null;
	}

	public void ReqModNick(string name)
	{
		playerNewName = name;
		NGReqModNick req = new NGReqModNick();
		req.newName = name;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqModNick>(req);
		Game.GetNetManager().SendProtocolToGS(stream, (int)MsgID.MSG_REQ_MOD_NICK);
		stream = null;
		req = null;
	}

	public void ReqActCode(string code)
	{
		NGReqActCode actCode = new NGReqActCode();
		actCode.redeemCode = code;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqActCode>(actCode);
		Game.GetNetManager().SendProtocolToGS(stream, (int)MsgID.MSG_REQ_ACT_CODE);
		actCode = null;
		stream = null;
	}

	public void ReqCollectModultTips()
	{
		// Sent with no body; the same holds for the other bodiless requests below.
		Game.GetNetManager().SendProtocolToGS(null, (int)MsgID.NG_REQ_COLLECT_MODULE);
	}

	/// <summary>
	/// 设置推送开关
	/// </summary>
	public void SengReqEnablePush(List<NGTCodeBackItem> list)
	{
		// The ack carries no list, so a copy is kept in tempList for NG_ACK_ENABLE_PUSH to merge.
		// A second call before the ack replaces that copy.
		SanGuo.Protocol.NGTPushList req = new SanGuo.Protocol.NGTPushList();
		req.list.AddRange(list);

		tempList.Clear();
		tempList.AddRange(list);

		MemoryStream stream = CommonFunc.GetMSGStream<SanGuo.Protocol.NGTPushList>(req);
		Game.GetNetManager().SendProtocolToGS(stream, (int)MsgID.NG_REQ_ENABLE_PUSH);
		req = null;
		stream = null;
	}

	public void SendReqPushList()
	{
		// The reply NG_ACK_PUSH_LIST goes through HandlePushList.
		Game.GetNetManager().SendProtocolToGS(null, (int)MsgID.NG_REQ_PUSH_LIST);
	}

	private void HandlePushList(List<NGTCodeBackItem> curPushlist)
	{
		// Defaults are built first so a partial server list can be merged into a full one.
		InitPush();
		CombineList(curPushlist);
	}

	private List<NGTCodeBackItem> tempList;
	/// <summary>
	/// Runs only while pushList is empty. It builds one entry per SysSwitch row with tids 1 to the
	/// row count: Music and SoundEffect come from the audio manager, FightEffect is 1 only in
	/// Perfect graphic mode, and other rows use the table default. A tid with no row gets count 0.
	/// </summary>
	private void InitPush()
	{
		if (pushList.Count == 0)
		{
			pushList.Clear();
			for (int a = 1; a <= DBStore.instance.SysSwitchDic().Count; a++)
			{
				NGTCodeBackItem item = new NGTCodeBackItem();
				item.tid = (uint)a;
				SysSwitch dbData = DBStore.instance.getSysSwitch(a);
				item.count = 0;
				if (dbData != null)
				{
					item.count = (uint)dbData.Default;
					if (dbData.Key.Equals("Music"))
					{
						item.count = (uint)(Game.GetAudioManager().isPlayMusic ? 1 : 0);
					}
					else if (dbData.Key.Equals("SoundEffect"))
					{
						item.count = (uint)(Game.GetAudioManager().isPlayEffectAudio ? 1 : 0);
					}
					else if (dbData.Key.Equals("FightEffect"))
					{
						bool value = false;
						if (GameConfig.Instance.graphicPerformanceMode == GameConfig.GraphicPerformanceMode.Perfect)
						{
							value = true;
						}
						item.count = (uint)(value ? 1 : 0);
					}
				}

				pushList.Add(item);
			}
		}
	}

	/// <summary>
	/// A nonempty server list shorter than pushList is treated as overrides matched by tid, and
	/// unmatched tids are ignored: with 8 local and 3 server entries, three counts change. A list
	/// of equal or greater length replaces pushList, and an empty one leaves it alone. pushDic is
	/// rebuilt afterwards, and a later duplicate tid wins.
	/// </summary>
	private void CombineList(List<NGTCodeBackItem> serverList)
	{
		if (serverList.Count != 0 && serverList.Count < pushList.Count)
		{
			foreach (NGTCodeBackItem item in serverList)
			{
				for (int a = 0; a < pushList.Count; a++)
				{
					if (pushList[a].tid == item.tid)
					{
						pushList[a].count = item.count;
						break;
					}
				}
			}
		}
		else if (serverList.Count != 0)
		{
			pushList.Clear();
			pushList.AddRange(serverList);

		}
		pushDic.Clear();
		foreach (NGTCodeBackItem i in pushList)
		{
			pushDic[i.tid] = i;
		}
	}

	public void SendReqGetBun()
	{
		Game.GetNetManager().SendProtocolToGS(null, (int)MsgID.NG_REQ_BUN);
	}

	public void SendReqGetBunState()
	{
		// The reply NG_NTY_BUNSTATE_GET is stored in bunState.
		Game.GetNetManager().SendProtocolToGS(null, (int)MsgID.SG_REQ_BUN_GET);
	}

	public void SendReqWareFareStatus()
	{
		// The reply replaces wareFareStatus; the reward ack below adjusts it locally.
		Game.GetNetManager().SendProtocolToGS(null, (int)MsgID.MSG_WAREFARE_STATUS_REQ);
	}

	public void SendReqWareFareReward()
	{
		Game.GetNetManager().SendProtocolToGS(null, (int)MsgID.MSG_WAREFARE_REWARD_REQ);
	}

	#endregion

	#region SDK

	private void DealAfterLoginNotify()
	{
		// Runs on each login. The creation-time request goes out at once, before the two delayed
		// blocks.
		SendReqGetBuffByKey(USER_CREATE_TIME);
		Game.GetTimeManager().TimeDelay((float)3.0, () => {
			RecordUserLoginServers();
			GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
			// For a new user, it completes the guide mission, records the guide point and clears
			// isNewUser. Device-info fields are posted to the ad URL only when both the decoded
			// info and the URL are present.
			if (isNewUser)
			{
				TDGAMission.OnCompleted(GuideWnd.GUIDE_STEP.NEW_ROLE.ToString("G"));
				gameServerProxy.SendRecordGuidePoint((byte)EClientGuidePoint.CLIENTGUIDEPOINT_CREATE_ROLE);
				isNewUser = false;
				string deviceInfo = SDKProxy.SendAndReturnDeviceInfo();
				if(!string.IsNullOrEmpty(deviceInfo))
				{
					WWWForm form = new WWWForm();
					Hashtable deviceInfoHash = (Hashtable)MiniJSON.jsonDecode(deviceInfo);
					if(deviceInfoHash != null)
					{
						foreach(DictionaryEntry entry in deviceInfoHash)
						{
							form.AddField(entry.Key.ToString(), entry.Value.ToString());
						}

						if(!string.IsNullOrEmpty(ClientConfig.instance.adRecordURL))
						{
							Game.GetNetManager().ReqPostHttpURL(ClientConfig.instance.adRecordURL, form.data);
						}
					}
				}
			}
			gameServerProxy.SendRecordDeviceInfo();
			CollectError.SendLocalErrorToServerAsyn(playerBaseInfo.userID.ToString(), Game.GetSDKProxy().userID, (int)GameLobbyProxy.loginServerID);

		}, null);

		Game.GetTimeManager().TimeDelay((float)5.0, () =>
		{
			GameLobbyProxy gameLobbyProxy = Facade.RetrieveProxy(GameLobbyProxy.NAME) as GameLobbyProxy;
			// The analytics account is created here, so level changes before this point are not
			// forwarded to it.
			tdGaAccount = TDGAAccount.SetAccount(mPlayerBaseInfo.userID.ToString());
			tdGaAccount.SetAccountName(mPlayerBaseInfo.name);
			tdGaAccount.SetLevel(mPlayerBaseInfo.level);
			tdGaAccount.SetGameServer(gameLobbyProxy.PropLobbyCountInfo.gameServerType.ToString());
			Game.GetSDKProxy().TJUserInfo_Login();
			VIPProxy.VerificationPayBill();
			Game.GetAPNComponent().isLogin = true;
			Game.GetAPNComponent().SendNotifyDeviceID();
		},null);
		
	}

	#endregion

	#region 前端扣rold的判断

	/// <summary>
	/// Returns false only when a listed type's cached value is below need; a value equal to need
	/// passes. Types not in the switch return true, so an unchecked type never blocks.
	/// </summary>
	public bool PlayerInfoCheck(ErrorCodeWnd.CoinType type, int need)
	{
		switch (type)
		{
			case ErrorCodeWnd.CoinType.DIAMOND:
				if (mPlayerBaseInfo.diamond < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.GOLD:
				if (mPlayerBaseInfo.silver < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.AP:
				if (mPlayerBaseInfo.power < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.STAMINA:
				if (mPlayerBaseInfo.stamina < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.GONG:
				if (mPlayerBaseInfo.gong < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.HONOUR:
				if (mPlayerBaseInfo.honour < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.JADE:
				if (mPlayerBaseInfo.jade < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.VIP_LEVEL:
				if (mPlayerBaseInfo.vipLevel < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.SOUL:
				if (mPlayerBaseInfo.soul < need)
				{
					return false;
				}
				break;
			case ErrorCodeWnd.CoinType.HERO_COIN:
				if (mPlayerBaseInfo.dwHeroCoin < need)
				{
					return false;
				}
				break;
		}
		return true;
	}

	/// <summary>
	/// Maps numeric codes to cached values. Codes not listed, such as 7, 9, 13 or 14, return 0.
	/// </summary>
	public int RoleAttr(int type)
	{
		int value = 0;
		switch (type)
		{
			case 1:
				value = mPlayerBaseInfo.diamond;
				break;
			case 2:
				value = mPlayerBaseInfo.silver;
				break;
			case 3:
				value = mPlayerBaseInfo.power;
				break;
			case 4:
				value = mPlayerBaseInfo.stamina;
				break;
			case 5:
				value = mPlayerBaseInfo.exploit;
				break;
			case 6:
				value = mPlayerBaseInfo.honour;
				break;
			case 8:
				value = mPlayerBaseInfo.jade;
				break;
			case 10:
				value = mPlayerBaseInfo.soul;
				break;
			case 11:
				value = mPlayerBaseInfo.nationContribute;
				break;
			case 12:
				value = mPlayerBaseInfo.gong;
				break;
			case 15:
				value = mPlayerBaseInfo.dwEquipBenediction;
				break;
			case 16:
				value = mPlayerBaseInfo.talentCoin;
				break;
		}
		return value;
	}

	public enum CoinType
	{
		DIAMOND = 1,//钻石
		GOLD = 2,//金币
		AP = 3,//斗酒
		STAMINA = 4,//体力
		EXPLOIT = 5,//战功
		HONOUR = 6,//名望
		MAINHEROEXP = 7,//武将经验
		JADE = 8,//玉符
		FODDER = 9,//技能点数
		SOUL = 10,//怨气
		NATION_CONTRIBUTE = 11,//抗击贡献
		GONG = 12,//功勋
		VIP_EXP = 13,//VIP经验
		HERO_EXP = 14,//英雄经验
		HEROMOENY = 15,//英雄升级材料
		EXPMOENY = 16,//经验卡
	}

	//购买枚举类型
	public enum ConsumableType
	{
		INIT = 0,
		/// <summary>
		/// 斗酒
		/// </summary>
		AP = 1,
		/// <summary>
		/// 体力
		/// </summary>
		STAMINA = 2,
		/// <summary>
		/// 金币
		/// </summary>
		GOLD = 3,

		UNKNOW = 4
	}

	public enum DiamondUse
	{
		/// <summary>
		/// Member names go to analytics through ToString("G") and numeric values to TJUserInfo_Buy,
		/// so renaming or renumbering changes the reported data. NULL means no purchase is pending.
		/// </summary>
		NULL = 0,
		BUY_AP = 1,
		BUY_STAMINA = 2,
		BUY_GOLD = 3,
		CHANGE_NICKNAME = 4,
		WOLRD_SPEAK = 5,
		BUY_VIPGIFT = 6,
		RESET_PVE_FIGHTCOUNT = 7,
		ONE_RECRUIT = 8,
		TEN_RECRUIT = 9,
		DIAMOND_SHOP = 10,
		EXPLOIT_SHOP_RESET = 11,
		HONOUR_SHOP_RESET = 12,
		ARMY_SHOP_RESET = 13,
		ARMY_BATTLE_SHOP_RESET = 14,
		NC_SHOP_RESET = 15,
		PEERLESS_SHOP_RESET = 16,
		JADE_SHOP_REFRSH = 17,
		MAGICALBOX_ONE = 18,
		MAGICALBOX_TEN = 19,
		ARMY_CREATE = 20,
		ARMY_CHANGENAME = 21,
		ARMY_DONATION = 22,
		LIMIT_ONE_RECRUIT = 23,
		LIMIT_TEN_RECRUIT = 24,
		ACTIVE_ONE_RECRUIT = 25,
		ACTIVE_TEN_RECRUIT = 26,
		CAMP_CHANGE = 27,
		CAMP_HIGH_LEVE_MINE = 28,
		CAMP_THROUGH_RESET = 29,
		CAMP_THROUGH = 30,
		CAMP_TRANSPORT_FOOD = 31,
		CAMP_ROB_FOOD = 32,
		CAMP_TALENTCHOOSECARD = 33,
		CAMP_TALENTCHOOSECARD_CONTINUS = 34,
		CAMP_TALENTCHOOSECARD_RESET = 35,
		CAMP_BETTLE_HUANYIN = 36,
		CAMP_BATTLE_TUJIN = 37,
		CAMP_BATTLE_JIAOZHEN = 38,
		CAMP_BATTLE_FUHUO = 39,
		CAMP_BATTLE_TASK_REFRESH = 40,
		ARMY_HUANYIN = 41,
		ARMY_FUHUO = 42,
		ARMY_BUYCOLONEL = 43,
		TRIAL_FUHUO = 44,
		TOP_ARENA_BUYCOUNT = 45,
		ARENA_BUY_COUNT = 46,
		SEVEN_GIFT_BUY = 47,
		JIJIN_BUY = 48,
		HUIGUI_BUY = 49,
		JUBAOPEN = 50,
		DAZHUANPAN = 51,
		DAZHUANPAN10 = 52
	}

	public enum RoleAttrType
	{
		/// <summary>
		/// Values are compared with msg.type in HandleUpdateRoleInfo. Types with no case there,
		/// such as RA_SEX or RA_BATTLE_POWER, change nothing but still trigger the two trailing
		/// notifications.
		/// </summary>
		RA_NONE = 0,//无效的属性类型
		RA_ROLEID = 1,// 玩家ID 所有玩家当前唯一的, 角色创建后不可修改 
		RA_PICID = 2,// 图像id 
		RA_DIAMOND = 3,// 钻石数量 （单位 粒）
		RA_GOLD = 4,// 金币数量 
		RA_SEX = 5,// 性别  1 男  2 女 
		RA_EXP = 6,// 当前等级经验 （玩家当前等级累积经验）
		RA_LEVEL = 7,// 当前等级 
		RA_LOGOUT_TIME = 8,// 登出时间
		RA_VIP_EXP = 9,// vip当前等级经验（玩家当前等级累积经验） 
		RA_VIP_LEVEL = 10,// vip等级
		RA_AP = 11,// 斗酒数量, 剩余ap 
		RA_AP_ITEM_NUM = 12,// 用斗酒丹转化的ap 
		RA_AP_BUY_NUM = 13,// 购买ap的次数
		RA_AP_MAX = 14,// 当前ap系统上限 
		RA_STAMINA = 15,// 体力数量 
		RA_STAMINA_MAX = 16,// 当前体力系统上限 
		RA_GONG = 17,// 功勋数量 
		RA_HONOUR = 18,// 名望数量 
		RA_CREATE_TIME = 19,// 创建时间
		RA_JADE = 20,// 玉符数量 
		RA_ATFIRST_APRTIME = 21,// 首次ap时间
		RA_ATSECOND_APTIME = 22,// 第二次ap时间
		RA_ATFIRST_STAMINATIME = 23,// 首次体力时间
		RA_ATSECOND_STAMINATIME = 24,// 第二次体力时间 
		RA_APPILL = 25,// 斗酒丹个数
		RA_STAMINAPILL = 26,// 体力丹个数
		RA_SOUL = 27,// 怨气
		RA_APFRIEND = 28,// 友情斗酒丹个数
		RA_LAST_CHAT_TIME = 29,// 玩家最后聊天时间（存储用）
		RA_EXPLOIT = 30,// 战功 
		RA_RELIVE = 31,// 复活次数
		RA_BATTLE_POWER = 32,// 战斗力数量 
		RA_FODDER = 33,// 技能点数量 
		RA_NATION_CONTRIBUTE = 34,// 抗击贡献 
		RA_LEAGUE_ID = 35,// 帮派ID
		RA_NATION_ID = 36,// 阵营ID
		RA_CAMP_SCORE = 37,// 阵营积分
		RA_CAMP_GRAIN_CAR = 38,// 阵营粮草车
		RA_FLAG_LEVEL = 39,// 阵旗等级
		RA_STAMINA_BUY_NUM = 40,// 购买体力的次数
		RA_APBUY = 41,// AP购买次数计数
		RA_STAMINABUY = 42,// 体力购买次数计数
		RA_APBUY_TODAY = 43,// AP用尽且以购买次数
		RA_STAMINABUY_TODAY = 44,// 体力用尽且已购买次数
		RA_MAIN_HERO_ID = 45,// 主角武将id
		RA_BUYGOLD_USED_COUNT = 46,//金币购买使用计数

		RA_HEROMOENY = 147,//武将掉落金币

		RA_EQUIPBENEDICTION = 150,//装备微操值
		RA_TALENTCOIN = 151,//佣兵刷新资源

	}
	#endregion
}
