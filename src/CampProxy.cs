/*
 * Keeps the client-side state for the camp features and exchanges it with the game server:
 * membership, activity list, rankings, the turn-table draw, camp battles and league PVE. Public
 * Send methods serialize a request with CommonFunc.GetMSGStream and send it to the GS. Replies
 * come back through HandleMSG, which dispatches on the notification id to a private Retrun
 * handler. Each handler checks for a null body and RET_OK, decodes the buffer into a protocol
 * object, updates fields of this proxy and posts a notification to announce the change. Ranking
 * and battle replies carry only role ids, so the handler asks for role show info with a session
 * id. RetrunRolesShowInfo then uses that id to decide which cache to fill and what to notify.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN;
using UnityEngine;
using SanGuo.DB;
public class CampProxy : NetProxy
{

	public bool isRecvData = false;

	/// <summary>
	/// Set to true by HandleMSG when NTY_LEAGUE_HAVE_ITEM arrives; being static, the flag is shared
	/// by every instance.
	/// </summary>
	public static bool mShowGangSignRedDot = false;

	/// <summary>
	/// Last streak reward decoded by RetrunNtyCampStreakRecord, replaced wholesale on each push.
	/// </summary>
	public NGCampFightStreakReward mStreakRecord;

	/// <summary>
	/// Version sent with REQ_CAMP_SCORES; RetrunCampScores only rebuilds its lists when the reply's
	/// version differs from this value.
	/// </summary>
	uint CampScores_version001  = 0;
	/// <summary>
	/// Raw list from the last accepted scores reply; its role ids and scores are also copied into
	/// mWeekListInfo2.
	/// </summary>
	public List<RoleAndScore> CampScoresData;

	/// <summary>
	/// Version sent with REQ_CAMP_TITLES; RetrunAckCampTitles only rebuilds its lists when the
	/// reply's version differs from this value.
	/// </summary>
	uint CampTitles_version001  = 0;
	public List<RoleTitle> CampTitlesData;

	public List<CampScore> CampRolesNumData;

	/// <summary>
	/// Role display info keyed by role id. A key mapped to null means the id has been seen in a
	/// role ranking but its show info has not arrived yet; RetrunRolesShowInfo fills the value for
	/// the ACK_ROLE_RANK session.
	/// </summary>
	public Dictionary<int,RoleShowInfo> mNewRoleShowInfoDic;
	/// <summary>
	/// Sent with each role-rank request and incremented by one on every successful role-rank reply.
	/// </summary>
	uint RoleRank_version001  = 0;
	/// <summary>
	/// Camp id of the most recent role-rank request. The reply carries no camp, so
	/// RetrunAckRoleRank files it under whatever this holds when the reply arrives.
	/// </summary>
	uint RoleRankCampId = 0;
	public int mNtySelfScore = 0;
	
	/// <summary>
	/// Camp id of the most recent camp-rank request, used by RetrunAckCampRank as the inner
	/// dictionary key for the reply.
	/// </summary>
	uint CampRankCampId = 0;
	
	uint RoleRank_version0  = 0;
	uint RoleRank_version1  = 0;

	private int weedpan = 0;

	/// <summary>
	/// Turn-table item list version; only a reply with a different version replaces mTurnListInfo.
	/// </summary>
	uint TurnItems_version0  = 0;
	/// <summary>
	/// Close timeout from the latest turn-item reply, overwritten on every successful reply;
	/// static, so shared across instances.
	/// </summary>
	public static uint mCloseTimeout = 0;
	/// <summary>
	/// Set from the server's turnCount on each item reply and increased by one locally on each
	/// successful roll.
	/// </summary>
	public uint mTurnCount = 0;
	/// <summary>
	/// Sum of itemCount over mTurnListInfo, recomputed after item and roll replies; e.g. slot
	/// counts 2, 0 and 5 give 7.
	/// </summary>
	public uint mAllItemNum = 0;

	/// <summary>
	/// Turn-table event version; only a reply with a different version appends its events.
	/// </summary>
	uint TurnEvent_version0  = 0;

	/// <summary>
	/// Item id of the slot the last roll landed on; left unchanged if that slot had no items left.
	/// </summary>
	public uint RetrunAckTurnRollid = 0;
	/// <summary>
	/// Items and bonuses from the last roll reply, cleared and refilled on each one.
	/// </summary>
	public List<NGReqActGetGiftBonus> mNGReqActGetGiftitems;
	public List<NGReqActGetGiftBonus> mNGReqActGetGiftBonus;

	public int     mTille   = 0;
	public uint    Cardid   = 0;
	/// <summary>
	/// Computed in RetrunAckFightSelf as the office's WarNum minus the remaining fight count.
	/// </summary>
	public int     mCampBattleLessTime   = 0;
	/// <summary>
	/// remainFightCount from the last fight-self reply.
	/// </summary>
	public int     mCampBattleHaveTime   = 0;
	public int     mCampBattlePoints   = 0;
	public int     mCampBattleWinNum   = 0;

	/// <summary>
	/// Opponent from the last fight-select reply, with zero fashion ids already replaced by the
	/// hero tid.
	/// </summary>
	public UserBattleInfo mDCampData;
	public int     mDCampBattleScore   = 0;
	public int     mDCampBattleWinNum   = 0;
	/// <summary>
	/// Battle report bytes written by both the camp fight target reply and the league PVE fight
	/// reply; the later reply overwrites the earlier one.
	/// </summary>
	public static byte[] rep;

	/// <summary>
	/// Rebuilt by RetrunAckLeaguePveList as six default entries overlaid with server data.
	/// </summary>
	public List<TLeaguePve> mLeaguePveList;

	private float timedd = 0;

	/// <summary>
	/// Session tag for show-info requests made for the camp-fight opponent; RetrunRolesShowInfo
	/// matches replies against it.
	/// </summary>
	private const uint CampFightSessionId = 51456;

	/// <summary>
	/// Returns the message ids this proxy registers interest in; the list is built in the
	/// constructor.
	/// </summary>
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInitersts;
	}

	public static string NAME = "CampProxy";
	/// <summary>
	/// Creates the collections that handlers clear or add to. mTurnListInfo, CampScoresData,
	/// CampTitlesData and CampRolesNumData are not created here and stay null until a reply assigns
	/// them.
	/// </summary>
	public CampProxy() : base(NAME)
	{
		mNewRoleShowInfoDic = new Dictionary<int, RoleShowInfo>();
		mNGReqActGetGiftitems = new List<NGReqActGetGiftBonus>();
		mNGReqActGetGiftBonus = new List<NGReqActGetGiftBonus>();
		mLeaguePveList = new List<TLeaguePve>();
		mActIdList = new List<NGCampInfo>();
		mWeekListInfo1 = new List<NGRoleScore>();
		mWeekListInfo2 = new List<NGRoleScore>();
		mWeekDicInfo1 = new Dictionary<uint, SanGuo.Protocol.RoleShowInfo>();
		mWeekDicInfo2 = new Dictionary<uint, SanGuo.Protocol.RoleShowInfo>();
		mActRankDic = new Dictionary<int, Dictionary<int, NGAckCampActCampRank>>();
		mRoleRankDic = new Dictionary<int, Dictionary<int, NGAckCampActRoleRank>>();
		mTurnEventListInfo = new List<CampTurnEvent>();
		mFightRecordListInfo = new List<string>();
		// Besides acks and pushes this also lists REQ_LEAGUE_PVE_LIST, which HandleMSG answers by
		// sending the league PVE list request rather than decoding a reply.
		mListMSGInitersts = new List<int> { (int)CMDGS.ACK_CAMP_JOIN, (int)GSPacketPort.PORT_GC_ROLES_SHOWINFO_ACK, (int)CMDGS.ACK_CAMP_RANK_CAMP_ACT,
			(int)CMDGS.ACK_CAMP_ROLE_RANK, (int)CMDGS.ACK_SELF_TITLE, (int)CMDGS.ACK_CAMP_ACTS, (int)CMDGS.ACK_CAMP_CLOSE_ACTS,
			(int)CMDGS.ACK_CAMP_ITEM_ITEMS, (int)CMDGS.ACK_CAMP_ITEM_EVENT, (int)CMDGS.ACK_CAMP_ITEM_ROLL, (int)CMDGS.ACK_CAMP_FIGHT_SELF,
			(int)CMDGS.ACK_CAMP_FIGHT_SELECT, (int)CMDGS.ACK_CAMP_FIGHT_TARGET, (int)CMDGS.ACK_CAMP_FIGHT_RECORD, (int)CMDGS.NTY_CAMP_FIGHT_RECORD,
			(int)CMDGS.ACK_LEAGUE_PVE_LIST, (int)CMDGS.REQ_LEAGUE_PVE_LIST, (int)CMDGS.NTY_LEAGUE_HAVE_ITEM, (int)CMDGS.ACK_FIGHT_LEAGUE_PVE,
			(int)CMDGS.ACK_CAMP_TURN_OPEN, (int)CMDGS.ACK_CAMP_ACT_SELF_RANK, (int)CMDGS.NTY_CAMP_STREAK_RECORD, (int)CMDGS.NTY_SELF_SCORE,
			(int)CMDGS.ACK_CAMP_ROLES_NUM, (int)CMDGS.ACK_CAMP_TITLES, (int)CMDGS.ACK_CAMP_SCORES };
	}
	/// <summary>
	/// The body is cast with as, so it is null when it is not a NetEventData, and every handler
	/// then does nothing. NTY_LEAGUE_HAVE_ITEM needs no body; it only raises the static red-dot
	/// flag.
	/// </summary>
	public override void HandleMSG (INotification notification)
	{
		NetEventData data = notification.Body as NetEventData;
		if (notification.ID == (int)CMDGS.ACK_CAMP_JOIN)
		{
			RetrunAckCampJoin(data);
			
		}
		else if (notification.ID == (int)GSPacketPort.PORT_GC_ROLES_SHOWINFO_ACK)
		{
			RetrunRolesShowInfo(data);
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_RANK_CAMP_ACT)  //通过返回消息判断排行榜是阵营排行还是角色排行 回传数据
		{
			RetrunAckCampRank(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_ROLE_RANK )
		{
			RetrunAckRoleRank(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_SELF_TITLE )
		{
			RetrunAckSelfTitle(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_ACTS )
		{
			RetrunAckCampActs(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_CLOSE_ACTS )
		{
			RetrunAckCampCloseActs(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_ITEM_ITEMS )
		{
			RetrunAckTurnItems(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_ITEM_EVENT )
		{
			RetrunAckTurnEvent(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_ITEM_ROLL )
		{
			RetrunAckTurnRoll(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_FIGHT_SELF )
		{
			RetrunAckFightSelf(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_FIGHT_SELECT )
		{
			RetrunAckFightSelect(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_FIGHT_TARGET )
		{
			RetrunAckFightTarget(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_FIGHT_RECORD )
		{
			RetrunAckFightRecord(data);
			
		}
		else if (notification.ID == (int)CMDGS.NTY_CAMP_FIGHT_RECORD )
		{
			RetrunNtyCampFightRecord(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_LEAGUE_PVE_LIST )  //同盟副本列表
		{
			RetrunAckLeaguePveList(data);
			
		}
		else if (notification.ID == (int)CMDGS.REQ_LEAGUE_PVE_LIST )  //请求同盟副本数据
		{
			SendLeaguePveList();
			
		}
		else if (notification.ID == (int)CMDGS.NTY_LEAGUE_HAVE_ITEM )  //同盟副本可以领取奖励
		{
			mShowGangSignRedDot = true;
			
		}
		else if (notification.ID == (int)CMDGS.ACK_FIGHT_LEAGUE_PVE )  //请求同盟副本战斗回
		{
			RetrunAckFightLeaguePve(data);
			
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_TURN_OPEN )
		{
			RetrunAckCampTrunOpen(data);
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_ACT_SELF_RANK ) //阵营个人排行
		{
			RetrunAckCampActSelfRank(data);
			
		}
		else if (notification.ID == (int)CMDGS.NTY_CAMP_STREAK_RECORD) //阵营战斗连胜
		{
			RetrunNtyCampStreakRecord(data);
		}
		else if (notification.ID == (int)CMDGS.NTY_SELF_SCORE) //个人积分推送
		{
			RetrunNtySelfScore(data);

		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_ROLES_NUM) 
		{
			RetrunAckCampRolesNum(data);
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_TITLES) 
		{
			RetrunAckCampTitles(data);
		}
		else if (notification.ID == (int)CMDGS.ACK_CAMP_SCORES) 
		{
			RetrunCampScores(data);
		}
	}

	/// <summary>
	/// Stores the pushed streak reward and announces it under the ACK_CAMP_ROLE_RANK id rather than
	/// an id of its own. On a non-OK errno only a warning is logged and the earlier reward stays.
	/// </summary>
	private void RetrunNtyCampStreakRecord(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGCampFightStreakReward info = new NGCampFightStreakReward ();
				CommonFunc.ReadMSGByStream (info, data.buf);
				mStreakRecord = info;
				this.SendNotification((int)CMDGS.ACK_CAMP_ROLE_RANK);
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}


	/// <summary>
	/// Asks for the score list of the player's own camp, with campID narrowed to ushort, passing
	/// the current scores version.
	/// </summary>
	public void SendAckCampScores()
	{
		PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo playerBase = PlayerProxyData.playerBaseInfo;

		NGReqCampScores info = new NGReqCampScores ();
		info.campId = (ushort)playerBase.campID;
		info.version = CampScores_version001;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_SCORES, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}

	/// <summary>
	/// On a new version, copies each role id and score into mWeekListInfo2, then requests those
	/// roles' show info with ACK_CAMP_ACTS as the session tag. The display data lands in
	/// mWeekDicInfo2 when that reply comes, and only then is ACK_CAMP_TILTE_SCORE posted. A reply
	/// with an equal version is dropped without any notification.
	/// </summary>
	private void RetrunCampScores(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampScores info = new NGAckCampScores ();
				CommonFunc.ReadMSGByStream (info, data.buf);
				if (CampScores_version001 != info.version) {
					CampScoresData = info.scores;
					mWeekListInfo2.Clear();
					List<uint> ids = new List<uint>();
					for (int i=0;i<CampScoresData.Count;i++)
					{
						NGRoleScore roleScore = new NGRoleScore();
						roleScore.roleId = CampScoresData[i].roleId;
						roleScore.score = CampScoresData[i].score;
						mWeekListInfo2.Add(roleScore);
						ids.Add(CampScoresData[i].roleId);
					}
					SendRolesShowInfo(ids,(uint)CMDGS.ACK_CAMP_ACTS);
				}
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// Asks for the title list of the player's own camp, passing the current titles version.
	/// </summary>
	public void SendAckCampTitles()
	{
		PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo playerBase = PlayerProxyData.playerBaseInfo;

		NGReqCampTitles info = new NGReqCampTitles ();
		info.campId = (ushort)playerBase.campID;
		info.version = CampTitles_version001;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_TITLES, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}
	
	/// <summary>
	/// Same two-step flow as RetrunCampScores: only role ids go into mWeekListInfo1, so their score
	/// stays at its default. The show-info request uses ACK_SELF_TITLE purely as a session tag
	/// compared against the reply's sessionId; it fills mWeekDicInfo1 and does not run
	/// RetrunAckSelfTitle.
	/// </summary>
	private void RetrunAckCampTitles(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampTitles info = new NGAckCampTitles ();
				CommonFunc.ReadMSGByStream (info, data.buf);
				if (CampTitles_version001 != info.version) {
					CampTitlesData = info.titles;
					mWeekListInfo1.Clear();
					List<uint> ids = new List<uint>();
					for (int i=0;i<CampTitlesData.Count;i++)
					{
						NGRoleScore roleScore = new NGRoleScore();
						roleScore.roleId = CampTitlesData[i].roleId;
						mWeekListInfo1.Add(roleScore);

						ids.Add(CampTitlesData[i].roleId);
					}
					SendRolesShowInfo(ids,(uint)CMDGS.ACK_SELF_TITLE);
				}
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// Request without fields; the reply replaces CampRolesNumData and is announced under
	/// ACK_CAMP_ROLES_NUM.
	/// </summary>
	public void SendAckCampRolesNum()
	{
		NGReqCampRolesNum info = new NGReqCampRolesNum ();
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_ROLES_NUM, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}
	private void RetrunAckCampRolesNum(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampRolesNum info = new NGAckCampRolesNum ();

				CommonFunc.ReadMSGByStream (info, data.buf);

				CampRolesNumData = info.data;

				this.SendNotification((int)CMDGS.ACK_CAMP_ROLES_NUM);

			}
			else
			{

				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}

	}
	public void SendActRoleRank(int actId)
	{
	}
	/// <summary>
	/// The camp id goes into the request and is also kept in RoleRankCampId, because
	/// RetrunAckRoleRank files the reply by camp and reads it from there.
	/// </summary>
	public void SendActRoleRank(int actId,uint campId)
	{
		NGReqCampActRoleRank info = new NGReqCampActRoleRank ();
		info.actId = (ushort)actId;
		info.campId = (ushort)campId;
		RoleRankCampId = campId;
		info.version = RoleRank_version001;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_ROLE_RANK_CAMP_ACT, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	


	/// <summary>
	/// Stores the ranking under [actId][RoleRankCampId], replacing any earlier one. It then
	/// registers each ranked role id in mNewRoleShowInfoDic and requests show info for every id
	/// still null, including ones left from earlier rankings. The player's own userID is also
	/// appended, even if already in the list. The display data arrives under the ACK_ROLE_RANK
	/// session, which fills the cache and notifies ACK_ROLE_RANK. On failure it posts REQ_CAMP_ACTS
	/// as well as logging.
	/// </summary>
	private void RetrunAckRoleRank(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{

				NGAckCampActRoleRank info = new NGAckCampActRoleRank ();

				CommonFunc.ReadMSGByStream (info, data.buf);
				// Bumped as soon as a good reply is decoded, so the next request carries a higher
				// version.
				RoleRank_version001 ++;
				if (!mRoleRankDic.ContainsKey((int)info.actId))
				{
					mRoleRankDic[(int)info.actId] = new Dictionary<int, NGAckCampActRoleRank>();
				}

				// Example: actId 3 requested with camp 2 ends up in mRoleRankDic[3][2], which
				// mRoleRankDataList(3, 2) later returns.
				mRoleRankDic[(int)info.actId][(int)RoleRankCampId] = info;


				for(int i=0;i<info.ranks.Count;i++)
				{
					if(!mNewRoleShowInfoDic.ContainsKey((int)info.ranks[i].roleId))
					{
						// A null placeholder marks an id whose show info is still wanted; the
						// ContainsKey test keeps an already cached entry from being reset.
						mNewRoleShowInfoDic.Add((int)info.ranks[i].roleId,null);
					}
				}


				List<uint> url = new List<uint>();
				
				foreach(int id in mNewRoleShowInfoDic.Keys)
				{
					if(mNewRoleShowInfoDic[id] == null)
					{
						url.Add((uint)id);
					}
				}
				
				PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
				
				PlayerBaseInfo playerBase = PlayerProxyData.playerBaseInfo;
				url.Add(playerBase.userID);


				SendRolesShowInfo(url,(uint)CMDGS.ACK_ROLE_RANK);
			}
			else
			{

				this.SendNotification ((int)CMDGS.REQ_CAMP_ACTS);
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	/// <summary>
	/// Stores the pushed personal score in mNtySelfScore and posts it again under NTY_SELF_SCORE.
	/// </summary>
	private void RetrunNtySelfScore(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				GSTNtySelfScore info = new GSTNtySelfScore ();
				CommonFunc.ReadMSGByStream (info, data.buf);
				mNtySelfScore = info.score;
				this.SendNotification ((int)CMDGS.NTY_SELF_SCORE);
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	public void SendActCampRank(int actId)
	{
	}

	/// <summary>
	/// Only actId goes into the request; campId stays local in CampRankCampId, which
	/// RetrunAckCampRank uses as the inner dictionary key.
	/// </summary>
	public void SendActCampRank(int actId,uint campId)
	{
		NGReqCampActCampRank info = new NGReqCampActCampRank ();
		info.actId = (ushort)actId;
		CampRankCampId = campId;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_RANK_CAMP_ACT, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	
	
	/// <summary>
	/// Files the camp ranking under [actId][CampRankCampId], overwriting any earlier ranking for
	/// that pair, then notifies ACK_CAMP_RANK_CAMP_ACT; mActRankDataList reads the same dictionary.
	/// </summary>
	private void RetrunAckCampRank(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampActCampRank info = new NGAckCampActCampRank ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);

				if(!mActRankDic.ContainsKey((int)info.actId))
				{
					mActRankDic[(int)info.actId] = new Dictionary<int, NGAckCampActCampRank>();
				}
				mActRankDic[(int)info.actId][(int)CampRankCampId] = info;

				this.SendNotification ((int)CMDGS.ACK_CAMP_RANK_CAMP_ACT);
				
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	/// <summary>
	/// Rebuilds mActIdList from scratch as five entries with score 0. It then marks the open ones
	/// with a non-zero score, picks mActId and sorts so open activities come first. In these
	/// entries the campId field holds an activity id.
	/// </summary>
	private void RetrunAckCampActs(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGNtyCampActs info = new NGNtyCampActs ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);
				mActIdList.Clear();
				// Fixed ids 1 to 5; an open act id outside this range gets no entry, so
				// IsOpenCampAct reports it closed.
				for(int i=1;i<6;i++)
				{
						NGCampInfo mm = new NGCampInfo();
						mm.campId = (ushort)i;
						mm.score = 0;
						mActIdList.Add(mm);
				}
				for(int i=0;i<info.acts.Count;i++)
				{
					for(int j=0;j<mActIdList.Count;j++)
					{
						if(info.acts[i] == mActIdList[j].campId)
						{
							// Score 11 minus id ranks lower ids higher among open acts, e.g. id 3
							// scores 8 and id 5 scores 6, while every open act stays above the
							// closed ones at 0.
							mActIdList[j].score =( 11u - mActIdList[j].campId);
						}
					}
				}
				// mActId becomes the first act in server order other than 1 and 2; if every act is
				// 1 or 2, or the list is empty, it keeps its previous value.
				for(int i=0;i<info.acts.Count;i++)
				{
					if(info.acts[i] != 1 && info.acts[i] != 2)
					{
						mActId = info.acts[i];
						break;
					}
				}
				// CompareListAct sorts by score descending and id ascending on ties; e.g. open {4,
				// 2} with closed {1, 3, 5} gives the order 2, 4, 1, 3, 5.
				mActIdList.Sort(CompareListAct);

				this.SendNotification ((int)CMDGS.ACK_CAMP_ACTS);


				
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}


	/// <summary>
	/// Zeroes the score of each closed act so IsOpenCampAct returns false for it; closing act 2
	/// also clears the static mTurnBol. The list is not re-sorted, so closed entries can stay ahead
	/// of open ones until the next ACK_CAMP_ACTS. The closed ids are sent as the notification body.
	/// </summary>
	private void RetrunAckCampCloseActs(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGNtyCampActs info = new NGNtyCampActs ();
				CommonFunc.ReadMSGByStream (info, data.buf);

				for(int i=0;i<info.acts.Count;i++)
				{
					if(info.acts[i] == 2)
					{
						mTurnBol = false;
					}
					for(int j=0;j<mActIdList.Count;j++)
					{
						if(info.acts[i] == mActIdList[j].campId)
						{
							mActIdList[j].score = 0;
						}
					}
					
				}
				
				this.SendNotification ((int)CMDGS.ACK_CAMP_CLOSE_ACTS,info.acts);
				
				
				
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}


	/// <summary>
	/// Success only sets the static mTurnBol; no notification is posted.
	/// </summary>
	private void RetrunAckCampTrunOpen(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				mTurnBol = true;
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}
	/// <summary>
	/// Player's title id from the last self-title reply. It is the office key for
	/// RetrunAckFightSelf and the one-argument GetCampActNum, so their results depend on this reply
	/// having arrived first.
	/// </summary>
	public static int mLastSelfRank = 0;
	public static int mSelfRank = 0;
	private void RetrunAckSelfTitle(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGNtySelfTitle info = new NGNtySelfTitle ();
				CommonFunc.ReadMSGByStream (info, data.buf);
				mLastSelfRank = (int)info.titleId;

				PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
				
				PlayerBaseInfo playerBase = PlayerProxyData.playerBaseInfo;


				this.SendNotification ((int)CMDGS.ACK_SELF_TITLE);
				
				
				
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	/// <summary>
	/// Records a CAMP_CHANGE diamond use with PlayerProxy before the join request goes out; the
	/// camp id is narrowed to ushort and flag is passed through unchanged.
	/// </summary>
	public void SendCampJoin(int Camp,byte flag)
	{
		PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		PlayerProxyData.SetDiamondUse (PlayerProxy.DiamondUse.CAMP_CHANGE, 1, 500);
		NGReqCampJoin info = new NGReqCampJoin ();
		info.campId = (ushort)Camp;
		info.flag = flag;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_JOIN, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}

	/// <summary>
	/// On success writes the server's campId into the shared PlayerBaseInfo, empties the turn-table
	/// event history, notifies ACK_CAMP_JOIN and then asks ChatProxy to remove a chat list. The
	/// player's camp changes only here, not when the request is sent.
	/// </summary>
	private void RetrunAckCampJoin(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampJoin info = new NGAckCampJoin ();
				CommonFunc.ReadMSGByStream (info, data.buf);

				PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;

				PlayerBaseInfo playerBase = PlayerProxyData.playerBaseInfo;
				playerBase.campID = info.campId;
				mTurnEventListInfo.Clear();
				
				this.SendNotification ((int)CMDGS.ACK_CAMP_JOIN);

				ChatProxy chatProxy = Facade.RetrieveProxy (ChatProxy.NAME) as ChatProxy;

				chatProxy.RemovemGSTNotifyChatListAll(7);
				
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}

	}


	/// <summary>
	/// Fires two independent requests, the roles-per-camp count from this proxy and
	/// CampThroughProxy's info; each reply is handled on its own.
	/// </summary>
	public void SendGetCampDatas()
	{
		SendAckCampRolesNum();
		CampThroughProxy PlayerProxy = Facade.RetrieveProxy (CampThroughProxy.NAME) as CampThroughProxy;
		PlayerProxy.SendReqCampThroughInfo ();
	}


	private void RetrunAckGetCampDatas(NetEventData data)
	{
	}
	

	/// <summary>
	/// Static, so it can be called without an instance. The sessionId is not interpreted here; the
	/// reply carries it back and RetrunRolesShowInfo uses it to pick the cache. Ids are copied as
	/// given, duplicates included.
	/// </summary>
	public static void SendRolesShowInfo(List<uint>list,uint sessionId)
	{
		NGReqRolesShowInfo info = new NGReqRolesShowInfo ();
		for(int i=0;i<list.Count;i++)
		{
			info.roleIds.Add(list[i]);
		}
		info.sessionId = sessionId;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)GSPacketPort.PORT_GC_ROLES_SHOWINFO_REQ, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	
	
	/// <summary>
	/// Routes by sessionId: ACK_SELF_TITLE rebuilds mWeekDicInfo1 and ACK_CAMP_ACTS rebuilds
	/// mWeekDicInfo2, each cleared first and keyed by roleId. CampFightSessionId fills the
	/// opponent's title and avatar, and ACK_ROLE_RANK merges into mNewRoleShowInfoDic. A reply with
	/// any other session id is decoded and ignored.
	/// </summary>
	private void RetrunRolesShowInfo(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckRolesShowInfo info = new NGAckRolesShowInfo ();
				CommonFunc.ReadMSGByStream (info, data.buf);

				if(info.sessionId == (uint)CMDGS.ACK_SELF_TITLE)
				{
					mWeekDicInfo1.Clear();
					info.roles.ForEach((x)=>{
						mWeekDicInfo1[x.roleId] = x;
					});

					this.SendNotification ((int)GSPacketPort.PORT_GC_ROLES_SHOWINFO_ACK);
					this.SendNotification ((int)CMDGS.ACK_CAMP_TILTE_SCORE);
				}
				else if(info.sessionId == (uint)CMDGS.ACK_CAMP_ACTS)
				{
					mWeekDicInfo2.Clear();
					info.roles.ForEach((x)=>{
						mWeekDicInfo2[x.roleId] = x;
					});

					this.SendNotification ((int)GSPacketPort.PORT_GC_ROLES_SHOWINFO_ACK);
					this.SendNotification ((int)CMDGS.ACK_CAMP_TILTE_SCORE);
				}
				else if(info.sessionId == CampFightSessionId)
				{
				
					// Each pass overwrites mTille and Cardid, so only the last role in the reply
					// counts; the request sent by RetrunAckFightSelect holds a single id.
					for(int i=0;i<info.roles.Count;i++)
					{
					   mTille = info.roles[i].campTitle;
					   Cardid = info.roles[i].avatarId;
					}
					
					this.SendNotification ((int)GSPacketPort.PORT_GC_ROLES_SHOWINFO_ACK);
					// The opponent chosen in RetrunAckFightSelect is announced only here, after
					// its show info has loaded.
					this.SendNotification ((int)CMDGS.ACK_CAMP_FIGHT_SELECT);

				}
				else if(info.sessionId == (uint)CMDGS.ACK_ROLE_RANK)
				{
					// Not cleared first: entries from earlier rankings stay cached, and ids the
					// reply omits keep their null placeholder and are asked for again by the next
					// ranking reply.
					info.roles.ForEach((x)=>{
						mNewRoleShowInfoDic[(int)x.roleId] = x;
					});
					this.SendNotification ((int)CMDGS.ACK_ROLE_RANK);
				}
			}
			else
			{
				
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}

	}


	/// <summary>
	/// week 0 requests titles, week 1 scores; any other value sends nothing.
	/// </summary>
	public void SendRoleRank(int week)
	{
		if(week == 0)
		{
			SendAckCampTitles();
		}
		if(week == 1)
		{
			SendAckCampScores();
		}
	}

	public void SendTurnItems()
	{
		NGReqCampTurnItems info = new NGReqCampTurnItems ();
		info.version = TurnItems_version0;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_ITEM_ITEMS, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	
	
	/// <summary>
	/// A reply with a new version replaces the slot list and stores the version; an equal version
	/// keeps the current list. Either way the total, turn count and close timeout are taken afresh.
	/// The list is then sorted by position before ACK_CAMP_ITEM_ITEMS is posted.
	/// </summary>
	private void RetrunAckTurnItems(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampTurnItems info = new NGAckCampTurnItems ();
				CommonFunc.ReadMSGByStream (info, data.buf);


				if(TurnItems_version0 != info.version)
				{
					TurnItems_version0 = info.version;
					mTurnListInfo = info.showItems;
					mCloseTimeout = info.closeTimeout;
				}

				mAllItemNum = 0;
				mTurnListInfo.ForEach((x)=>{
					mAllItemNum += x.itemCount;
				});


				 mTurnCount = info.turnCount;
				 mCloseTimeout = info.closeTimeout;
				 // Sorting runs on every reply, including ones that kept the old list.
				 mTurnListInfo.Sort(CompareList);

				this.SendNotification ((int)CMDGS.ACK_CAMP_ITEM_ITEMS);
				
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}

	}

	/// <summary>
	/// Orders turn-table slots by ascending position.
	/// </summary>
	private int CompareList(CampTurnItem a, CampTurnItem b)
	{
			return a.position.CompareTo (b.position); 
	}



	public void SendTurnEvent()
	{
		NGReqCampTurnEvent info = new NGReqCampTurnEvent ();
		info.version = TurnEvent_version0;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_ITEM_EVENT, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	
	
	/// <summary>
	/// New events are appended only when the version changes. The history is then trimmed to its
	/// newest ten, and ACK_CAMP_ITEM_EVENT is posted even when nothing changed.
	/// </summary>
	private void RetrunAckTurnEvent(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampTurnEvent info = new NGAckCampTurnEvent ();
				CommonFunc.ReadMSGByStream (info, data.buf);
				if (TurnEvent_version0 != info.version)
				{
					TurnEvent_version0 = info.version;

					for(int i=0;i<info.events.Count;i++)
					{
						mTurnEventListInfo.Add(info.events[i]);
					}

				}

				// Removes from the front, oldest first: with 13 entries the loop runs 13 - 10 = 3
				// times and leaves the last ten; at exactly 10 it runs zero times.
				if(mTurnEventListInfo.Count >= 10)
				{
					int count = mTurnEventListInfo.Count;
					for(int i=0;i<count-10;i++)
					{
						mTurnEventListInfo.Remove(mTurnEventListInfo[0]);
					}
				}
				this.SendNotification ((int)CMDGS.ACK_CAMP_ITEM_EVENT);
			}
			else
			{
				
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	/// <summary>
	/// Plays a UI sound, then posts ShowItemCoinCollectAnim with dat as the body.
	/// </summary>
	public void SetFlyGift(ErrorCodeWnd.ItemCoinCollect dat)
	{
		Game.GetAudioManager().PlayUIAudio(700009);
		SendNotification(NotifyEnum.ShowItemCoinCollectAnim, dat);

	}
	/// <summary>
	/// The roll request has no body, so a null stream is passed to SendProtocolToGS.
	/// </summary>
	public void SendTurnRoll()
	{
		MemoryStream mem = null;
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_ITEM_ROLL, (int)EPacketPort.PORT_CS);
		mem = null;
	}
	
	private void RetrunAckTurnRoll(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				NGAckCampTurnRoll info = new NGAckCampTurnRoll ();
				CommonFunc.ReadMSGByStream (info, data.buf);

				// Takes one item from the first slot at the rolled position that still has items;
				// e.g. a slot with itemCount 3 drops to 2 and its itemId becomes
				// RetrunAckTurnRollid. A slot already at 0 is skipped.
				for(int i=0;i<mTurnListInfo.Count;i++)
				{
					if(info.position == mTurnListInfo[i].position)
					{
						if(mTurnListInfo[i].itemCount > 0)
						{
							mTurnListInfo[i].itemCount --;
							RetrunAckTurnRollid = mTurnListInfo[i].itemId;
							break;
						}

					}
				}
				mAllItemNum = 0;
				mTurnListInfo.ForEach((x)=>{
					mAllItemNum += x.itemCount;
				});

				// Counted locally; the next item reply resets mTurnCount to the server's
				// turnCount.
				mTurnCount ++;
				mNGReqActGetGiftitems.Clear();
				for(int i=0;i<info.items.Count;i++)
				{
					mNGReqActGetGiftitems.Add(info.items[i]);
				}
				mNGReqActGetGiftBonus.Clear();
				for(int i=0;i<info.bonus.Count;i++)
				{
					mNGReqActGetGiftBonus.Add(info.bonus[i]);
				}

				// Position becomes a zero-based index, e.g. position 1 gives mTurnRoll 0.
				mTurnRoll = (int)info.position-1;
				
				this.SendNotification ((int)CMDGS.ACK_CAMP_ITEM_ROLL);
								
				
			}
			else
			{
				
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}
	/// <summary>
	/// The fight-self request has no body, so a null stream is sent.
	/// </summary>
	public void SendFightSelf()
	{
		MemoryStream mem = null;
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_FIGHT_SELF, (int)EPacketPort.PORT_CS);
		mem = null;
	}	

	/// <summary>
	/// Stores remaining fights, score and wins. mCampBattleLessTime is WarNum from the office row
	/// for mLastSelfRank minus remainFightCount; e.g. WarNum 10 with 3 remaining gives 7. So
	/// mLastSelfRank must hold a title id with a row in CampOfficeRightDic when this reply arrives.
	/// </summary>
	private void RetrunAckFightSelf(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{

				NGAckCampFightSelf info = new NGAckCampFightSelf ();

				CommonFunc.ReadMSGByStream (info, data.buf);
				mCampBattleHaveTime = info.remainFightCount;
				mCampBattleLessTime = Game.GetDBData().CampOfficeRightDic()[mLastSelfRank].WarNum - mCampBattleHaveTime;
				mCampBattlePoints = (int)info.score;
				mCampBattleWinNum = (int)info.winNum;
				this.SendNotification ((int)CMDGS.ACK_CAMP_FIGHT_SELF);
			}
			else
			{
				
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	/// <summary>
	/// refresh true is sent as 1, false as 0.
	/// </summary>
	public void SendFightSelect(bool refresh)
	{
		byte refreshFlag = 0;
		if(refresh)
		{
			refreshFlag = 1;
		}
		NGReqCampFightSelect info = new NGReqCampFightSelect ();
		info.refresh = refreshFlag;

		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_FIGHT_SELECT, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	

	/// <summary>
	/// Fills each hero's zero dwFashionId with its tid and keeps the opponent with its score and
	/// win count. It then requests the opponent's show info under CampFightSessionId.
	/// ACK_CAMP_FIGHT_SELECT is posted from RetrunRolesShowInfo after that reply. A non-OK reply is
	/// dropped without a log.
	/// </summary>
	private void RetrunAckFightSelect(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				
				NGAckCampFightSelect info = new NGAckCampFightSelect ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);
				for(int i=0;i<info.target.heros.Count;i++)
				{
					if(info.target.heros[i].dwFashionId == 0)
					{
						info.target.heros[i].dwFashionId = info.target.heros[i].tid;
					}
				}
				mDCampData = info.target;
				mDCampBattleScore = (int)info.score;
				mDCampBattleWinNum = (int)info.winNum;

				List<uint> userlist = new List<uint>();
				userlist.Add(mDCampData.roleId);
				SendRolesShowInfo(userlist,CampFightSessionId);
			}
		}
		
	}


	/// <summary>
	/// Clears the text history before sending, so the reply's records replace whatever was listed.
	/// </summary>
	public void SendFightRecord()
	{

		NGReqCampFightRecord info = new NGReqCampFightRecord ();

		MemoryStream mem = CommonFunc.GetMSGStream (info);
		mFightRecordListInfo.Clear();
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_FIGHT_RECORD, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	

	/// <summary>
	/// Turns each record into localized text from the player's point of view. As attacker the line
	/// names the defender and uses result key 05 when win is 1, else 06. As defender it names the
	/// attacker and the two keys are swapped, so the same win value gives the opposite result text.
	/// A record naming neither side adds an empty string. The history is then trimmed to its newest
	/// eight.
	/// </summary>
	private void RetrunAckFightRecord(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				
				NGAckCampFightRecord info = new NGAckCampFightRecord ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);

				PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
				
				PlayerBaseInfo playerBase = PlayerProxyData.playerBaseInfo;
				for(int i=0;i<info.records.Count;i++)
				{
					string texts = string.Empty;
					if(playerBase.userID == info.records[i].attackerId)
					{
						if(info.records[i].win == 1)
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000003"),string.Empty,info.records[i].defenderName,Game.GetLanguageByKey("CampWar00000005"));
						}
						else
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000003"),string.Empty,info.records[i].defenderName,Game.GetLanguageByKey("CampWar00000006"));
						}
					}
					else if(playerBase.userID == info.records[i].defenderId)
					{
						if(info.records[i].win == 1)
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000004"),info.records[i].attackerName,string.Empty,Game.GetLanguageByKey("CampWar00000006"));
						}
						else
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000004"),info.records[i].attackerName,string.Empty,Game.GetLanguageByKey("CampWar00000005"));
						}
					}
					mFightRecordListInfo.Add(texts);
				}

				// With 11 lines the loop removes the first 3; at 8 nothing is removed.
				if(mFightRecordListInfo.Count >= 8)
				{
					int count = mFightRecordListInfo.Count;
					for(int i=0;i<count-8;i++)
					{
						mFightRecordListInfo.Remove(mFightRecordListInfo[0]);
					}
				}

				this.SendNotification ((int)CMDGS.ACK_CAMP_FIGHT_RECORD);
			}
			else
			{
				
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}
	//阵营排行战斗记录
	private void RetrunNtyCampFightRecord(NetEventData data)
	{
		// Applies the same text rules as RetrunAckFightRecord to a single pushed record and
		// appends it to the history. It calls SendFightSelf so remaining fights and score are
		// requested again, then trims to eight and posts ACK_CAMP_FIGHT_RECORD.
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				
				NtyCampFightRecord info = new NtyCampFightRecord ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);

				PlayerProxy PlayerProxyData = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
				
				PlayerBaseInfo playerBase = PlayerProxyData.playerBaseInfo;

					string texts = string.Empty;
					if(playerBase.userID == info.records.attackerId)
					{
						if(info.records.win == 1)
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000003"),string.Empty,info.records.defenderName,Game.GetLanguageByKey("CampWar00000005"));
						}
						else
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000003"),string.Empty,info.records.defenderName,Game.GetLanguageByKey("CampWar00000006"));
						}
					}
					else if(playerBase.userID == info.records.defenderId)
					{
						if(info.records.win == 1)
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000004"),info.records.attackerName,string.Empty,Game.GetLanguageByKey("CampWar00000006"));
						}
						else
						{
							texts = string.Format(Game.GetLanguageByKey("CampWar00000004"),info.records.attackerName,string.Empty,Game.GetLanguageByKey("CampWar00000005"));
						}
					}
					mFightRecordListInfo.Add(texts);
					SendFightSelf();
				

				if(mFightRecordListInfo.Count >= 8)
				{
					int count = mFightRecordListInfo.Count;
					for(int i=0;i<count-8;i++)
					{
						mFightRecordListInfo.Remove(mFightRecordListInfo[0]);
					}
				}
			
				this.SendNotification ((int)CMDGS.ACK_CAMP_FIGHT_RECORD);
			}
			else
			{
				
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	/// <summary>
	/// costType is the low byte of free; the record history is cleared before the request is sent.
	/// </summary>
	public void SendFightTarget(int free)
	{

		NGReqCampFightTarget info = new NGReqCampFightTarget ();
		info.costType = (byte)free;

		MemoryStream mem = CommonFunc.GetMSGStream (info);
		mFightRecordListInfo.Clear();
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_FIGHT_TARGET, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}	

	/// <summary>
	/// Joins the report chunks into the static rep before posting ACK_CAMP_FIGHT_TARGET: one chunk
	/// is used as is, any other count is concatenated in order, and zero chunks give an empty
	/// array. When the errno equals the REQ_CAMP_FIGHT_TARGET code, fight-self data and a
	/// non-refreshing opponent selection are requested again; other errors are dropped silently.
	/// </summary>
	private void RetrunAckFightTarget(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				
				NGAckCampFightTarget info = new NGAckCampFightTarget ();

				CommonFunc.ReadMSGByStream (info, data.buf);

				if(info.reports.Count == 1)
				{
					rep = info.reports[0];
				}
				else
				{
					System.IO.MemoryStream stream = new MemoryStream();
					stream.Seek(0,SeekOrigin.Begin);
					for(int i=0;i<info.reports.Count;i++)
					{
						stream.Write(info.reports[i],0,info.reports[i].Length);
					}

					// ToArray copies only the bytes written, so rep holds exactly the joined
					// reports.
					rep = stream.ToArray();
				}

				this.SendNotification ((int)CMDGS.ACK_CAMP_FIGHT_TARGET);

			

			}
			else
			
			{
				if(data.head.uMsgErrno == (int)CMDGS.REQ_CAMP_FIGHT_TARGET)
				{
					SendFightSelf();
					SendFightSelect(false);
				}
			}
		}
		
	}
	public void SendReqCampActSelfRank(ushort actId)
	{
		NGReqCampActSelfRank info = new NGReqCampActSelfRank ();
		info.actId = actId;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_CAMP_ACT_SELF_RANK,(int)EPacketPort.PORT_CS);
		info = null;
		mem = null;
	}

	/// <summary>
	/// Keeps the whole reply in mCampActSelfRank; on failure it posts REQ_CAMP_ACTS before logging.
	/// </summary>
	private void RetrunAckCampActSelfRank(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				
				NGAckCampActSelfRank info = new NGAckCampActSelfRank ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);
				mCampActSelfRank = info;
				this.SendNotification ((int)CMDGS.ACK_CAMP_ACT_SELF_RANK);
			}
			else
			{
				this.SendNotification ((int)CMDGS.REQ_CAMP_ACTS);
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
		
	}

	/// <summary>
	/// The list request has no body, so a null stream is sent.
	/// </summary>
	public void SendLeaguePveList()
	{
		MemoryStream mem = null;
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_LEAGUE_PVE_LIST, (int)EPacketPort.PORT_CS);
		mem = null;
	}
	
	/// <summary>
	/// Starts from six defaults with ids 1 to 6, state 0, progress 0, time 0 and remainfightnum 10.
	/// It then copies state, progress, time and remaining count from each server entry with a
	/// matching id. Ids missing from the reply keep the defaults; ids outside 1 to 6 are ignored.
	/// </summary>
	private void RetrunAckLeaguePveList(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				
				NGAckLeaguePveList info = new NGAckLeaguePveList ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);

				mLeaguePveList.Clear();
				for(int i=0,num = 6;i<num;i++)
				{
					TLeaguePve mm = new TLeaguePve ();
					mm.unPveID = (uint)(1 + i);
					mm.unTimeSeconds = 0;
					mm.remainfightnum = 10;
					mm.nState = 0;
					mm.progress = 0;
					mLeaguePveList.Add(mm);
				}

				for(int i=0;i<info.LeaguePveList.Count;i++)
				{
					for(int j=0;j<mLeaguePveList.Count;j++)
					{
						if(info.LeaguePveList[i].unPveID == mLeaguePveList[j].unPveID)
						{
							mLeaguePveList[j].nState = info.LeaguePveList[i].nState;
							mLeaguePveList[j].progress = info.LeaguePveList[i].progress;
							mLeaguePveList[j].unTimeSeconds = info.LeaguePveList[i].unTimeSeconds;
							mLeaguePveList[j].remainfightnum = info.LeaguePveList[i].remainfightnum;
						}
					}
				}
				this.SendNotification ((int)CMDGS.ACK_LEAGUE_PVE_LIST);


			}
			else
				
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}

	public void SendOpenLeaguePve(int id)
	{
		NGReqOpenLeaguePve info = new NGReqOpenLeaguePve ();
		info.unPveID = (uint)id;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_OPEN_LEAGUE_PVE, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}

	public void SendFightLeaguePve(int id)
	{
		NGReqFightLeaguePve info = new NGReqFightLeaguePve();
		info.unPveID = (uint)id;
		MemoryStream mem = CommonFunc.GetMSGStream (info);
		Game.GetNetManager ().SendProtocolToGS (mem, (int)CMDGS.REQ_FIGHT_LEAGUE_PVE, (int)EPacketPort.PORT_CS);
		mem = null;
		info = null;
	}

	/// <summary>
	/// Keeps the report buffer in the static rep, shared with the camp fight target reply.
	/// REQ_LEAGUE_PVE_LIST is posted on success and failure alike; HandleMSG answers that id with
	/// SendLeaguePveList.
	/// </summary>
	private void RetrunAckFightLeaguePve(NetEventData data)
	{
		if (data != null)
		{
			if (data.head.uMsgErrno == (int)CMDGS.RET_OK)
			{
				
				NGAckFightLeaguePve info = new NGAckFightLeaguePve ();
				
				CommonFunc.ReadMSGByStream (info, data.buf);

				rep = info.buff;

				this.SendNotification ((int)CMDGS.ACK_FIGHT_LEAGUE_PVE);
			}
			else
			{
				UnityEngine.Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}

			this.SendNotification((int)CMDGS.REQ_LEAGUE_PVE_LIST);
		}
	}
	
	/// <summary>
	/// Each call counts one unit down for every entry in state 1; when the time reaches 0 or below
	/// the entry moves to state 2. Example: state 1 with 2 left goes to 1, then to 0 and state 2 on
	/// the next call. Entries in other states are untouched.
	/// </summary>
	public void UpdateTimeDown()
	{
		for(int i=0;i<mLeaguePveList.Count;i++)
		{
			if(mLeaguePveList[i].unTimeSeconds >= 0 && mLeaguePveList[i].nState == 1)
			{
				mLeaguePveList[i].unTimeSeconds --;
				if(mLeaguePveList[i].unTimeSeconds <= 0)
				{
					mLeaguePveList[i].nState = 2;
				}
			}
		}
	}

	/// <summary>
	/// Ids 1 to 4 map to CountryName1 to CountryName4; any other id, 0 included, falls back to
	/// CampUI00000016.
	/// </summary>
	public string GetRoleCampName(int id)
	{
		switch(id)
		{case 1:
				return Game.GetLanguageByKey("CountryName1");
			case 2:
				return Game.GetLanguageByKey("CountryName2");
			case 3:
				return Game.GetLanguageByKey("CountryName3");
			case 4:
				return Game.GetLanguageByKey("CountryName4");
			default:
				return Game.GetLanguageByKey("CampUI00000016");

		}
	}
	
	/// <summary>
	/// Static form of GetRoleCampName with the same mapping, for callers without an instance.
	/// </summary>
	public static string GetRoleCampNameall(int id)
	{
		switch(id)
		{
			case 1:
				return Game.GetLanguageByKey("CountryName1");
			case 2:
				return Game.GetLanguageByKey("CountryName2");
			case 3:
				return Game.GetLanguageByKey("CountryName3");
			case 4:
				return Game.GetLanguageByKey("CountryName4");
			default:
				return Game.GetLanguageByKey("CampUI00000016");
		}
	}

	/// <summary>
	/// An act counts as open when its mActIdList entry has a non-zero score, set by
	/// RetrunAckCampActs and zeroed by RetrunAckCampCloseActs; ids with no entry are closed. When
	/// closed it also opens the code tip window with the Code1000006 text, so the check has a
	/// visible side effect.
	/// </summary>
	public bool IsOpenCampAct(int actid)
	{
		bool ok = false;
		for(int i=0;i<mActIdList.Count;i++)
		{
			if(actid == mActIdList[i].campId)
			{
				if(mActIdList[i].score != 0)
				{
					ok = true;
				}
			}
		}


		if(!ok)
		{
          Facade.SendNotification(UIWndNotificationConst.OPEN_CODE_TIPS_WND, Game.GetLanguageByKey("Code1000006"));
		}

		return ok;
	}

	public class CampDatas
	{
		public uint id=0;
		public uint num=0;
	}


	

	public List<NGCampScore> mActRankDataList(int ActId)
	{
		return null;
	}
	
	/// <summary>
	/// Returns the stored ranks list for [ActId][campId] itself, not a copy, or a new empty list
	/// when either key is missing; the single-argument overload returns null.
	/// </summary>
	public List<NGCampScore> mActRankDataList(int ActId,int campId)
	{
		List<NGCampScore> mmList = new List<NGCampScore>();
		if(mActRankDic.ContainsKey(ActId))
		{
			if(mActRankDic[ActId].ContainsKey(campId))
			{
				mmList = mActRankDic[ActId][campId].ranks;
			}
		}

		return mmList;
	}


	public List<NGRoleScore> mRoleRankDataList(int ActId)
	{
		return null;
	}

	/// <summary>
	/// Returns the stored role ranks for [ActId][campId] itself, not a copy, or a new empty list
	/// when either key is missing; the single-argument overload returns null.
	/// </summary>
	public List<NGRoleScore> mRoleRankDataList(int ActId,int campId)
	{
		List<NGRoleScore> mmList = new List<NGRoleScore>();
		if(mRoleRankDic.ContainsKey(ActId))
		{
			if(mRoleRankDic[ActId].ContainsKey(campId))
			{
				mmList = mRoleRankDic[ActId][campId].ranks;
			}
		}
		
		return mmList;
	}

	/// <summary>
	/// Orders camp entries by ascending roleCount.
	/// </summary>
	private int CompareList(NGCampInfo c, NGCampInfo b)
	{
		return c.roleCount.CompareTo (b.roleCount); 
	}
	
	/// <summary>
	/// Higher score first; equal scores fall back to ascending campId, which keeps all closed
	/// entries, at score 0, in id order.
	/// </summary>
	private int CompareListAct(NGCampInfo c, NGCampInfo b)
	{
		if(c.score.CompareTo(b.score) == 0)
		{
			return c.campId.CompareTo (b.campId); 
		}
		
		return b.score.CompareTo (c.score); 
	}

	public int GetCampActNum(int id)
	{
		// Uses the player's title id from mLastSelfRank as the office key.
		return GetCampActNum (mLastSelfRank,id);
	}
	/// <summary>
	/// Maps id 1 to 7 onto one limit from the office's table row: ThroughNum, ThroughOnceMoreNum,
	/// RobMineNum, GrainTransNum, GrainCarColorNum, RobGrainNum and WarNum in that order. Any other
	/// id returns 0, as does a null row after a warning is logged.
	/// </summary>
	public int GetCampActNum(int CampOffice,int id)
	{
		if(Game.GetDBData().CampOfficeRightDic()[CampOffice] != null)
		{
			switch(id)
			{
				case 1:
					return Game.GetDBData().CampOfficeRightDic()[CampOffice].ThroughNum;
			
				case 2:
					return Game.GetDBData().CampOfficeRightDic()[CampOffice].ThroughOnceMoreNum;
			
				case 3:
					return Game.GetDBData().CampOfficeRightDic()[CampOffice].RobMineNum;
			
				case 4:
					return Game.GetDBData().CampOfficeRightDic()[CampOffice].GrainTransNum;
			
				case 5:
					return Game.GetDBData().CampOfficeRightDic()[CampOffice].GrainCarColorNum;
			
				case 6:
					return Game.GetDBData().CampOfficeRightDic()[CampOffice].RobGrainNum;
			
				case 7:
					return Game.GetDBData().CampOfficeRightDic()[CampOffice].WarNum;
			}
		}
		else
		{
			Debug.LogWarning ("官职id异常 = " + CampOffice);
		}


		return 0;
	}



	/// <summary>
	/// Not created by the constructor; stays null until something assigns it.
	/// </summary>
	public BattleReady          mBattleReady;
	
	public class BattleReady
	{
		public uint     unPveID;
		/// <summary>
		/// 备战界面上需要用到的数据
		/// </summary>
		public SERVER_MODULE_ID   Sign;
		public string   Tips = string.Empty;
		public string   Texts = string.Empty;
		public string   GuardName = string.Empty;
		public uint     GuardId;
		public uint     Cost;
		public uint     CostSign;
		public uint     RecommendedCombat;
		public uint     NowNum;
		public uint     MaxNum;
		public List<int>        giftList = new List<int>();
	}
	/// <summary>
	/// 如果是帮助功能的部分 等级不足解锁的功能
	/// </summary>
	/// <param name="text">Text.</param>
	public void OpenSceneExplanation(string text)
	{
		// Sets mShowTips to the TrialUI00000011 text and mShowTexts to text, so both fields hold
		// the new strings by the time PlayerExplanationWnd opens on the max layer.
		mShowTips = Game.GetLanguageByKey("TrialUI00000011");
		mShowTexts = text;

		Game.GetUIManager().OpenWnd(PlayerExplanationWnd.NAME, true,true,null,EUILayer.MaxLayer);
	}

	public void OpenSceneExplanation(string tips,string text)
	{
		mShowTips = tips;
		mShowTexts = text;
		
		Game.GetUIManager().OpenWnd(PlayerExplanationWnd.NAME, true,true,null,EUILayer.MaxLayer);
	}

	/// <summary>
	/// Set by RetrunAckCampActs to the first open act other than 1 and 2.
	/// </summary>
	public int mActId=0;

	/// <summary>
	/// Activity entries 1 to 5; campId holds the activity id and a non-zero score marks it open.
	/// </summary>
	public List<NGCampInfo> mActIdList;
	public int mMyRank = 0;


	/// <summary>
	/// Title holders go in list 1 and score holders in list 2, in server order; their display data
	/// is keyed by role id in mWeekDicInfo1 and mWeekDicInfo2.
	/// </summary>
	public List<NGRoleScore> mWeekListInfo1;
	public List<NGRoleScore> mWeekListInfo2;

	public Dictionary<uint, SanGuo.Protocol.RoleShowInfo> mWeekDicInfo1;
	public Dictionary<uint, SanGuo.Protocol.RoleShowInfo> mWeekDicInfo2;

	/// <summary>
	/// Camp rankings keyed by act id, then camp id; filled by RetrunAckCampRank and read by
	/// mActRankDataList.
	/// </summary>
	public Dictionary<int,Dictionary<int,NGAckCampActCampRank>> mActRankDic;
		
	/// <summary>
	/// Role rankings keyed by act id, then camp id; filled by RetrunAckRoleRank and read by
	/// mRoleRankDataList.
	/// </summary>
	public Dictionary<int,Dictionary<int,NGAckCampActRoleRank>> mRoleRankDic;

	public NGAckCampActSelfRank mCampActSelfRank;

	
	/// <summary>
	/// Turn-table slots sorted by position; their counts are decremented locally on each roll.
	/// </summary>
	public List<CampTurnItem> mTurnListInfo;
	/// <summary>
	/// Turn-table events, oldest first, trimmed to ten per reply and cleared when a camp join
	/// succeeds.
	/// </summary>
	public List<CampTurnEvent> mTurnEventListInfo;
	public int    mTurnRoll = 0;
	public bool   mBianType = false;
	/// <summary>
	/// Localized fight record lines, oldest first, trimmed to eight after each reply.
	/// </summary>
	public List<string> mFightRecordListInfo;
	public string mShowTips = string.Empty;
	public string mShowTexts = string.Empty;

	/// <summary>
	/// Static flag set by ACK_CAMP_TURN_OPEN and cleared when act 2 is closed.
	/// </summary>
	public static bool mTurnBol = false;

	/// <summary>
	/// Interest ids built once in the constructor and returned by ListMSGInterests.
	/// </summary>
	private  List<int> mListMSGInitersts;
}
