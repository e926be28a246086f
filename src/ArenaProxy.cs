/*
 * Client state for the arena: the player's zone, rank and fight counts, the current opponents, the
 * per-zone rank lists and the saved battle reports. Requests carry the version from the last reply
 * of the same kind. Match-list and zone-rank replies carry only role IDs, so their handlers send a
 * second request for line-ups through SendRolesFormInfo and tag it with a session value.
 * handleAckRolesFormInfo uses that value to decide whether the line-ups fill the opponent list or
 * a zone's rank list, and only then sends the UI notification. isInFightReq blocks repeat fight
 * requests until a battle, fight-high or pay reply clears it.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.IO;

public class ArenaProxy : NetProxy
{
    /// <summary>
    /// 竞技场Proxy。
    /// </summary>
    #region datainfo
    public static string NAME = "ArenaProxy";
    // Session of the opponents' line-up request (SendRolesFormInfo); GuildProxy picks the same reply.
    public const uint SESSIONID = (uint)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_INFO;

    /// <summary>
    /// m_arenaReportNum starts at -1 so that SaveArenaReportNum loads the limit from config on
    /// first use; m_targets stays null until a match-list reply with targets arrives.
    /// </summary>
    public ArenaProxy() : base(NAME)
    {
        m_sendReqArenaZoneRanking_versions = new Dictionary<uint, uint>();
        m_arenaApponents = new List<NGTRoleFormInfo>();
        m_arenaZoneRanks = new Dictionary<uint, List<NGTRoleFormInfo>>();
        m_arenaResults = new List<NGTArenaResult>();
        m_arenaBaseInfo = new ArenaBaseInfo();
        m_arenaReportNum = -1;
        mListMSGInitersts = new List<int> { (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_INFO, (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_REPORTS,
            (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_RANKS, (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_BATTLE,
            (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_SINGLE_RECORD_REPORT, (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ROLES_FORM_INFO,
            (int)ServiceProtocl.MSGCodeEnd.ID_NOTIFY_TOP_RANK_REWARD, (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_FIGHT_HIGH,
            (int)ServiceProtocl.MSGCodeEnd.ID_ACK_PAY_FIGHTTIMES };
    }

    /// <summary>
    /// Compares the player level with the integer in arena config entry 3; for example, a config
    /// value of 18 opens the arena at level 18 and up. A missing entry or PlayerProxy gives false,
    /// and a value int.Parse cannot read throws.
    /// </summary>
    public bool IsOpen()
    {
        var arena = DBStore.instance.getArenaBase(3);

        var playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (arena != null && playerProxy != null)
        {
            return playerProxy.level >= int.Parse(arena.Value);
        }
        return false;
    }

    /// <summary>
    /// Stores the prompt flag for UP_PVP in PlayerProxy before notifying the main screen.
    /// </summary>
    public void ShowArenaPrompt()
    {
        var proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        proxy.ShowMainPrompt[UpdateSytemType.UP_PVP] = ArenaProxyPrompt();
        SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_SHOW_MAINUI_PROMPT,UpdateSytemType.UP_PVP);
    }
    /// <summary>
    /// True when the arena line-up has an empty slot or any fight is left; either one lights the
    /// PVP prompt.
    /// </summary>
    public bool ArenaProxyPrompt()
    {
        var proxy = Facade.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        if (proxy.ArenaEmbattleVacancy() == true)
            return true;

        if (AttackPrompt() == true)
            return true;
        return false;
    }
    /// <summary>
    /// 攻打次数
    /// </summary>
    /// <returns></returns>
    public bool AttackPrompt()
    {
        if (m_arenaBaseInfo.remainderCount == 0)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Reads the same config entry as IsOpen, and returns 0 when the entry is missing.
    /// </summary>
    public int ArenaOpenLevel()
    {
        var arena = DBStore.instance.getArenaBase(3);
        if (arena != null)
        {
            return int.Parse(arena.Value);
        }
        return 0;
    }

    /// <summary>
    /// Version numbers from the last replies, sent back with the next request of the same kind. All
    /// start at 0, and zone versions are kept per zone ID.
    /// </summary>
    private uint m_sendReqMatchList_version;
    private uint m_sendReqArenaResultList_version;
    private Dictionary<uint, uint> m_sendReqArenaZoneRanking_versions;

    /// <summary>
    /// Match targets from the last match-list reply that had any; handleAckRolesFormInfo matches
    /// line-ups against them.
    /// </summary>
    private List<NGTArenaRankUid> m_targets;
    private List<NGTRoleFormInfo> m_arenaApponents;
    private Dictionary<uint, List<NGTRoleFormInfo>> m_arenaZoneRanks;
    private List<NGTArenaResult> m_arenaResults;
    private ArenaBaseInfo m_arenaBaseInfo;
    private NGAckArenaBattle m_arenaBattleInfo;
    private NGAckSingleRecordReport m_arenaSingleRecordReport;
    private int m_arenaReportNum;
    public static bool isHaveTopRankReward = false;
    public NtyTopRankReward TopRankRewardProp;

    public List<NGTArenaRankUid> Targets { get { return m_targets; } }
    public List<NGTRoleFormInfo> ArenaApponents { get { return m_arenaApponents; } }
    public Dictionary<uint, List<NGTRoleFormInfo>> RankInfos { get { return m_arenaZoneRanks; } }
    public ArenaBaseInfo PropArenaBaseInfo { get { return m_arenaBaseInfo; } }
    public NGAckArenaBattle PropArenaBattleInfo { get { return m_arenaBattleInfo; } }
    /// <summary>
    /// Set by SendReqArenaBattle and SendArenaFightHigh, and cleared by the battle, fight-high and
    /// pay-times replies whatever their error code.
    /// </summary>
    bool isInFightReq = false;//按键保护
    /// <summary>
    /// Zone of the last rank reply that had roles; the next ranks-session line-up reply is stored
    /// under it.
    /// </summary>
    uint lastZoneId = 0;
    public bool IsClientHaveZoneRankInfos(uint zoneId)
    {
        return m_arenaZoneRanks.ContainsKey(zoneId);
    }
    /// <summary>
    /// Indexes the dictionary directly, so a zone not yet loaded throws KeyNotFoundException; check
    /// IsClientHaveZoneRankInfos first.
    /// </summary>
    public List<NGTRoleFormInfo> GetRankInfosByZoneId(uint zoneId)
    {
        return m_arenaZoneRanks[zoneId];
    }
    public List<NGTArenaResult> arenaResultInfos
    {
        get
        {
            return m_arenaResults;
        }
    }

    public NGAckSingleRecordReport ArenaSingleRecordReport { get { return m_arenaSingleRecordReport; } }
    /// <summary>
    /// The limit on stored reports, read lazily from arena config entry 5 and cached once it is not
    /// negative.
    /// </summary>
    public int SaveArenaReportNum
    {
        get
        {
            if (m_arenaReportNum < 0)
            {
                m_arenaReportNum=int.Parse(DBStore.instance.ArenaBaseDic()[5].Value);
            };

            return m_arenaReportNum;
        }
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
        if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_INFO)
        {
            handleAckArenaInfo(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_REPORTS)
        {
            handleAckArenaReports(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_RANKS)
        {
            handleAckArenaRanks(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_BATTLE)
        {
            handleAckArenaBattle(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_SINGLE_RECORD_REPORT)
        {
            handleArenaSingleRecordReport(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ROLES_FORM_INFO)
        {
            handleAckRolesFormInfo(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_NOTIFY_TOP_RANK_REWARD)
        {
            handleNtyArenaTopRankReward(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_FIGHT_HIGH)
        {
            handleAckArenaFightHigh(notification);
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_PAY_FIGHTTIMES)
        {
            handleAckPayFighttimes(notification);
        }
    }
    /// <summary>
    /// Copies the zone, rank, fight counts and version into local state. When targets are present,
    /// the ID_ACK_ARENA_INFO notification waits for the line-up reply. With no targets it is sent
    /// at once, and m_targets keeps its previous list. The prompt is refreshed in both cases.
    /// </summary>
    void handleAckArenaInfo(INotification notification)
    {
        var data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
            return;

        var info = new NGAckNewArenaMatchList();
        CommonFunc.ReadMSGByStream<NGAckNewArenaMatchList>(info, data.buf);

        m_sendReqMatchList_version = info.version;
        m_arenaBaseInfo.rank = info.rank;
        m_arenaBaseInfo.zone = info.zone;
        m_arenaBaseInfo.remainderCount = info.leftFightTimes;
        m_arenaBaseInfo.payTimes = info.payTimes;
        m_arenaBaseInfo.byRankDown = info.byRankDown;
        if (info.targets.Count > 0)
        {
            m_targets = info.targets;
            List<uint> ids = new List<uint>();
            for (int i = 0; i < info.targets.Count; ++i)
            {
                ids.Add(info.targets[i].roleId);
            }
            // Tagged with ID_REQ_ARENA_INFO so that the reply fills the opponent list.
            SendRolesFormInfo(ids, (uint)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_INFO, 11);
        }
        else
        {
            SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_INFO);
        }
        ShowArenaPrompt();
    }
    void handleAckArenaReports(INotification notification)
    {
        var data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
            return;

        NGAckArenaResult ngAckArenaResult = new NGAckArenaResult();
        CommonFunc.ReadMSGByStream<NGAckArenaResult>(ngAckArenaResult, data.buf);

        // The version is stored even when no reports come back.
        m_sendReqArenaResultList_version = ngAckArenaResult.version;

        // New reports are appended, everything is sorted newest first, then the oldest in the list
        // are dropped past the saved limit.
        if (ngAckArenaResult.arenaResults.Count > 0)
        {
        for (int i = 0; i < ngAckArenaResult.arenaResults.Count; i++)
            {
                m_arenaResults.Add(ngAckArenaResult.arenaResults[i]);
            }
            if (m_arenaResults.Count > 1)
            {
                // Sorts by descending timestamp: with v1 at 100 and v2 at 250 the comparer returns
                // 150, so the report at 250 comes first.
                m_arenaResults.Sort((NGTArenaResult v1, NGTArenaResult v2) =>
                {
                    return (int)(v2.timeStamp - v1.timeStamp);
                });
            }
            // With a limit of 20 and 23 entries, the last three, which are the oldest, are
            // removed.
            while (m_arenaResults.Count > SaveArenaReportNum)
            {
                m_arenaResults.RemoveAt(m_arenaResults.Count - 1);
            }
        }

        // Sent on every successful reply, even one with no new reports, so the UI can refresh.
        SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_REPORTS);
    }
    void handleAckArenaRanks(INotification notification)
    {
        var data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
            return;

        NGAckNewZoneRanks ngAckNewZoneRanks = new NGAckNewZoneRanks();
        CommonFunc.ReadMSGByStream<NGAckNewZoneRanks>(ngAckNewZoneRanks,data.buf);

        // Stored before the role check, so the next request for this zone sends this version even
        // when the zone is empty.
        m_sendReqArenaZoneRanking_versions[ngAckNewZoneRanks.zoneId] = ngAckNewZoneRanks.version;

        if (ngAckNewZoneRanks.roles.Count > 0)
        {
            // The line-up reply is stored under lastZoneId, so it has to be set before the request
            // goes out.
            lastZoneId = ngAckNewZoneRanks.zoneId;
            SendRolesFormInfo(ngAckNewZoneRanks.roles, (uint)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_RANKS, 11);
        }
        else
        {
            // An empty zone notifies at once and leaves any earlier rank list for that zone in
            // place.
            SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_RANKS);
        }
    }
    void handleAckArenaBattle(INotification notification)
    {
        var data = notification.Body as NetEventData;
        // Cleared before the error check, so a failed fight lets the button send again.
        isInFightReq = false;
        if (data.head.uMsgErrno != 0)
        {
            if (data.head.uMsgErrno == (int)DEF.ERROR_CAUSE.ARENA_MATCH_LIST_TARGET_CHANGED)
            {
                // A changed target list triggers a fresh match-list request instead of a
                // notification.
                SendReqMatchList();

            }else if (data.head.uMsgErrno == (int)DEF.ERROR_CAUSE.RES_NOT_ENOUGH)
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                //弹出提示单
                SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_UPDATE_GOLD_COST, 4);
            }
            return;
        }

        NGAckArenaBattle ack = new NGAckArenaBattle();
        CommonFunc.ReadMSGByStream<NGAckArenaBattle>(ack, data.buf);
        // Replaced whole on each successful battle; handleAckArenaFightHigh later updates this
        // same object.
        m_arenaBattleInfo = ack;
        SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_BATTLE);
    }

    void handleAckArenaFightHigh(INotification notification)
    {
        var data = notification.Body as NetEventData;
        isInFightReq = false;
        if (data.head.uMsgErrno != 0)
        {
            if (data.head.uMsgErrno == (int)DEF.ERROR_CAUSE.ARENA_MATCH_LIST_TARGET_CHANGED)
            {
                // 专打名次高的，就不推送消息了
            }
            else if (data.head.uMsgErrno == (int)DEF.ERROR_CAUSE.RES_NOT_ENOUGH)
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                //弹出提示单
                SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_UPDATE_GOLD_COST, 4);
            }
            return;
        }

        NGAckFightHigherTarget ack = new NGAckFightHigherTarget();
        CommonFunc.ReadMSGByStream<NGAckFightHigherTarget>(ack, data.buf);

        // Updates in place the result and reports of the battle info set by an earlier
        // ID_ACK_ARENA_BATTLE reply, so that reply must have arrived first; the other fields keep
        // their old values.
        m_arenaBattleInfo.result = ack.result;
        m_arenaBattleInfo.reports.Clear();
        m_arenaBattleInfo.reports.AddRange(ack.reports);
        SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_FIGHT_HIGH);
    }
    void handleArenaSingleRecordReport(INotification notification)
    {
        var data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
            return;

        NGAckSingleRecordReport ngAckReport = new NGAckSingleRecordReport();
        CommonFunc.ReadMSGByStream<NGAckSingleRecordReport>(ngAckReport, data.buf);
        // Replaces the previously held report, so only the latest one is kept.
        m_arenaSingleRecordReport = ngAckReport;

        SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_SINGLE_RECORD_REPORT);
    }
    void handleAckRolesFormInfo(INotification notification)
    {
        var data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
            return;

        NGAckRolesFormInfo ngAckRoles = new NGAckRolesFormInfo();
        CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(ngAckRoles, data.buf);

        // sessionId decides where the line-ups go: ID_REQ_ARENA_INFO fills the opponent list,
        // ID_REQ_ARENA_RANKS fills the rank list of lastZoneId, and any other value is ignored
        // here.
        if (ngAckRoles.sessionId == (uint)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_INFO)
        {
            if (ngAckRoles.roles.Count > 0)
            {
                m_arenaApponents.Clear();
                // Matching walks m_targets and takes only the first role with the same roleId;
                // targets with no role are skipped. With an empty roles list, the previous
                // opponents stay.
                for (int i = 0; i < m_targets.Count; i++)
                {
                    for (int j = 0; j < ngAckRoles.roles.Count; j++)
                    {
                        if (ngAckRoles.roles[j].showInfo.roleId == m_targets[i].roleId)
                        {
                            for (int k = 0; k < ngAckRoles.roles[j].heros.Count; k++)
                            {
                                // A hero whose dwFashionId is 0 gets its tid copied in; for
                                // example, tid 305 with dwFashionId 0 becomes dwFashionId 305.
                                if (ngAckRoles.roles[j].heros[k].dwFashionId == 0)
                                {
                                    ngAckRoles.roles[j].heros[k].dwFashionId = ngAckRoles.roles[j].heros[k].tid;
                                }
                            }
                            m_arenaApponents.Add(ngAckRoles.roles[j]);
                            break;
                        }
                    }
                }
            }
            // Sorted by zone rank after matching, so the final order follows rank, not target
            // order.
            m_arenaApponents.Sort(SortList);

            SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_INFO);
        }
        else if (ngAckRoles.sessionId == (uint)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_RANKS)
        {
            if (m_arenaZoneRanks.ContainsKey(lastZoneId) == false)
            {
                m_arenaZoneRanks[lastZoneId] = new List<NGTRoleFormInfo>();
            }
            // The old list object is emptied before the reply's list replaces it, so any caller
            // still holding the old list sees it empty.
            m_arenaZoneRanks[lastZoneId].Clear();
            m_arenaZoneRanks[lastZoneId] = ngAckRoles.roles;

            // Applies the same fashion fallback as for opponents, to the list already stored.
            for (int i = 0; i < ngAckRoles.roles.Count; i++)
            {
                for (int j = 0; j < ngAckRoles.roles[i].heros.Count; j++)
                {
                    if (ngAckRoles.roles[i].heros[j].dwFashionId == 0)
                    {
                        ngAckRoles.roles[i].heros[j].dwFashionId = ngAckRoles.roles[i].heros[j].tid;
                    }
                }
            }
            SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_RANKS);
        }
    }

    void handleNtyArenaTopRankReward(INotification notification)
    {
        var data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
            return;

        NtyTopRankReward ngTopRankReward = new NtyTopRankReward();
        CommonFunc.ReadMSGByStream<NtyTopRankReward>(ngTopRankReward, data.buf);
        TopRankRewardProp = ngTopRankReward;
        // The static flag is only set here and no notification goes out, so readers poll
        // isHaveTopRankReward and TopRankRewardProp.
        isHaveTopRankReward = true;
    }
    void handleAckPayFighttimes(INotification notification)
    {
        var data = notification.Body as NetEventData;
        isInFightReq = false;
        if (data.head.uMsgErrno != 0)
            return;

        NGReqAckPayFighttimes ngPayFighttimes= new NGReqAckPayFighttimes();
        CommonFunc.ReadMSGByStream<NGReqAckPayFighttimes>(ngPayFighttimes, data.buf);
        // Each successful buy adds one fight and one paid time locally, matching times = 1 in
        // SendReqPayFighttimes.
        m_arenaBaseInfo.remainderCount += 1;
        m_arenaBaseInfo.payTimes += 1;
        SendNotification((int)ServiceProtocl.MSGCodeEnd.ID_ACK_PAY_FIGHTTIMES);
        ShowArenaPrompt();
    }
    /// <summary>
    /// Orders ascending by arenaZoneRank: ranks 5 and 3 sort as 3 then 5, and equal ranks return 0.
    /// </summary>
    int SortList(NGTRoleFormInfo a, NGTRoleFormInfo b)
    {
        if (a.showInfo.arenaZoneRank == b.showInfo.arenaZoneRank)
        {
            return 0;
        }

        return a.showInfo.arenaZoneRank.CompareTo(b.showInfo.arenaZoneRank);
    }

    public void SendReqMatchList()
    {
        NGReqNewArenaMatchList reqMsg = new NGReqNewArenaMatchList();
        // Sends the version of the last match-list reply, or 0 before any reply.
        reqMsg.version = m_sendReqMatchList_version;
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqNewArenaMatchList>(reqMsg);
        Game.GetNetManager().SendProtocolToGS(memStream, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_INFO, 4);
        reqMsg = null;
        memStream = null;
    }

    public void SendArenaFightHigh()
    {
        // Ignored while an earlier fight request is pending.
        if(isInFightReq == false)
        {
            isInFightReq = true;
            Game.GetNetManager().SendProtocolToGS(null,
        (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_FIGHT_HIGH,
        4);
        }
        
    }

    public enum FormInfoType
    {
        ID_MODULE_ARENA = 48640
    };
    /// <summary>
    /// Copies each ID into the request. handleAckRolesFormInfo branches on the reply's sessionId,
    /// matching the ID_REQ_ARENA_INFO and ID_REQ_ARENA_RANKS values that this class's two callers
    /// pass; dwModuleId defaults to 0.
    /// </summary>
    public static void SendRolesFormInfo(List<uint> list, uint sessionId, uint dwModuleId = 0)
    {
        NGReqRolesFormInfo ngReqFormInfo = new NGReqRolesFormInfo();
        ngReqFormInfo.roleIds.Clear();
        for (int i = 0; i < list.Count; i++)
        {
           ngReqFormInfo.roleIds.Add(list[i]);
        }
        ngReqFormInfo.dwModuleId = dwModuleId;
        ngReqFormInfo.sessionId = sessionId;
        MemoryStream pMSReqFormInfo = CommonFunc.GetMSGStream<NGReqRolesFormInfo>(ngReqFormInfo);
        Game.GetNetManager().SendProtocolToGS(pMSReqFormInfo, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ROLES_FORM_INFO, 4);
        pMSReqFormInfo = null;
        ngReqFormInfo = null;
    }
    public void SendReqArenaZoneRanking(uint id)
    {
        NGReqNewArenaZoneRanks reqMsg = new NGReqNewArenaZoneRanks();
        reqMsg.zoneId = id;
        // A zone with no stored version sends 0.
        reqMsg.version = m_sendReqArenaZoneRanking_versions.ContainsKey(id) ? m_sendReqArenaZoneRanking_versions[id] : 0;
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqNewArenaZoneRanks>(reqMsg);
        Game.GetNetManager().SendProtocolToGS(memStream, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_RANKS, 4);
        reqMsg = null;
        memStream = null;
    }
    public void SendReqArenaResultList()
    {
        NGReqArenaResult reqMsg = new NGReqArenaResult();
        reqMsg.version = m_sendReqArenaResultList_version;
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqArenaResult>(reqMsg);
        Game.GetNetManager().SendProtocolToGS(memStream, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_REPORTS, 4);
        reqMsg = null;
        memStream = null;
    }

    public void SendReqArenaBattle(uint rank, uint opponentId, byte type)
    {
        // A second call before the battle reply is dropped; the battle, fight-high and pay-times
        // replies clear the flag.
        if (isInFightReq == false)
        {
            isInFightReq = true;
            NGReqArenaBattle ngReqArenaBattlle = new NGReqArenaBattle();
            ngReqArenaBattlle.rank = rank;
            ngReqArenaBattlle.userID = opponentId;
            ngReqArenaBattlle.costType = type;
            MemoryStream memStream = CommonFunc.GetMSGStream<NGReqArenaBattle>(ngReqArenaBattlle);
            Game.GetNetManager().SendProtocolToGS(memStream, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_BATTLE, 4);
            ngReqArenaBattlle = null;
            memStream = null;
        }
    }
    public void SendReqArenaSingleRecordReport(ulong reportId)
    {
        NGReqSingleRecordReport reqMsg = new NGReqSingleRecordReport();
        reqMsg.reportID = reportId;
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqSingleRecordReport>(reqMsg);
        Game.GetNetManager().SendProtocolToGS(memStream, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ARENA_SINGLE_RECORD_REPORT, 4);
        reqMsg = null;
        memStream = null;
    }

    public void SendReqPayFighttimes()
    {
        NGReqAckPayFighttimes reqMsg = new NGReqAckPayFighttimes();
        // Buys one fight per request; handleAckPayFighttimes adds exactly one on success.
        reqMsg.times=1;
        MemoryStream memStream = CommonFunc.GetMSGStream<NGReqAckPayFighttimes>(reqMsg);
        Game.GetNetManager().SendProtocolToGS(memStream, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_PAY_FIGHTTIMES, 4);
        reqMsg = null;
        memStream = null;
    }
    #endregion
}
