/*
 * Sends requests for a tower-style mode to the game server and, through HandleMSG, turns the
 * matching replies into cached state and notifications. Each Send method writes a request, and its
 * reply arrives under an ID registered in ListMSGInterests. The Retrun handlers decode the reply,
 * update fields such as mGetStarBaseInfo, mTowerAwardList, mNPCDieList or the rank caches, and
 * raise a notification. Some flows chain: a reset reply asks for base info again, and a rank reply
 * sends a second request for role forms whose reply completes the rank list. Fight context stored
 * by SendAckGetStarFight is read back when its reply arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GetStarProxy : NetProxy
{
	/// <summary>
	/// Pairs the two fight log records kept per monster, with lowpower taken from entries of type 1
	/// and lowround from entries of type 2, as filled by GetTGetStarRankList.
	/// </summary>
	public class GetStarFightLog
	{
		public TFightLog lowpower = new TFightLog();

		public TFightLog lowround = new TFightLog();
	}

	/// <summary>
	/// One leaderboard row: the entry from the rank reply, plus the role's formation data, which
	/// the later forms reply fills in.
	/// </summary>
	public class GetStarRankInfo
	{
		public TGetStarRank roleRank = new TGetStarRank();

		public ShowInfoWithFormsList roleform = new ShowInfoWithFormsList();
	}

	public static string NAME = "GetStarProxy";

	public GetStarProxy() : base(NAME)
	{
		mTowerAwardList = new List<TGiftList>();
		mNPCDieList = new Dictionary<uint, uint>();
		mTGetStarRankinfoList = new List<GetStarRankInfo>();
		mTGetStarRankinfoDic = new Dictionary<uint, GetStarRankInfo>();
		mGetStarFightLogList = new Dictionary<uint, GetStarFightLog>();
		// Reply IDs this proxy handles, each with a case in HandleMSG; every Send method shown
		// uses the ID one below its reply, for example 61441 for 61442.
		mListMSGInitersts = new List<int> { 61442, 61444, 61446, 61454, 61450, 61456, 61452, 61458, 61460, 45578 };
	}

	private List<int> mListMSGInitersts;

	public bool isRecvData;

	public bool isShowFightReport;

	public NGAckGetStarBaseInfo mGetStarBaseInfo;

	/// <summary>
	/// One entry per award layer from the local award table, with the server's status copied on;
	/// status 1 is what CanGetGiftGetStar counts, and a claim reply sets 2.
	/// </summary>
	public List<TGiftList> mTowerAwardList;

	public NGAckGetStarSweet mGetStarSweet;

	public NGAckGetStarFightLog mGetStarFightLog;

	/// <summary>
	/// Monster IDs whose status is 2, stored as both key and value; filled only from the first
	/// base-info reply and cleared on reset.
	/// </summary>
	public Dictionary<uint, uint> mNPCDieList;

	public int mNowWartoNPC;

	public int mGetStarNowFloor;

	/// <summary>
	/// Copied from mGetStarNowFloor only while still zero, so later base-info replies leave it
	/// unchanged.
	/// </summary>
	public int mGetStarNowFloorShow;

	public NGAckGetStarRank mTGetStarRank;

	public List<GetStarRankInfo> mTGetStarRankinfoList;

	/// <summary>
	/// Rank rows keyed by user ID so the forms reply can find its row; mTGetStarRankinfoList is
	/// rebuilt from its values.
	/// </summary>
	private Dictionary<uint, GetStarRankInfo> mTGetStarRankinfoDic;

	private Dictionary<uint, GetStarFightLog> mGetStarFightLogList;

	public bool mOpenGetStarFightLog;

	/// <summary>
	/// Saved by SendAckGetStarGift and handed to RecyclingProxy when the gift reply arrives; each
	/// send replaces it.
	/// </summary>
	private ErrorCodeWnd.ItemCoinCollect itemCoinCollect;

	public bool inFight;

	public uint curFightLayer;

	public uint curMonsterID;

	private uint monsterNum;

	/// <summary>
	/// Copy of the heroes in the last fight request, so later changes to the caller's list do not
	/// alter what the fight reply saves.
	/// </summary>
	private List<uint> getStarHero;

	private uint giftID;

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInitersts;
	}

	/// <summary>
	/// The body is cast with as, so a body of another type reaches a handler as null, which each
	/// handler checks before reading it.
	/// </summary>
	public override void HandleMSG(INotification notification)
	{
		NetEventData netEventData = notification.Body as NetEventData;
		switch (notification.ID)
		{
		case 61442:
			RetrunAckGetStarBaseInfo(netEventData);
			break;
		case 61444:
			RetrunAckGetStarSweet(netEventData);
			break;
		case 61446:
			RetrunAckGetStarReset(netEventData);
			break;
		case 61454:
			RetrunAckGetStarGift(netEventData);
			break;
		case 61450:
			RetrunAckGetStarFight(netEventData);
			break;
		case 61456:
			RetrunAckGetStarCommitFight(netEventData);
			break;
		case 61452:
			RetrunAckGetStarFightLog(netEventData);
			break;
		case 61458:
			RetrunAckGetStarRank(netEventData);
			break;
		case 61460:
			RetrunAckGetStarBattleReport(netEventData);
			break;
		case 45578:
			RetrunAckGetStarRankInfo(netEventData);
			break;
		}
	}

	public void SendAckGetStarBaseInfo(uint unLayer)
	{
	}

	/// <summary>
	/// Rebuilds the per-monster pairing from mGetStarFightLog, so a fight log reply must have
	/// arrived first. Entries of other types are skipped, and a later entry for the same monster
	/// and type replaces an earlier one. Example: entries (monster 7, type 1), (monster 7, type 2)
	/// and (monster 9, type 1) give two rows, 7 with both records and 9 with lowround left as a
	/// fresh empty record.
	/// </summary>
	public List<GetStarFightLog> GetTGetStarRankList()
	{
		mGetStarFightLogList.Clear();
		for (int i = 0; i < mGetStarFightLog.vecFihtLogList.Count; i++)
		{
			if (mGetStarFightLog.vecFihtLogList[i].unType == 1)
			{
				if (!mGetStarFightLogList.ContainsKey(mGetStarFightLog.vecFihtLogList[i].unMonster))
				{
					mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster] = new GetStarFightLog();
				}
				mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster].lowpower = mGetStarFightLog.vecFihtLogList[i];
			}
			else if (mGetStarFightLog.vecFihtLogList[i].unType == 2)
			{
				if (!mGetStarFightLogList.ContainsKey(mGetStarFightLog.vecFihtLogList[i].unMonster))
				{
					mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster] = new GetStarFightLog();
				}
				mGetStarFightLogList[mGetStarFightLog.vecFihtLogList[i].unMonster].lowround = mGetStarFightLog.vecFihtLogList[i];
			}
		}
		// Returns a new list, so callers keep their rows when the dictionary is cleared on the
		// next call.
		return new List<GetStarFightLog>(mGetStarFightLogList.Values);
	}

	public void SendAckGetStarBaseInfo()
	{
		Game.GetNetManager().SendProtocolToGS(null, 61441, 4);
	}

	public bool CanGetGiftGetStar()
	{
		for (int i = 0; i < mTowerAwardList.Count; i++)
		{
			if (mTowerAwardList[i].unStatus == 1)
			{
				return true;
			}
		}
		return false;
	}

	public bool CanSweepGetStar()
	{
		if (GetSweepGetStarLessTime() > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sweeps left are the VIP-level maximum minus unRemainSweetCount, which each sweep reply
	/// increments. Example: a maximum of 5 and a count of 2 give 3. Before base info arrives it
	/// returns 0, so CanSweepGetStar is false.
	/// </summary>
	public int GetSweepGetStarLessTime()
	{
		if (mGetStarBaseInfo == null)
		{
			return 0;
		}
		PlayerProxy playerProxy = base.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		VIPProxy vIPProxy = base.Facade.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		return vIPProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.GetStarQuickCountMax) - (int)mGetStarBaseInfo.unRemainSweetCount;
	}

	/// <summary>
	/// Rebuilds mTowerAwardList from the local award table with status 0, then copies each server
	/// gift status onto the entry with the same layer. Layers the server does not list stay 0, and
	/// server layers missing from the table are dropped.
	/// </summary>
	private void RetrunAckGetStarBaseInfo(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckGetStarBaseInfo nGAckGetStarBaseInfo = new NGAckGetStarBaseInfo();
			CommonFunc.ReadMSGByStream(nGAckGetStarBaseInfo, data.buf);
			// True only while no base info is stored, so the reload after a reset finds it set and
			// leaves mNPCDieList empty.
			bool firstReply = false;
			if (mGetStarBaseInfo == null)
			{
				firstReply = true;
			}
			mGetStarBaseInfo = nGAckGetStarBaseInfo;
			mTowerAwardList.Clear();
			using (Dictionary<int, TowerAward>.ValueCollection.Enumerator enumerator = DBStore.instance.TowerAwardDic().Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TowerAward current = enumerator.Current;
					TGiftList tGiftList = new TGiftList();
					tGiftList.unLayer = (uint)current.TowerId;
					tGiftList.unStatus = 0u;
					mTowerAwardList.Add(tGiftList);
				}
			}
			for (int i = 0; i < mGetStarBaseInfo.vecGift.Count; i++)
			{
				for (int j = 0; j < mTowerAwardList.Count; j++)
				{
					if (mGetStarBaseInfo.vecGift[i].unLayer == mTowerAwardList[j].unLayer)
					{
						mTowerAwardList[j].unStatus = mGetStarBaseInfo.vecGift[i].unStatus;
					}
				}
			}
			mGetStarNowFloor = (int)mGetStarBaseInfo.unCurLayer;
			if (mGetStarNowFloorShow == 0)
			{
				mGetStarNowFloorShow = mGetStarNowFloor;
			}
			// Sorts the monsters in place by ascending ID before listeners read them.
			mGetStarBaseInfo.vecMonster.Sort(CompareList);
			if (firstReply)
			{
				for (int k = 0; k < mGetStarBaseInfo.vecMonster.Count; k++)
				{
					if (mGetStarBaseInfo.vecMonster[k].unMosterStatus == 2)
					{
						mNPCDieList[mGetStarBaseInfo.vecMonster[k].unMosterID] = mGetStarBaseInfo.vecMonster[k].unMosterID;
					}
				}
			}
			SendNotification(61442);
		}
	}

	private int CompareList(TCurMonsterList b, TCurMonsterList a)
	{
		return b.unMosterID.CompareTo(a.unMosterID);
	}

	public void SendAckGetStarSweet()
	{
		Game.GetNetManager().SendProtocolToGS(null, 61443, 4);
	}

	private void RetrunAckGetStarSweet(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckGetStarSweet nGAckGetStarSweet = new NGAckGetStarSweet();
			CommonFunc.ReadMSGByStream(nGAckGetStarSweet, data.buf);
			mGetStarSweet = nGAckGetStarSweet;
			// Counts the sweep locally so GetSweepGetStarLessTime drops by one without new base
			// info; this needs mGetStarBaseInfo to be set already.
			mGetStarBaseInfo.unRemainSweetCount++;
			SendNotification(61444);
		}
	}

	public void SendAckGetStarReset()
	{
		Game.GetNetManager().SendProtocolToGS(null, 61445, 4);
	}

	private void RetrunAckGetStarReset(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			// The base-info reply to this follow-up request is what raises the 61442 notification.
			mNPCDieList.Clear();
			SendAckGetStarBaseInfo();
		}
	}

	public void SendAckGetStarGift(uint unLayer, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
	{
		itemCoinCollect = itemCoinCollect1;
		NGReqGetStarGift nGReqGetStarGift = new NGReqGetStarGift();
		nGReqGetStarGift.unLayer = unLayer;
		MemoryStream msgStream = CommonFunc.GetMSGStream(nGReqGetStarGift);
		Game.GetNetManager().SendProtocolToGS(msgStream, 61453, 4);
		Debug.Log("Send.ms = " + msgStream);
		msgStream = null;
		nGReqGetStarGift = null;
	}

	private void RetrunAckGetStarGift(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckGetStarGift nGAckGetStarGift = new NGAckGetStarGift();
			CommonFunc.ReadMSGByStream(nGAckGetStarGift, data.buf);
			// Marks the claimed layer 2 so CanGetGiftGetStar no longer counts it.
			for (int i = 0; i < mTowerAwardList.Count; i++)
			{
				if (mTowerAwardList[i].unLayer == nGAckGetStarGift.unLayer)
				{
					mTowerAwardList[i].unStatus = 2u;
				}
			}
			RecyclingProxy recyclingProxy = base.Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
			if (recyclingProxy != null && itemCoinCollect != null)
			{
				recyclingProxy.SetFlyGift(itemCoinCollect);
			}
			SendNotification(61454);
		}
	}

	/// <summary>
	/// Stores layer, monster, gift, heroes and monster count for RetrunAckGetStarFight, then sends
	/// the request; only the latest fight is tracked.
	/// </summary>
	public void SendAckGetStarFight(uint unLayer, uint unMonsterID, uint unGiftID, List<uint> list, uint unMonsterNum)
	{
		getStarHero = new List<uint>(list);
		curFightLayer = unLayer;
		curMonsterID = unMonsterID;
		monsterNum = unMonsterNum;
		giftID = unGiftID;
		NGReqGetStarFight msg = new NGReqGetStarFight();
		msg.unLayer = unLayer;
		msg.unMonsterID = unMonsterID;
		msg.unGiftID = unGiftID;
		list.ForEach(delegate(uint x)
		{
			msg.Form.Add(x);
		});
		MemoryStream msgStream = CommonFunc.GetMSGStream(msg);
		Game.GetNetManager().SendProtocolToGS(msgStream, 61449, 4);
		Debug.Log("Send.ms = " + msgStream);
		msgStream = null;
		msg = null;
	}

	private void RetrunAckGetStarFight(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			// Listeners get the raw reply before the formation is saved.
			SendNotification(61450, data);
			PlayerProxy playerProxy = base.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			// Reads six hero IDs, so the request must have been sent with at least six.
			object[] args = new object[6] { getStarHero[0], getStarHero[1], getStarHero[2], getStarHero[3], getStarHero[4], getStarHero[5] };
			// The key joins monsterNum, the tower's AvailableHeroNum and the user ID with no
			// separators. Example: 3, 6 and 1001 give "361001", which stores the heroes as
			// "a,b,c,d,e,f", while "361001Skill" stores the gift ID.
			string key = $"{monsterNum}{DBStore.instance.getTower((int)curMonsterID).AvailableHeroNum}{playerProxy.playerBaseInfo.userID}";
			string value = string.Format("{0},{1},{2},{3},{4},{5}", args);
			PlayerPrefs.SetString(key, value);
			PlayerPrefs.SetString($"{key}Skill", giftID.ToString());
			inFight = true;
		}
	}

	public void SendAckGetStarFightLog(uint unLayer)
	{
		NGReqGetStarFightLog nGReqGetStarFightLog = new NGReqGetStarFightLog();
		nGReqGetStarFightLog.unLayer = unLayer;
		MemoryStream msgStream = CommonFunc.GetMSGStream(nGReqGetStarFightLog);
		Game.GetNetManager().SendProtocolToGS(msgStream, 61451, 4);
		Debug.Log("Send.ms = " + msgStream);
		msgStream = null;
		nGReqGetStarFightLog = null;
	}

	private void RetrunAckGetStarFightLog(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckGetStarFightLog nGAckGetStarFightLog = new NGAckGetStarFightLog();
			CommonFunc.ReadMSGByStream(nGAckGetStarFightLog, data.buf);
			mGetStarFightLog = nGAckGetStarFightLog;
			SendNotification(61452);
		}
	}

	public void SendAckGetStarCommitFight(uint unLayer, uint unMonsterID, byte[] fightbuf)
	{
		NGReqGetStarCommitFight nGReqGetStarCommitFight = new NGReqGetStarCommitFight();
		nGReqGetStarCommitFight.unLayer = unLayer;
		nGReqGetStarCommitFight.unMonsterID = unMonsterID;
		nGReqGetStarCommitFight.fightbuf = fightbuf;
		// The length is narrowed to ushort, so it equals the buffer length only below 65536 bytes.
		nGReqGetStarCommitFight.bufLen = (ushort)fightbuf.Length;
		MemoryStream msgStream = CommonFunc.GetMSGStream(nGReqGetStarCommitFight);
		Game.GetNetManager().SendProtocolToGS(msgStream, 61455, 4);
		Debug.Log("Send.ms = " + msgStream);
		msgStream = null;
		nGReqGetStarCommitFight = null;
	}

	private void RetrunAckGetStarCommitFight(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno != 0)
		{
			SendNotification(61456);
		}
	}

	public void SendAckGetStarBattleReport(uint unLayer, uint unMonsterID, uint uid, uint unType)
	{
		NGReqGetStarBattleReport nGReqGetStarBattleReport = new NGReqGetStarBattleReport();
		nGReqGetStarBattleReport.unLayer = unLayer;
		nGReqGetStarBattleReport.unMonsterID = unMonsterID;
		nGReqGetStarBattleReport.uid = uid;
		nGReqGetStarBattleReport.unType = unType;
		MemoryStream msgStream = CommonFunc.GetMSGStream(nGReqGetStarBattleReport);
		Game.GetNetManager().SendProtocolToGS(msgStream, 61459, 4);
		Debug.Log("Send.ms = " + msgStream);
		msgStream = null;
		nGReqGetStarBattleReport = null;
	}

	private void RetrunAckGetStarBattleReport(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckGetStarBattleReport nGAckGetStarBattleReport = new NGAckGetStarBattleReport();
			CommonFunc.ReadMSGByStream(nGAckGetStarBattleReport, data.buf);
			// The decoded buffer is replayed in the battle scene; nothing is cached and no
			// notification is sent.
			BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
			battleScene.EnterStarFightReport(nGAckGetStarBattleReport.buf);
		}
	}

	public void SendAckGetStarRank(uint curReqPage)
	{
		NGReqGetStarRank nGReqGetStarRank = new NGReqGetStarRank();
		nGReqGetStarRank.pageindex = curReqPage;
		MemoryStream msgStream = CommonFunc.GetMSGStream(nGReqGetStarRank);
		Game.GetNetManager().SendProtocolToGS(msgStream, 61457, 4);
		msgStream = null;
		nGReqGetStarRank = null;
	}

	/// <summary>
	/// Asks for formation info of the given users; dwSessionId comes back in the reply so the
	/// handler can tell which request it answers.
	/// </summary>
	private static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
	{
		NGReqRoleFormsInfo nGReqRoleFormsInfo = new NGReqRoleFormsInfo();
		nGReqRoleFormsInfo.dwSessionId = dwSessionId;
		nGReqRoleFormsInfo.byShowInfoOnly = byShowInfoOnly;
		for (int i = 0; i < forms.Count; i++)
		{
			nGReqRoleFormsInfo.vecUserId.Add(forms[i]);
		}
		MemoryStream msgStream = CommonFunc.GetMSGStream(nGReqRoleFormsInfo);
		Game.GetNetManager().SendProtocolToGS(msgStream, 45577, 4);
		nGReqRoleFormsInfo = null;
		msgStream = null;
	}

	/// <summary>
	/// Caches the page and rebuilds the row dictionary, where a repeated uid keeps its last row. It
	/// then requests formations for every nonzero uid under session 852229. The rank notification
	/// is raised only later, by RetrunAckGetStarRankInfo.
	/// </summary>
	private void RetrunAckGetStarRank(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == 0)
		{
			NGAckGetStarRank nGAckGetStarRank = new NGAckGetStarRank();
			CommonFunc.ReadMSGByStream(nGAckGetStarRank, data.buf);
			mTGetStarRank = nGAckGetStarRank;
			mTGetStarRankinfoDic.Clear();
			foreach (TGetStarRank starrank in nGAckGetStarRank.starrankList)
			{
				GetStarRankInfo getStarRankInfo = new GetStarRankInfo();
				getStarRankInfo.roleRank = starrank;
				mTGetStarRankinfoDic[starrank.uid] = getStarRankInfo;
			}
			List<RoleFormReqForms> list = new List<RoleFormReqForms>();
			for (int i = 0; i < nGAckGetStarRank.starrankList.Count; i++)
			{
				RoleFormReqForms roleFormReqForms = new RoleFormReqForms();
				roleFormReqForms.dwUserId = nGAckGetStarRank.starrankList[i].uid;
				if (roleFormReqForms.dwUserId > 0)
				{
					list.Add(roleFormReqForms);
				}
			}
			SendReqFormsInfoList(852229u, list, 1);
		}
	}

	private void RetrunAckGetStarRankInfo(NetEventData data)
	{
		if (data == null || data.head.uMsgErrno != 0)
		{
			return;
		}
		NGAckRoleFormsInfo nGAckRoleFormsInfo = new NGAckRoleFormsInfo();
		CommonFunc.ReadMSGByStream(nGAckRoleFormsInfo, data.buf);
		// Only replies carrying the session ID sent by RetrunAckGetStarRank are used.
		if (nGAckRoleFormsInfo.dwSessionId != 852229u)
		{
			return;
		}
		foreach (ShowInfoWithFormsList item in nGAckRoleFormsInfo.vecShowInfoWithForms)
		{
			if (mTGetStarRankinfoDic.ContainsKey(item.showInfo.roleId))
			{
				for (int i = 0; i < item.vecFormDetial.Count; i++)
				{
					for (int j = 0; j < item.vecFormDetial[i].heros.Count; j++)
					{
						// Fills a zero fashion ID with the hero's tid.
						if (item.vecFormDetial[i].heros[j].dwFashionId == 0)
						{
							item.vecFormDetial[i].heros[j].dwFashionId = item.vecFormDetial[i].heros[j].tid;
						}
					}
				}
				mTGetStarRankinfoDic[item.showInfo.roleId].roleform = item;
			}
		}
		// Rows whose forms did not arrive keep the empty ShowInfoWithFormsList created with the
		// row.
		mTGetStarRankinfoList.Clear();
		mTGetStarRankinfoList = new List<GetStarRankInfo>(mTGetStarRankinfoDic.Values);
		SendNotification(61458);
	}
}
