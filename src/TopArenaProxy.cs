/*
 * Runs the ladder-arena side of the client's network layer. Static Send methods post requests to
 * the game server, and each reply id is one more than its request id (56321 gets 56322, 45577 gets
 * 45578). HandleMSG parses each reply into cached state and re-sends the reply id as a
 * notification for the UI. Some replies carry no usable data, so they rely on static fields stored
 * at send time: m_saveArenaTram, m_target, m_SelfNotify, mdwIndex and itemCoinCollect1. Opponent,
 * rank and fight-log lists are filled in two steps: a SendReqFormsInfoList call follows, and the
 * 45578 or 45574 reply is routed back by its session id.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class TopArenaProxy : NetProxy
{
	public static string NAME = "TopArenaProxy";
	public TopArenaProxy() : base(NAME)
	{
		m_TopArenateamInfoDic = new Dictionary<FightType, TopArenaType>();
		// ListMSGInterests returns this list. Every id handled in HandleMSG appears here, so a new
		// reply case needs its id added to this list as well.
		mListMSGInitersts = new List<int> { 56322, 56324, 56326, 56328, 56330, 56332, 56334, 56338, 56340, 45578, 45574, 56342, 56344 };
	}
    /// <summary>
    /// Stored by SendReqTopArenaHeroCoin and handed to RecyclingProxy when the 56342 reply arrives.
    /// Nothing here clears it afterwards, and null means nothing is passed on.
    /// </summary>
    private static ErrorCodeWnd.ItemCoinCollect itemCoinCollect1 = null;
    /// <summary>
    /// 天梯自己的信息
    /// </summary>
    private static NGTopArenaAckSelfInfo m_TopArenaSelfInfo = null;
    /// <summary>
    /// The backing field is static, so every instance and the static TopArenaTroopsHide share one
    /// copy. It is replaced whole on each 56322 reply. The save-team, save-notify, fight and coin
    /// replies change it in place, so they depend on a 56322 reply having arrived first.
    /// </summary>
    public NGTopArenaAckSelfInfo TopArenaSelfInfo
    {
        get { return m_TopArenaSelfInfo; }
        set { m_TopArenaSelfInfo = value; }
    }
    /// <summary>
    /// The numbers do not follow declaration order. A received byFightType of 3 casts to one, 1 to
    /// three and 2 to six. The raw 3/1/2 checks in HandleTopArenaTarget and TopArenaTroopsHide
    /// match these values.
    /// </summary>
    public enum FightType
    {
        one = 3,
        three = 1,
        six = 2,
    }
    public enum DivisionType
    {
        DJ = 1,//单挑
        JY = 2,//精英赛
        PT = 3,//普通赛
    }
    /// <summary>
    /// Cast from the byte in the opponent reply. A value of 1 (NoPromotion) makes
    /// HandleTopArenaTarget request show info only.
    /// </summary>
    public enum UpgradeFight
    {
        NoPromotion = 1,//挑战
        Promotion = 2,//晋级赛
    }

	/// <summary>
	/// 阵容
	/// </summary>
	private Dictionary<FightType, TopArenaType> m_TopArenateamInfoDic = null;
    /// <summary>
    /// Holds one team per FightType. HandleTopArenaTeamInfo and HandleTopArenaSaveTeamInfo
    /// overwrite or add entries per type and never remove any.
    /// </summary>
    public Dictionary<FightType, TopArenaType> TopArenateamInfoDic
    {
        get { return m_TopArenateamInfoDic; }
        set { m_TopArenateamInfoDic = value; }
    }
    /// <summary>
    /// 对面的信息
    /// </summary>
    private Dictionary<uint, TopArenaTargetData> m_TargetInfoDic = null;
    /// <summary>
    /// Keyed by opponent user id. It is rebuilt from scratch on each 56328 reply and is null until
    /// the first one. Formations and show info are filled in later by the 45578 reply.
    /// </summary>
    public Dictionary<uint, TopArenaTargetData> TargetInfoDic 
    {
        get { return m_TargetInfoDic; }
        set { m_TargetInfoDic = value; }
    }
    /// <summary>
    /// Pairs one entry of the opponent list with the formations and show info that arrive later for
    /// that user.
    /// </summary>
    public class TopArenaTargetData
    {
        public TopArenaTargetInfo targetInfo = new TopArenaTargetInfo();
        public List<RoleFormInfoWithPowerStar> targetEmbattleList = new List<RoleFormInfoWithPowerStar>();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }
    /// <summary>
    /// Pairs one fight-log entry with the show info fetched later for the user named in its
    /// strUserId.
    /// </summary>
    public class FightLogData
    {
        public TopArenaFightLog fightLog = new TopArenaFightLog();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }
    public class TopArenaHeroBase { //每个卡牌的属性
        public int pos;
        public uint embattleType;
        public RecruitHero heroBase = new RecruitHero();
    }
    /// <summary>
    /// Set only from the self-info reply.
    /// </summary>
    private FightType byFightType;
    /// <summary>
    /// Set from the latest opponent reply and exposed as a raw byte through CUpgradeFight.
    /// </summary>
    private UpgradeFight byUpgradeFight;
    /// <summary>
    /// After a fight reply this class sets the value to 1 for a win or 2 for a loss. Its initial
    /// value is 0, and only the public setter can reset it.
    /// </summary>
    public static uint TopArenaISWin { get { return isWin; } set { isWin = value; } }
    public byte CUpgradeFight { get { return (byte)byUpgradeFight; } }
    /// <summary>
    /// 排行榜
    /// </summary>
    private NGTopArenaAckRank m_TopArenaRank = null;
    public NGTopArenaAckRank TopArenaRankData
    {
        get { return m_TopArenaRank; }
        set { m_TopArenaRank = value; }
    }


    /// <summary>
    /// Client-side copy of one rank page. Each row starts with its rank entry, and its showInfo is
    /// filled when the 56325-session forms reply arrives.
    /// </summary>
    public class ClientTopArenaRankInfo
    {
        public uint dwCurrentPage;
        public uint dwMaxPage;
        public byte byZoneId;
        public List<CTopArenaRankData> arenaRankList = new List<CTopArenaRankData>();
    }
    public class CTopArenaRankData
    {
        public TopArenaTargetInfo vecRankInfo = new TopArenaTargetInfo();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }
    /// <summary>
    /// Null until the first rank reply. The 45578 reply with session 56325 and the 45574 reply with
    /// session 56321 both loop over it.
    /// </summary>
    private ClientTopArenaRankInfo m_TopArenaRankInfo = null;
    public ClientTopArenaRankInfo CTopArenaRankInfo
    {
        get { return m_TopArenaRankInfo; }
        set { m_TopArenaRankInfo = value; }
    }
    /// <summary>
    /// 战报
    /// </summary>
    private NGTopArenaAckFightLog m_TopArenaFightLog = null;
    public NGTopArenaAckFightLog TopArenaFightLog
    {
        get { return m_TopArenaFightLog; }
        set { m_TopArenaFightLog = value; }
    }

    /// <summary>
    /// Rebuilt on each fight-log reply. The 56322-session replies to 45578 and 45574 fill in
    /// showInfo by matching strUserId.
    /// </summary>
    private List<FightLogData> m_FightLogData = null;
    public List<FightLogData> FightLogDataList
    {
        get { return m_FightLogData; }
        set { m_FightLogData = value; }
    }
    

    /// <summary>
    /// 记录玩家切的阵容
    /// </summary>
    private static List<TopArenaType> m_saveArenaTram = new List<TopArenaType>();
	/// <summary>
	/// Holds 0 before any fight, then 1 after a win and 2 after a loss.
	/// </summary>
	private static uint isWin =0;
	/// <summary>
	/// Index of the last report requested through SendReqTopArenaFightReport.
	/// HandleTopArenaFightReport uses it to pick the matching fight-log entry.
	/// </summary>
	private static uint mdwIndex = 0;
    
    /// <summary>
    /// 获取玩家阵容数据
    /// </summary>
    private NGAckRoleFormsInfo m_TopArenaForms = null;
    /// <summary>
    /// Set only by a 45578 reply carrying session 56321, after fashion ids are filled in.
    /// </summary>
    public NGAckRoleFormsInfo TopArenaForms
    {
        get { return m_TopArenaForms; }
        set { m_TopArenaForms = value; }
    }
    /// <summary>
    /// 自己的信息
    /// </summary>
    private TopArenaTargetData m_currentPlayerData = null;
    /// <summary>
    /// Points at the opponent entry of the last fight. It is cleared on each self-info and
    /// fight-report reply, and stays null when the fought user is not in TargetInfoDic.
    /// </summary>
    public TopArenaTargetData CurrentPlayerData
    {
        get { return m_currentPlayerData; }
    }
    
    /// <summary>
    /// 发送的对方的用户ID
    /// </summary>
    private uint currentPlayerUid = 0;
    /// <summary>
    /// Returns the list built in the constructor.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    /// <summary>
    /// 挑战次数
    /// </summary>
    private uint canCount = 0;
    /// <summary>
    /// Loaded from the self-info reply and raised by each purchase reply.
    /// </summary>
    public uint CanCount { get { return canCount; } }
    /// <summary>
    /// 购买次数
    /// </summary>
    private uint buyCount = 0;
    /// <summary>
    /// Loaded from the self-info reply and raised by each purchase reply.
    /// </summary>
    public uint BuyCount { get { return buyCount; } }
    /// <summary>
    /// 战斗
    /// </summary>
    private static NGTopArenaReqFightTarget m_target = new NGTopArenaReqFightTarget();
    /// <summary>
    /// 自己的宣言
    /// </summary>
    private static string m_SelfNotify = string.Empty;

	/// <summary>
	/// 通知列表
	/// </summary>
	private List<int> mListMSGInitersts;
	
	/// <summary>
	/// Every case first checks uMsgErrno and returns on a nonzero value, so cached state stays as
	/// it was. Only 56330 does extra work on error: it closes the fight-end and rival windows and
	/// re-requests self info so counts are refreshed. The notification the UI receives usually
	/// carries the reply's own id. For rank and fight-log replies it comes later, from the forms or
	/// show-info reply.
	/// </summary>
	public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
	{
		base.HandleMSG(notification);
		NetEventData data = notification.Body as NetEventData;//需要从Body里读数据
		switch (notification.ID)
		{
        case 56322://获取天梯个人信息
			{
				if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				{
					return;
				}
				HandleTopArenaSelfInfo(data);
			}
			break;
        case 56324://返回阵容
			{
				if(data.head.uMsgErrno != 0)
				{
					return;
				}
				HandleTopArenaTeamInfo(data);
			}
			break;
        case 56326://保存阵容
			{
				if (data.head.uMsgErrno != 0)  //根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				{
					return;
				}
				HandleTopArenaSaveTeamInfo(data);
			}
			break;
        case 56328://请求对手信息
			{
				if (data.head.uMsgErrno != 0)
				{
					return;  //根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				}
				HandleTopArenaTarget(data);
			}
			break;
        case 56330://挑战目标
			{
				if (data.head.uMsgErrno != 0)
				{
					// On a failed challenge, close the fight windows first, then re-request self
					// info so the UI reloads from server state.
					Game.GetUIManager().CloseWnd(TopArenaEndWnd.NAME);
					Game.GetUIManager().CloseWnd(TopPVPRivalWnd.NAME);
					SendReqTopArenaSelfInfo();
					return;//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				}
				HandleTopArenaFightTarget(data);
			}
			break;
        case 56332://获取排行榜
			{
				if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				{
					return;
				}
				HandleTopArenaRank(data);
			}
			break;
        case 56334://获取战报
			{
				if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				{
					return;
				}
				HandleTopArenaFightLog(data);
			}
			break;
        case 56338://保存自身宣言
			{
				if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				{
					return;
				}
				HandleTopArenaSaveSelfNotify(data);
			}
			break;
        case 56340://获取指定战报
			{
				if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				{
					return;
				}
				HandleTopArenaFightReport(data);
			}
			break;
        case 45578://获取请求卡牌数据
			{
				if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
				{
					return;
				}
				HandleFormInfo(data);
			}
			break;
        case 45574:
            {
                if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
                {
                    return;
                }
                HandleShowInfo(data);
            }
            break;
        case 56342:
            {
                if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
                {
                    return;
                }
                // Coin claim reply. The stored collect object goes to RecyclingProxy, and
                // dwPointCanAward is zeroed locally so the UI shows nothing left to claim before
                // notifying.
                RecyclingProxy recyclingpro = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                if (recyclingpro != null && itemCoinCollect1 != null)
                {
                    recyclingpro.SetFlyGift(itemCoinCollect1);
                }
                m_TopArenaSelfInfo.dwPointCanAward = 0;
                SendNotification(56342);
            }
            break;
        case 56344:
            {
                if (data.head.uMsgErrno != 0)//根据返回值判断是否有错误，有错误弹出错误ID对应的提示
                {
                    return;
                }
                HandleTopArenaBuyFightCount(data);
            }
            break;
		}
	}
    /// <summary>
    /// 获取除排行榜的全部信息
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaSelfInfo(NetEventData data)
    {
        // Cleared before the new self info replaces the old. Counts are copied out so CanCount and
        // BuyCount match the server until the next purchase.
        m_currentPlayerData = null;
        NGTopArenaAckSelfInfo info = new NGTopArenaAckSelfInfo();
        CommonFunc.ReadMSGByStream<NGTopArenaAckSelfInfo>(info, data.buf);
        m_TopArenaSelfInfo = info;
        byFightType = (FightType)info.byFightType;
        canCount = info.canUseCount;
        buyCount = info.hadBuyCount;
        SendNotification(56322);
    }
    /// <summary>
    /// 返回阵容
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaTeamInfo(NetEventData data)
    {
        NGTopArenaAckTeamInfo info = new NGTopArenaAckTeamInfo();
        CommonFunc.ReadMSGByStream<NGTopArenaAckTeamInfo>(info, data.buf);
        // Merges by fight type instead of replacing the dictionary. For example, a reply holding
        // only type 1 updates that entry and keeps types 2 and 3 as they were.
        for (int i = 0; i < info.vecTeamInfo.Count; i++)
        {
            if (m_TopArenateamInfoDic.ContainsKey((FightType)info.vecTeamInfo[i].byFightType))
            {
                m_TopArenateamInfoDic[(FightType)info.vecTeamInfo[i].byFightType] = info.vecTeamInfo[i];
            }
            else
            {
                m_TopArenateamInfoDic.Add((FightType)info.vecTeamInfo[i].byFightType, info.vecTeamInfo[i]);
            }
        }
        SendNotification(56324);
    }
    /// <summary>
    /// 保存阵容
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaSaveTeamInfo(NetEventData data)
    {
        // The ack body is not parsed. The list stored by SendReqArenaSaveTeamInfo is applied
        // instead, first into the team dictionary per fight type.
        for (int j = 0; j < m_saveArenaTram.Count; j++)
        {
            if (m_TopArenateamInfoDic.ContainsKey((FightType)m_saveArenaTram[j].byFightType))
            {
                m_TopArenateamInfoDic[(FightType)m_saveArenaTram[j].byFightType] = m_saveArenaTram[j];
            }
            else
            {
                m_TopArenateamInfoDic.Add((FightType)m_saveArenaTram[j].byFightType, m_saveArenaTram[j]);
            }
			// For the fight type that is currently active, each saved team's heroes are copied
			// into the self-info team with the same dwFormId. Self info then matches the save
			// without a refetch. Saved teams with no matching form id are not added.
			if (m_saveArenaTram[j].byFightType == m_TopArenaSelfInfo.byFightType)
			{
				for (int m = 0; m < m_saveArenaTram[j].vecTeams.Count; m++)
				{
					for (int n = 0; n < m_TopArenaSelfInfo.vecTeams.Count; n++)
					{
						if (m_TopArenaSelfInfo.vecTeams[n].dwFormId == m_saveArenaTram[j].vecTeams[m].dwFormId)
						{
							m_TopArenaSelfInfo.vecTeams[n].vecTeamHero= m_saveArenaTram[j].vecTeams[m].vecTeamHero;
						}
					}
				}
			}   
        }
        SendNotification(56326);
    }
    /// <summary>
    /// 获取对手信息
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaTarget(NetEventData data)
    {
        NGTopArenaAckTarget target = new NGTopArenaAckTarget();
        CommonFunc.ReadMSGByStream<NGTopArenaAckTarget>(target, data.buf);
        // Opponents from an earlier reply are dropped. If the list holds the same dwUserId twice,
        // Dictionary.Add throws ArgumentException.
        m_TargetInfoDic = new Dictionary<uint, TopArenaTargetData>();
        List<RoleFormReqForms> list = new List<RoleFormReqForms>();
        byUpgradeFight = (UpgradeFight)target.byUpgradeFight;
        for (int i = 0; i < target.vecTargetList.Count; i++)
        {
            TopArenaTargetData targetTemp = new TopArenaTargetData();
            targetTemp.targetInfo = target.vecTargetList[i];
            RoleFormReqForms formReq = new RoleFormReqForms();
            formReq.dwUserId = target.vecTargetList[i].dwUserId;
            targetTemp.targetInfo = target.vecTargetList[i];

            //阵法ID改变
            switch (target.byFightType)
            {
                case 3:
                {
                    formReq.vecForms.Add(31);
                    formReq.vecForms.Add(32);
                    formReq.vecForms.Add(33);
                    formReq.vecForms.Add(34);
                    formReq.vecForms.Add(35);
                    break;
                }
                case 1:
                    {
                        formReq.vecForms.Add(36);
                        formReq.vecForms.Add(37);
                        formReq.vecForms.Add(38);
                        break;
                    }
                case 2:
                    {
                        formReq.vecForms.Add(39);
                        formReq.vecForms.Add(40);
                        formReq.vecForms.Add(41);
                        break;
                    }
            }
            list.Add(formReq);
            m_TargetInfoDic.Add(target.vecTargetList[i].dwUserId, targetTemp);
        }
        // For type 1, show info is requested only (session 56324), and that reply fires
        // notification 56328. Otherwise full formations are requested (session 56327), and that
        // reply opens the embattle window.
        if (target.byUpgradeFight == 1)  //晋级赛刷新只需要战力和用户ID
        {
            SendReqFormsInfoList(56324, list, 1);
        }
        else
        {
            SendReqFormsInfoList(56327, list);
        }
     

    }
    /// <summary>
    /// 挑战目标
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaFightTarget(NetEventData data)
    {
		// The request stored in m_target is written to PlayerPrefs team by team. The key is the
		// user id followed by the form id, and the value lists the six hero ids. For example, user
		// 1001 with form 36 gives key "100136" and the skill key "100136Skill".
		PlayerProxy pp = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		for (int i = 0; i < m_target.stFightInfo.vecTeams.Count; i++)
		{

			object[] idArray = new object[6] {
                                             			m_target.stFightInfo.vecTeams[i].vecTeamHero.id1,
                                             			m_target.stFightInfo.vecTeams[i].vecTeamHero.id2,
                                             			m_target.stFightInfo.vecTeams[i].vecTeamHero.id3,
                                             			m_target.stFightInfo.vecTeams[i].vecTeamHero.id4,
                                             			m_target.stFightInfo.vecTeams[i].vecTeamHero.id5,
                                             			m_target.stFightInfo.vecTeams[i].vecTeamHero.id6
                                             		};

			string list = string.Format("{0},{1},{2},{3},{4},{5}", idArray);

			string id = string.Format("{0}{1}", pp.playerBaseInfo.userID, m_target.stFightInfo.vecTeams[i].dwFormId.ToString());
            
			UnityEngine.PlayerPrefs.SetString(id,list);
            UnityEngine.PlayerPrefs.SetString(string.Format("{0}Skill",id), m_target.stFightInfo.vecTeams[i].byGiftId.ToString());
		}
        List<TopArenaType> list1 = new List<TopArenaType>();
        TopArenaType topArenaType = new TopArenaType();
        topArenaType.byFightType = m_TopArenaSelfInfo.byFightType;

        // isSave becomes true if any self-info team holds a hero id other than 0 and the main
        // role. If none does, the lineup just used in the fight is saved as the team for the
        // current fight type. That save also resets m_saveArenaTram for the coming 56326 ack.
        bool isSave = false;
        for (int j = 0; j < m_TopArenaSelfInfo.vecTeams.Count; j++)
        {
            List<ulong> idArray = new List<ulong>
                {
                    m_TopArenaSelfInfo.vecTeams[j].vecTeamHero.id1,
                    m_TopArenaSelfInfo.vecTeams[j].vecTeamHero.id2,
                    m_TopArenaSelfInfo.vecTeams[j].vecTeamHero.id3,
                    m_TopArenaSelfInfo.vecTeams[j].vecTeamHero.id4,
                    m_TopArenaSelfInfo.vecTeams[j].vecTeamHero.id5,
                    m_TopArenaSelfInfo.vecTeams[j].vecTeamHero.id6
                };

            for (int i = 0; i < idArray.Count; i++)
            {
                if (idArray[i] != 0 && idArray[i] != pp.playerBaseInfo.mainRoleID)
                {
                    isSave = true;
                }
            }
        }
		if (!isSave)
		{
			for (int i = 0; i < m_target.stFightInfo.vecTeams.Count; i++)
			{
                TopArenaOneTeam one = new TopArenaOneTeam();
                one.dwFormId = m_target.stFightInfo.vecTeams[i].dwFormId;
                one.vecTeamHero = new NGReqSaveCamp();
                one.vecTeamHero.id1 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id1;
                one.vecTeamHero.id2 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id2;
                one.vecTeamHero.id3 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id3;
                one.vecTeamHero.id4 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id4;
                one.vecTeamHero.id5 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id5;
                one.vecTeamHero.id6 = m_target.stFightInfo.vecTeams[i].vecTeamHero.id6;
                topArenaType.vecTeams.Add(one);
                
			}
			list1.Add(topArenaType);
			SendReqArenaSaveTeamInfo(list1);
		}
		// The reply body is parsed only after the PlayerPrefs write and the possible save, so
		// those steps depend on m_target and self info alone.
		NGTopArenaAckFightTarget info = new NGTopArenaAckFightTarget();
		CommonFunc.ReadMSGByStream<NGTopArenaAckFightTarget>(info, data.buf);
        currentPlayerUid = info.dwTargetUserId;
        m_currentPlayerData = null;
		if (info.bWin) //从战斗回来后显示对战报告
		{
			isWin = 1;
			
		}
		else
		{
			isWin = 2;
		}
        
        // Reads m_TargetInfoDic, so an opponent list must have been received before any fight
        // reply.
        if (m_TargetInfoDic.ContainsKey(currentPlayerUid) && m_TargetInfoDic[currentPlayerUid] != null)
        {
            m_currentPlayerData = m_TargetInfoDic[currentPlayerUid];
        }
        //fight
        PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_TOPARENA;
        BattleScene scene = Game.GetScenesManager().GetBattleScene();
        scene.EnterPVP(info.reports, true);
    }
    /// <summary>
    /// 获取排行榜
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaRank(NetEventData data)
    {

        NGTopArenaAckRank rank = new NGTopArenaAckRank();
        CommonFunc.ReadMSGByStream<NGTopArenaAckRank>(rank, data.buf);
        // Each rank page builds a fresh client copy. Show info for its users is then requested
        // with session 56325, and notification 56332 is sent only when that reply fills the rows.
        m_TopArenaRankInfo = new ClientTopArenaRankInfo();
        m_TopArenaRankInfo.byZoneId = rank.byZoneId;
        m_TopArenaRankInfo.dwCurrentPage = rank.dwCurrentPage;
        m_TopArenaRankInfo.dwMaxPage = rank.dwMaxPage;
        List<uint> mailIds = new List<uint>();
        List<RoleFormReqForms> list = new List<RoleFormReqForms>();
        for (int i = 0; i < rank.vecRankInfo.Count; i++)
        {
            RoleFormReqForms formReq = new RoleFormReqForms();
            formReq.dwUserId = rank.vecRankInfo[i].dwUserId;
            CTopArenaRankData tempRank = new CTopArenaRankData();
            tempRank.vecRankInfo = rank.vecRankInfo[i];
            m_TopArenaRankInfo.arenaRankList.Add(tempRank);
            mailIds.Add(rank.vecRankInfo[i].dwUserId);
            list.Add(formReq);
        }
        SendReqFormsInfoList(56325, list, 1);
        m_TopArenaRank = rank;
    }
    /// <summary>
    /// 获取战报
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaFightLog(NetEventData data)
    {
        NGTopArenaAckFightLog info = new NGTopArenaAckFightLog();
        CommonFunc.ReadMSGByStream<NGTopArenaAckFightLog>(info, data.buf);
        // Stored whole because HandleTopArenaFightReport later looks up entries here by dwIndex.
        m_TopArenaFightLog = info;
        List<uint> mailIds = new List<uint>();
        m_FightLogData = new List<FightLogData>();
        List<RoleFormReqForms> list = new List<RoleFormReqForms>();
        for (int i = 0; i < info.vecFightLog.Count; i++)
        {
            RoleFormReqForms formReq = new RoleFormReqForms();
            formReq.dwUserId = info.vecFightLog[i].strUserId;
            FightLogData fightLogTemp = new FightLogData();
            fightLogTemp.fightLog = info.vecFightLog[i];
            mailIds.Add(info.vecFightLog[i].strUserId);
            list.Add(formReq);
            m_FightLogData.Add(fightLogTemp);
        }
        // Session 56322 routes the reply into m_FightLogData. Notification 56334 is sent only
        // after that reply arrives.
        SendReqFormsInfoList(56322, list, 1);
    }
    /// <summary>
    /// 保存自身宣言
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaSaveSelfNotify(NetEventData data)
    {
        // Uses the text saved at send time, since the ack body is not read.
        m_TopArenaSelfInfo.strSelfNotify = m_SelfNotify;
        SendNotification(56338);
    }
    /// <summary>
    /// 获取指定战报
    /// </summary>
    /// <param name="data"></param>
    private void HandleTopArenaFightReport(NetEventData data)
    {
        // Uses both mdwIndex and the log saved by HandleTopArenaFightLog, so a fight log must have
        // been fetched first. EnterPVP runs once for each log entry whose dwIndex matches, and not
        // at all if none matches. byBeAttack equal to 1 is passed as the second argument.
        m_currentPlayerData = null;
        NGTopArenaAckFightReport info = new NGTopArenaAckFightReport();
        CommonFunc.ReadMSGByStream<NGTopArenaAckFightReport>(info, data.buf);
		PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_TOPARENA;
		BattleScene scene = Game.GetScenesManager().GetBattleScene();
        
		for (int i = 0;i<m_TopArenaFightLog.vecFightLog.Count;i++)
		{
			if (m_TopArenaFightLog.vecFightLog[i].dwIndex == mdwIndex)
			{
				scene.EnterPVP(info.reports,m_TopArenaFightLog.vecFightLog[i].byBeAttack == 1);
			}
		}
    }
    /// <summary>
    /// 获取玩家阵容信息
    /// </summary>
    /// <param name="data"></param>
    private void HandleFormInfo(NetEventData data)
    {
        //对方信息
        NGAckRoleFormsInfo info = new NGAckRoleFormsInfo();
        // dwSessionId is the value passed to SendReqFormsInfoList, and it decides which cache this
        // reply fills and which notification goes out. Each branch only updates users already
        // present in the target dictionary, the rank list or the fight-log list.
        CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(info, data.buf);
        if (info.dwSessionId == 56323)
        {
            for (int i = 0; i < info.vecShowInfoWithForms.Count; i++)
            {
                if (m_TargetInfoDic.ContainsKey(info.vecShowInfoWithForms[i].dwUserId))
                {
                    for (int j = 0; j < info.vecShowInfoWithForms[i].vecFormDetial.Count;j++ )
                    {
                        for (int t = 0; t < info.vecShowInfoWithForms[i].vecFormDetial[j].heros.Count;t++)
                        {
                            // A hero with no fashion falls back to its tid. For example, tid 1203
                            // with dwFashionId 0 is stored as 1203, so later readers of
                            // dwFashionId always find a value.
                            if (info.vecShowInfoWithForms[i].vecFormDetial[j].heros[t].dwFashionId == 0)
                            {
                                info.vecShowInfoWithForms[i].vecFormDetial[j].heros[t].dwFashionId = info.vecShowInfoWithForms[i].vecFormDetial[j].heros[t].tid;
                            }
                        }

                    }
                    // The formation list is copied into a new list before being attached to the
                    // opponent entry.
                    m_TargetInfoDic[info.vecShowInfoWithForms[i].dwUserId].targetEmbattleList = new List<RoleFormInfoWithPowerStar>(info.vecShowInfoWithForms[i].vecFormDetial);
                    m_TargetInfoDic[info.vecShowInfoWithForms[i].dwUserId].showInfo = info.vecShowInfoWithForms[i].showInfo;
                }
            }
            SendNotification(56323);
        }

        if (info.dwSessionId == 56321)
        {
            for (int i = 0; i < info.vecShowInfoWithForms.Count; i++)
            {
                for (int j = 0; j < info.vecShowInfoWithForms[i].vecFormDetial.Count;j++ )
                {
                    for(int g = 0;g<info.vecShowInfoWithForms[i].vecFormDetial[j].heros.Count;g++)
                    {
                        if (info.vecShowInfoWithForms[i].vecFormDetial[j].heros[g].dwFashionId == 0)
                        {
                            info.vecShowInfoWithForms[i].vecFormDetial[j].heros[g].dwFashionId = info.vecShowInfoWithForms[i].vecFormDetial[j].heros[g].tid;
                        }
                    }
                }
            }
            m_TopArenaForms = info;
            SendNotification(56321);
        }
       // Show-info-only refresh after a type-1 opponent request. It updates opponents' show info
       // and fires 56328, the same id as the opponent reply.
       if (info.dwSessionId == 56324)
       {
           for (int i = 0; i < info.vecShowInfoWithForms.Count; i++)
           {
               if (m_TargetInfoDic.ContainsKey(info.vecShowInfoWithForms[i].dwUserId))
               {
                   m_TargetInfoDic[info.vecShowInfoWithForms[i].dwUserId].showInfo = info.vecShowInfoWithForms[i].showInfo;
               }
           }
           SendNotification(56328);
       }
       if (info.dwSessionId == 56325) //排行榜
       {
           for (int i = 0; i < info.vecShowInfoWithForms.Count; i++)
           {
               for (int j = 0; j < m_TopArenaRankInfo.arenaRankList.Count; j++)
               {
                   if (m_TopArenaRankInfo.arenaRankList[j].vecRankInfo.dwUserId == info.vecShowInfoWithForms[i].dwUserId)
                   {
                       m_TopArenaRankInfo.arenaRankList[j].showInfo = info.vecShowInfoWithForms[i].showInfo;
                   }
               }
           }
           SendNotification(56332);
       }
       if (info.dwSessionId == 56322) //战报
       {
           for (int i = 0; i < info.vecShowInfoWithForms.Count; i++)
           {
               for (int j = 0; j < m_FightLogData.Count; j++)
               {
                   if (m_FightLogData[j].fightLog.strUserId == info.vecShowInfoWithForms[i].dwUserId)
                   {
                       m_FightLogData[j].showInfo = info.vecShowInfoWithForms[i].showInfo;
                   }
               }
           }
           SendNotification(56334);
       }
       if (info.dwSessionId == 56326)
       {
           for (int i = 0; i < info.vecShowInfoWithForms.Count; i++)
           {
               if (m_TargetInfoDic.ContainsKey(info.vecShowInfoWithForms[i].dwUserId))
               {
                   m_TargetInfoDic[info.vecShowInfoWithForms[i].dwUserId].targetEmbattleList = new List<RoleFormInfoWithPowerStar>(info.vecShowInfoWithForms[i].vecFormDetial);
                   m_TargetInfoDic[info.vecShowInfoWithForms[i].dwUserId].showInfo = info.vecShowInfoWithForms[i].showInfo;
               }
           }
           SendNotification(56326);
       }
       if (info.dwSessionId == 56327)
       {
           for (int i = 0; i < info.vecShowInfoWithForms.Count; i++)
           {
               if (m_TargetInfoDic.ContainsKey(info.vecShowInfoWithForms[i].dwUserId))
               {
                   m_TargetInfoDic[info.vecShowInfoWithForms[i].dwUserId].targetEmbattleList = new List<RoleFormInfoWithPowerStar>(info.vecShowInfoWithForms[i].vecFormDetial);
                   m_TargetInfoDic[info.vecShowInfoWithForms[i].dwUserId].showInfo = info.vecShowInfoWithForms[i].showInfo;
               }
           }
		   // Opens the embattle window for the first user in the reply, so the reply must hold at
		   // least one entry. Otherwise indexing [0] throws ArgumentOutOfRangeException.
		   Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, info.vecShowInfoWithForms[0].dwUserId);
       }
    }
    /// <summary>
    /// 获取角色表示信息
    /// </summary>
    /// <param name="data"></param>
    private void HandleShowInfo(NetEventData data)
    {
        // Same routing idea as HandleFormInfo, but for the 45574 reply keyed by sessionId. Here
        // session 56321 fills the rank list, while in HandleFormInfo that id stores the player's
        // own forms.
        NGAckRolesShowInfo info = new NGAckRolesShowInfo();
        CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(info, data.buf);
        if (info.sessionId == 56322)
        {
            for (int i = 0; i < info.roles.Count; i++)
            {
                for (int j = 0; j < m_FightLogData.Count; j++)
                {
                    if (m_FightLogData[j].fightLog.strUserId == info.roles[i].roleId)
                    {
                        m_FightLogData[j].showInfo = info.roles[i];
                    }
                }
            }
            SendNotification(56334);
        }

        if (info.sessionId == 56321)
        {
            for (int i = 0; i < info.roles.Count; i++)
            {
                for (int j = 0; j < m_TopArenaRankInfo.arenaRankList.Count; j++)
                {
                    if (m_TopArenaRankInfo.arenaRankList[j].vecRankInfo.dwUserId == info.roles[i].roleId)
                    {
                        m_TopArenaRankInfo.arenaRankList[j].showInfo = info.roles[i];
                    }
                }
            }
            SendNotification(56332);
        }
    }
   /// <summary>
   /// 购买次数
   /// </summary>
   /// <param name="data"></param>
    private void HandleTopArenaBuyFightCount(NetEventData data)
    {
       NGAckTopArenaBuyFightCount info = new NGAckTopArenaBuyFightCount();
       CommonFunc.ReadMSGByStream<NGAckTopArenaBuyFightCount>(info, data.buf);
       // The purchased amount is added to both counters. For example, canCount 2 and buyCount 1
       // with a purchase of 3 become 5 and 4.
       buyCount += info.buycount;
       canCount += info.buycount;
       SendNotification(56344);
    }

    /// <summary>
    /// 获取天梯自身的信息
    /// </summary>
    public static void SendReqTopArenaSelfInfo()
    {
        // Sends no body. The 56322 reply replaces self info and resets the counts.
        Game.GetNetManager().SendProtocolToGS(null, 56321);
    }
    /// <summary>
    /// 请求阵容
    /// </summary>
    public static void SendReqTopArenaTeamInfo(List<byte> fightType)
    {
        // Each byte is a fight type value (3, 1 or 2). The 56324 reply merges the returned teams
        // by type.
        NGTopArenaReqTeamInfo req = new NGTopArenaReqTeamInfo();
        for (int i = 0; i < fightType.Count; i++)
        {
            req.vecFightType.Add(fightType[i]);
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGTopArenaReqTeamInfo>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 56323);
        req = null;
        stream = null;
    }

    /// <summary>
    /// 保存阵容
    /// </summary>
    /// <param name="vecTeamInfo"></param>
    public static void SendReqArenaSaveTeamInfo(
        List<TopArenaType> vecTeamInfo)
    {
        // A shallow copy: the list is new, but the TopArenaType objects are shared with the
        // caller. The 56326 ack applies this copy, so it always reflects the most recent save
        // sent.
        m_saveArenaTram = new List<TopArenaType>(vecTeamInfo);
        NGTopArenaReqSaveTeamInfo saveTeam = new NGTopArenaReqSaveTeamInfo();
        for (int i = 0; i < vecTeamInfo.Count; i++)
        {
            saveTeam.vecTeamInfo.Add(vecTeamInfo[i]);
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGTopArenaReqSaveTeamInfo>(saveTeam);
        Game.GetNetManager().SendProtocolToGS(stream, 56325);
        saveTeam = null;
        stream = null;
    }
    /// <summary>
    /// 请求对手信息
    /// </summary>
    /// <param name="byUpgradeFight"></param>
    public static void SendReqTopArenaTarget(byte byUpgradeFight) 
    {
        NGTopArenaReqTarget req = new NGTopArenaReqTarget();
        req.byUpgradeFight = byUpgradeFight;
        MemoryStream stream = CommonFunc.GetMSGStream<NGTopArenaReqTarget>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 56327);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 挑战对手
    /// </summary>
    /// <param name="target"></param>
    public static void SendReqTopArenaFightTarget(NGTopArenaReqFightTarget target)
    {
        // req ends up being the caller's object itself, and m_target keeps that same reference for
        // the 56330 reply.
        NGTopArenaReqFightTarget req = new NGTopArenaReqFightTarget();
        req = target;
        m_target = target;
        MemoryStream stream = CommonFunc.GetMSGStream<NGTopArenaReqFightTarget>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 56329);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 获取排行榜
    /// </summary>
    /// <param name="dwCurrentPage"></param>
    /// <param name="byZoneId"></param>
    public static void SendReqTopArenaRank(uint dwCurrentPage , byte byZoneId)
    {
        NGTopArenaReqRank req = new NGTopArenaReqRank();
        req.dwCurrentPage = dwCurrentPage;
        req.byZoneId = byZoneId;
        MemoryStream stream = CommonFunc.GetMSGStream<NGTopArenaReqRank>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 56331);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 获取战报
    /// </summary>
    public static void SendReqTopArenaFightLog()
    {
        Game.GetNetManager().SendProtocolToGS(null, 56333);
    }

    /// <summary>
    /// 保存自己宣言
    /// </summary>
    /// <param name="strSelfNotify"></param>
    public static void SendReqTopArenaSaveSelfNotify(string strSelfNotify)
    {
        m_SelfNotify = strSelfNotify;
        TopArenaReqSaveSelfNotify req = new TopArenaReqSaveSelfNotify();
        req.strSelfNotify = strSelfNotify;
        MemoryStream stream = CommonFunc.GetMSGStream<TopArenaReqSaveSelfNotify>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 56337);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 获取指定战报
    /// </summary>
    /// <param name="dwIndex"></param>
    public static void SendReqTopArenaFightReport(uint dwIndex)
    {
        NGTopArenaReqFightReport req = new NGTopArenaReqFightReport();

		// Must be stored before sending so the 56340 reply can find the matching log entry.
		mdwIndex =  dwIndex;
        req.dwIndex = dwIndex;
        MemoryStream stream = CommonFunc.GetMSGStream<NGTopArenaReqFightReport>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 56339);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 获取玩家阵容信息
    /// </summary>
    /// <param name="dwSessionId"></param>
    /// <param name="forms"></param>
    public static void SendReqFormsInfoList(uint dwSessionId , List<RoleFormReqForms> forms , byte byShowInfoOnly = 0)
    {
        // dwSessionId is sent back in the 45578 reply and picks the branch in HandleFormInfo.
        // byShowInfoOnly of 1 asks only for show info, and 0, the default, asks for full
        // formations.
        NGReqRoleFormsInfo req = new NGReqRoleFormsInfo();
        req.dwSessionId = dwSessionId;
        req.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            req.vecUserId.Add(forms[i]);
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 45577);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 购买次数
    /// 次数 默认 1
    /// </summary>
    public static void SendReqTopArenaBuyFightCount(uint count = 1)
    {
        // count defaults to 1. The 56344 reply adds the amount it returns to both counters.
        NGReqTopArenaBuyFightCount req = new NGReqTopArenaBuyFightCount();
        req.buycount = count;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTopArenaBuyFightCount>(req);
        Game.GetNetManager().SendProtocolToGS(stream, 56343);
        req = null;
        stream = null;
    }
    /// <summary>
    /// 领取英魂币
    /// </summary>
    public static void SendReqTopArenaHeroCoin(ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        // Kept so the 56342 reply can pass it to RecyclingProxy. The request itself has no body.
        itemCoinCollect1 = itemCoinCollect;
        Game.GetNetManager().SendProtocolToGS(null, 56341);
    }
    /// <summary>
    /// 根据条件隐藏玩家战力
    /// </summary>
    public static bool TopArenaTroopsHide(int type,int rank,int troop)
    {
        // Looks through PeakArenaMatchDic in enumeration order for rows in the same division as
        // type. The chosen row is the first one with Rank ≥ rank, or the last row of that division
        // if none reaches rank. If no row matches, pam stays a new PeakArenaMatch.
        bool isHide = false;
        PeakArenaMatch pam = new PeakArenaMatch();
        foreach (var key in DBStore.instance.PeakArenaMatchDic())
        {
            if (key.Value.Divisiontype == DBStore.instance.getPeakArena(type).Divisiontype)
            {
                pam = key.Value;
                if (key.Value.Rank >=rank)
                    break;
            }
 
        }
        // Hide is compared only when it is not empty. Fight type 3 uses Hide[1], so it needs at
        // least two entries, and other types use Hide[0]. For example, with Hide [5000, 8000] and
        // troop 6000, type 3 gives false and other types give true.
        if (pam.Hide.Count > 0)
        {
            if (m_TopArenaSelfInfo.byFightType == 3)
            {

                if (troop > pam.Hide[1])
                    isHide = true;
            }
            else if (troop > pam.Hide[0])
                isHide = true;
        }
        return isHide;

    }
}
