/*
 * Client-side handler for a tournament mode. Static Send methods serialize requests with
 * CommonFunc.GetMSGStream and pass them to the game server, and HandleMSG receives the matching
 * acks. Each successful ack is decoded from data.buf and handed to the nested PeakednessLobby,
 * which caches the state; the proxy then raises a notification with the ack id so views can
 * refresh. The lobby calls back into the static senders: whenever a reply names players missing
 * from its raceRankPlayer cache, it requests their show info with session MSG_GROUP_RANKPLAYER,
 * and that reply returns through HandleFormInfo into the same cache. Progress replies drive a
 * polling loop, because SetUiState schedules SendReqProgress after the server's openTime
 * countdown, and the answer lands in SetUiState again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;
/// <summary>
/// Holds the one PeakednessLobby cache and offers static senders, so requests can be sent without
/// an instance while replies always land in this proxy's lobby.
/// </summary>
public class PeakednessArenaProxy : NetProxy
{
    /// <summary>
    /// Passed to the base constructor as this proxy's name. Other proxies in this file are looked
    /// up the same way, by their NAME through Facade.RetrieveProxy.
    /// </summary>
    public static string NAME = "PeakednessArenaProxy";

    /// <summary>
    /// Creates the lobby this proxy owns and fixes the list of ack ids it declares interest in.
    /// HandleMSG only has cases for these ids, so a new ack needs both an entry in this list and a
    /// case in the switch.
    /// </summary>
    public PeakednessArenaProxy() : base(NAME)
    {
        peakednessLobby = new PeakednessLobby();
        mListMSGInitersts = new List<int> { MSG_ACK_ROLE_FORMS_INFO, MSG_ACK_GROUP_PROCESS, MSG_ACK_GROUP_SIGNUP, MSG_ACK_GROUP_REPORT,
            MSG_ACK_GROUP_RACE1RANK, MSG_ACK_GROUP_GROUPINFO, MSG_ACK_GROUP_USERGROUPLOG, MSG_ACK_GROUP_FIGHTREPORT, MSG_ACK_GROUP_BETDO,
            MSG_ACK_GROUP_BETINFO, MSG_ACK_GROUP_BETCHANGE, MSG_ACK_GROUP_LASTINFO };
    }

    /// <summary>
    /// Passed as the third argument of every SendProtocolToGS call in this file.
    /// </summary>
    const int MST_GAME_SERVER = 4;
    /// <summary>
    /// Requests and acks come in pairs where each ack id is its request id plus one, for example
    /// 60161 and 60162 for progress. Only the ack ids are in the interest list; the request ids are
    /// only ever sent.
    /// </summary>
    const int MSG_REQ_ROLE_FORMS_INFO = 45577;
    const int MSG_ACK_ROLE_FORMS_INFO = 45578;
    const int MSG_REQ_GROUP_PROCESS = 60161;
    const int MSG_ACK_GROUP_PROCESS = 60162;
    const int MSG_REQ_GROUP_SIGNUP = 60163;
    const int MSG_ACK_GROUP_SIGNUP = 60164;
    const int MSG_REQ_GROUP_REPORT = 60165;
    const int MSG_ACK_GROUP_REPORT = 60166;
    const int MSG_REQ_GROUP_LASTINFO = 60167;
    const int MSG_ACK_GROUP_LASTINFO = 60168;
    const int MSG_REQ_GROUP_RACE1RANK = 60169;
    const int MSG_ACK_GROUP_RACE1RANK = 60170;
    const int MSG_REQ_GROUP_GROUPINFO = 60171;
    const int MSG_ACK_GROUP_GROUPINFO = 60172;
    const int MSG_REQ_GROUP_USERGROUPLOG = 60173;
    const int MSG_ACK_GROUP_USERGROUPLOG = 60174;
    const int MSG_REQ_GROUP_FIGHTREPORT = 60175;
    const int MSG_ACK_GROUP_FIGHTREPORT = 60176;
    const int MSG_REQ_GROUP_BETDO = 60177;
    const int MSG_ACK_GROUP_BETDO = 60178;
    const int MSG_REQ_GROUP_BETINFO = 60179;
    const int MSG_ACK_GROUP_BETINFO = 60180;
    const int MSG_REQ_GROUP_BETCHANGE = 60181;
    const int MSG_ACK_GROUP_BETCHANGE = 60182;
    /// <summary>
    /// These two serve as the dwSessionId on forms-info requests, which lets HandleFormInfo tell
    /// which caller a reply belongs to. They are also the notification ids raised once that reply
    /// is stored.
    /// </summary>
    const int MSG_GROUP_PVPFORM = 60241;
    const int MSG_GROUP_RANKPLAYER = 60242;
    /// <summary>
    /// Used only as notification ids with SendNotification; neither is in the interest list.
    /// </summary>
    const int MSG_GROUP_CHAMPIONPLAYER = 2097203;
    const int MSG_TIPS_NOTICE = 1114117;

    /// <summary>
    /// Last forms reply whose dwSessionId was MSG_GROUP_PVPFORM, so PeakenessForms returns null
    /// until such a reply arrives.
    /// </summary>
    NGAckRoleFormsInfo peakednessForm;

    /// <summary>
    /// Created once in the constructor and never reassigned, so a reference taken through
    /// PeakednessLobbyData stays current.
    /// </summary>
    PeakednessLobby peakednessLobby;

    /// <summary>
    /// Server time of the last progress request, shared by every caller of the static
    /// SendReqProgress. It starts at 0, so the first call sends at once unless serverTime itself is
    /// below 5.
    /// </summary>
    static double sendTime;

    List<int> mListMSGInitersts;

    /// <summary>
    /// Returns the stored list itself, not a copy.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    public PeakednessLobby PeakednessLobbyData
    {
        get { return peakednessLobby; }
    }
    public NGAckRoleFormsInfo PeakenessForms
    {
        get { return peakednessForm; }
    }
    /// <summary>
    /// Calls the base handler first, then dispatches on notification.ID. Every case acts only when
    /// head.uMsgErrno is 0. A reply with a non-zero errno is dropped without any notification, so
    /// views keep their previous data. In most cases the lobby is updated before SendNotification,
    /// so listeners reading the lobby in response already see the new state.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            // Forms replies raise no notification here; HandleFormInfo picks its own notifications
            // from the reply's session id.
            case MSG_ACK_ROLE_FORMS_INFO:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleFormInfo(data);
                    }
                    break;
                }
            case MSG_ACK_GROUP_PROCESS:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckProgress(data);
                        SendNotification(MSG_ACK_GROUP_PROCESS);
                    }
                }
                break;
            case MSG_ACK_GROUP_SIGNUP:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckSingUp(data);
                        SendNotification(MSG_ACK_GROUP_SIGNUP);
                    }
                }
                break;
            case MSG_ACK_GROUP_REPORT:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckRace1Summary(data);
                        SendNotification(MSG_ACK_GROUP_REPORT);
                    }
                }
                break;
            case MSG_ACK_GROUP_RACE1RANK:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleRace1Rank(data);
                        SendNotification(MSG_ACK_GROUP_RACE1RANK);
                    }
                }
                break;
            case MSG_ACK_GROUP_GROUPINFO:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckGroupInfo(data);
                        SendNotification(MSG_ACK_GROUP_GROUPINFO);
                    }
                }
                break;
            case MSG_ACK_GROUP_USERGROUPLOG:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckUserLog(data);
                        SendNotification(MSG_ACK_GROUP_USERGROUPLOG);
                    }
                }
                break;
            // A fight report raises no ack notification. On success the handler enters the battle
            // scene, and otherwise it shows a tip.
            case MSG_ACK_GROUP_FIGHTREPORT:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckFightReport(data);
                    }
                }
                break;
            // Both bet replies edit betInfoList in place rather than replacing it; BETDO goes
            // through the NGAckBetDo overload of SetBetInfo.
            case MSG_ACK_GROUP_BETDO:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckBetDo(data);
                        SendNotification(MSG_ACK_GROUP_BETDO);
                    }
                }
                break;
            case MSG_ACK_GROUP_BETINFO:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckBetInfo(data);
                        SendNotification(MSG_ACK_GROUP_BETINFO);
                    }
                }
                break;
            case MSG_ACK_GROUP_BETCHANGE:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckBetChange(data);
                        SendNotification(MSG_ACK_GROUP_BETCHANGE);
                    }
                }
                break;
            case MSG_ACK_GROUP_LASTINFO:
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        HandleAckLastInfo(data);
                        SendNotification(MSG_ACK_GROUP_LASTINFO);
                    }
                }
                break;
            default:
                break;
        }
    }
    //Handle报名信息
    private void HandleAckSingUp(NetEventData data)
    {
        // Marks the player as joined without waiting for the next progress reply.
        // SetPeakednessProgress later overwrites isJoin with the server's own join flag.
        peakednessLobby.SetIsJoin(true);
    }

    private void HandleAckLastInfo(NetEventData data)
    {
        NGAckLastInfo info = new NGAckLastInfo();
        CommonFunc.ReadMSGByStream<NGAckLastInfo>(info, data.buf);
        // Replaces the previous ranking list and champion, then requests show info for every
        // listed player.
        peakednessLobby.SetLastRankList(info);
    }
    private void HandleAckBetChange(NetEventData data)
    {
        NGAckBetChange info = new NGAckBetChange();
        CommonFunc.ReadMSGByStream<NGAckBetChange>(info, data.buf);
        peakednessLobby.SetBetChange(info);
    }

    private void HandleAckBetInfo(NetEventData data)
    {
        NGAckBetInfo info = new NGAckBetInfo();
        CommonFunc.ReadMSGByStream<NGAckBetInfo>(info, data.buf);
        peakednessLobby.SetBetInfo(info);
    }

    private void HandleAckBetDo(NetEventData data)
    {
        NGAckBetDo info = new NGAckBetDo();
        CommonFunc.ReadMSGByStream<NGAckBetDo>(info, data.buf);
        // Uses the NGAckBetDo overload, which updates or appends a single entry instead of
        // replacing the list.
        peakednessLobby.SetBetInfo(info);
    }

    private void HandleAckFightReport(NetEventData data)
    {
        NGAckPeakednessFightReport report = new NGAckPeakednessFightReport();
        CommonFunc.ReadMSGByStream<NGAckPeakednessFightReport>(report, data.buf);
        // An empty report byte array leaves nothing to replay, so a language-table tip is shown
        // instead of entering the scene.
        if (report.report.Length>0)
        {
            BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
            PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Tags the fight with the top-match module before the scene is entered.
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_TOP_MATCH;
            // EnterPVP gets false as its second argument when the local player is the defender
            // (defuid) and true otherwise; the third argument is always true.
            if (playerProxy.playerBaseInfo.userID == report.defuid)
            {
                battleScene.EnterPVP(report.report, false, true);
            }
            else
            {
                battleScene.EnterPVP(report.report, true, true);
            }
        }
        else
        {
            SendNotification(MSG_TIPS_NOTICE, Game.GetLanguageByKey("TopCup00061"));
        }
    }

    //Handle战报日志
    private void HandleAckUserLog(NetEventData data)
    {
        NGAckUserGroupLog log = new NGAckUserGroupLog();
        CommonFunc.ReadMSGByStream<NGAckUserGroupLog>(log, data.buf);
        peakednessLobby.SetPeakednessFightLog(log);
    }

    //HandleGroup信息
    private void HandleAckGroupInfo(NetEventData data)
    {
        NGAckGroupInfo info = new NGAckGroupInfo();
        CommonFunc.ReadMSGByStream<NGAckGroupInfo>(info, data.buf);
        peakednessLobby.SetGroupDataDic(info);
    }

    //Handle1轮战报
    private void HandleAckRace1Summary(NetEventData data)
    {
        NGAckRace1Summary log = new NGAckRace1Summary();
        CommonFunc.ReadMSGByStream<NGAckRace1Summary>(log, data.buf);
        peakednessLobby.SetPeakednessLogbuch(log);
    }

    //Handle大回合进度
    private void HandleAckProgress(NetEventData data)
    {
        NGAckProgress process = new NGAckProgress();
        CommonFunc.ReadMSGByStream<NGAckProgress>(process, data.buf);
        peakednessLobby.SetPeakednessProgress(process);
    }

    //Handle列阵
    private void HandleFormInfo(NetEventData data)
    {
        NGAckRoleFormsInfo forms = new NGAckRoleFormsInfo();
        CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(forms, data.buf);
        // The three checks are separate ifs, not else-ifs. A reply tagged MSG_GROUP_PVPFORM is
        // only stored in peakednessForm. A reply tagged MSG_GROUP_RANKPLAYER matches both the
        // second and the third check: the rank cache is filled, the champion is picked out of the
        // same reply, and MSG_GROUP_RANKPLAYER is raised twice before MSG_GROUP_CHAMPIONPLAYER. A
        // reply with any other session id is decoded and then left unused.
        if (forms.dwSessionId == (uint)MSG_GROUP_PVPFORM)
        {
            peakednessForm = forms;
            SendNotification(MSG_GROUP_PVPFORM);
        }
        if (forms.dwSessionId == (uint)MSG_GROUP_RANKPLAYER)
        {
            peakednessLobby.SetRaceRankPlayer(forms);
            SendNotification(MSG_GROUP_RANKPLAYER);
        }
        if (forms.dwSessionId == (uint)MSG_GROUP_RANKPLAYER)
        {
            peakednessLobby.SetRaceRankPlayer(forms);
            peakednessLobby.SetChampionPlayer(forms);
            SendNotification(MSG_GROUP_RANKPLAYER);
            SendNotification(MSG_GROUP_CHAMPIONPLAYER);
        }
    }

    //Handle第一轮排名
    private void HandleRace1Rank(NetEventData data)
    {
        NGAckRace1Rank ranks = new NGAckRace1Rank();
        CommonFunc.ReadMSGByStream<NGAckRace1Rank>(ranks, data.buf);
        peakednessLobby.SetRace1Rank(ranks);
    }

    /// <summary>
    /// Asks for one stored fight by its id; the reply is handled by HandleAckFightReport.
    /// </summary>
    static public void SendReqReport(uint reportID)
    {
        NGReqPeakednessFightReport msg = new NGReqPeakednessFightReport();
        msg.reportid = reportID;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqPeakednessFightReport>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_GROUP_FIGHTREPORT, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    //组的信息
    static public void SendReqGroupInfo(List<uint> groupID)
    {
        // Group ids are copied in list order. An empty list is still sent, as a request with no
        // group ids.
        NGReqGroupInfo msg = new NGReqGroupInfo();
        if (groupID.Count > 0)
        {
            for (int i = 0; i < groupID.Count; i++)
            {
                msg.groupid.Add(groupID[i]);
            }
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGroupInfo>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_GROUP_GROUPINFO, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    //Send大回合进度
    static public void SendReqProgress()
    {

        // If less than 5 units of serverTime have passed since the last request, nothing is sent
        // now. Instead SendReqProgress is queued again through AddCallback with 5, and sendTime
        // moves to now, so the deferred call measures its gap from this moment. Example: with
        // sendTime 100, a call at 102 sends nothing, queues a callback and sets sendTime to 102.
        // Every throttled call therefore pushes sendTime forward and adds another callback.
        if (Game.GetTimeManager().serverTime - sendTime < 5)
        {
            Game.GetTimeManager().AddCallback(SendReqProgress, 5);
            sendTime = Game.GetTimeManager().serverTime;
            return;
        }
        sendTime = Game.GetTimeManager().serverTime;
        // Progress requests carry no body, hence the null stream.
        Game.GetNetManager().SendProtocolToGS(null, MSG_REQ_GROUP_PROCESS, MST_GAME_SERVER);
    }

    //Send报名
    static public void SendSingUp(List<EmbattleHeros> heros, byte auto, uint mode)
    {
        // Copies the chosen heroes into msg.forms in list order; an empty list sends a sign-up
        // with no forms.
        NGReqSignUp msg = new NGReqSignUp();
        if (heros.Count > 0)
        {
            for (int i = 0; i < heros.Count; i++)
            {
                msg.forms.Add(heros[i]);
            }
        }
        msg.mode = mode;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqSignUp>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_GROUP_SIGNUP, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    //Send列阵
    static public void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        NGReqRoleFormsInfo msg = new NGReqRoleFormsInfo();
        // This method does not interpret dwSessionId. HandleFormInfo compares the reply's
        // dwSessionId with MSG_GROUP_PVPFORM and MSG_GROUP_RANKPLAYER to route it. The lobby's
        // callers always pass byShowInfoOnly as 1, while the default here is 0.
        msg.dwSessionId = dwSessionId;
        msg.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            msg.vecUserId.Add(forms[i]);
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_ROLE_FORMS_INFO, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    //获取1轮返回战报
    static public void SendReqRace1Summary(uint index)
    {
        NGReqRace1Summary msg = new NGReqRace1Summary();
        // The index is sent as given. SetPeakednessLogbuch later stores the index carried by the
        // reply in logbuchIndex.
        msg.index = index;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRace1Summary>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_GROUP_REPORT, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    //获取前10名排名
    static public void SendReqRace1Rank()
    {
        // No body; the reply is handled by SetRace1Rank.
        Game.GetNetManager().SendProtocolToGS(null, MSG_REQ_GROUP_RACE1RANK, MST_GAME_SERVER);
    }

    //获取战报
    static public void SendReqUserGroupLog(uint atkID, uint defID=0, byte type=0)
    {
        NGReqUserGroupLog msg = new NGReqUserGroupLog();
        // defID and type default to 0 and are sent as defuid and select.
        msg.atkuid = atkID;
        msg.defuid = defID;
        msg.select = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqUserGroupLog>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_GROUP_USERGROUPLOG, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    static public void SendReqBetInfo()
    {
        // No body; the reply replaces betInfoList wholesale through SetBetInfo(NGAckBetInfo).
        Game.GetNetManager().SendProtocolToGS(null, MSG_REQ_GROUP_BETINFO, MST_GAME_SERVER);
    }

    static public void SendReqBetDo(uint type,uint level,uint uid)
    {
        // The arguments arrive in the order type, level, uid but are written to bettype, betlevel
        // and uid, so callers must pass them in that order.
        NGReqBetDo msg = new NGReqBetDo();
        msg.betlevel = level;
        msg.bettype = type;
        msg.uid = uid;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqBetDo>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_GROUP_BETDO, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    static public void SendBetChange(uint src,uint dst,uint type)
    {
        // SetBetChange later uses the reply's uidsrc and uiddst to move a cached bet from one
        // player to the other.
        NGReqBetChange msg = new NGReqBetChange();
        msg.bettype = type;
        msg.uidsrc = src;
        msg.uiddst = dst;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqBetChange>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG_REQ_GROUP_BETCHANGE, MST_GAME_SERVER);
        msg = null;
        stream = null;
    }

    static public void SendLastInfo()
    {
        // No body; the reply feeds SetLastRankList. SetUiState also sends this request whenever
        // progress reports the none state.
        Game.GetNetManager().SendProtocolToGS(null, MSG_REQ_GROUP_LASTINFO, MST_GAME_SERVER);
    }

    /// <summary>
    /// Client cache of tournament state, filled from the proxy's ack handlers. Besides storing each
    /// reply, several setters look for player uids not yet in raceRankPlayer and request their show
    /// info, so the cache fills in later through SetRaceRankPlayer.
    /// </summary>
    public class PeakednessLobby
    {
        //跨服巅峰夺冠玩家数据
        private RoleShowInfo championInfo;
        /// <summary>
        /// Set to the first uid of the last-info reply and reset to 0 by each new last-info reply.
        /// SetChampionPlayer uses it to find the champion in later forms replies.
        /// </summary>
        private uint championUid;

        //跨服巅峰战报日志
        private uint logbuchIndex = 0;

        /// <summary>
        /// logCount counts every summary line ever added and is never reset. maxCount caps
        /// logbuchText at 50 lines; after that, lines are overwritten in place.
        /// </summary>
        private int logCount = 0;
        private int maxCount = 50;

        //1轮公布排名
        private List<Race1Rank> race1Rank = new List<Race1Rank>();

        //抢球1轮排行榜数据
        Dictionary<uint, RoleShowInfo> raceRankPlayer = new Dictionary<uint, RoleShowInfo>();

        //上届排名六人组
        List<uint> lastRankList = new List<uint>();

        //跨服巅峰战报日志
        List<Race1Summary> logbuch = new List<Race1Summary>();

        //跨服巅峰战报日志-详细
        Dictionary<uint, FightLog> peakednessFigheLog = new Dictionary<uint, FightLog>();

        /// <summary>
        /// Highest round built by the most recent SetGroupData call. Because this field is shared
        /// by all groups, after SetGroupDataDic it reflects the last group in the reply.
        /// </summary>
        GameType gameRounds = GameType.one;

        List<BetInfo> betInfoList = new List<BetInfo>();

        /// <summary>
        /// Keyed first by "atk_def" and then by log id. Unlike the two dictionaries below,
        /// SetPeakednessFightLog never clears this one, so race-one entries accumulate across
        /// replies.
        /// </summary>
        Dictionary<string, Dictionary<uint, FightLog>> myRace1ReportDic = new Dictionary<string, Dictionary<uint, FightLog>>();

        /// <summary>
        /// Holds only fights involving the local player, keyed by "atk_def_" plus the group id and
        /// 100 minus the group size. It is rebuilt on every fight-log reply.
        /// </summary>
        Dictionary<string, List<FightLog>> myRace2ReportDic = new Dictionary<string, List<FightLog>>();

        /// <summary>
        /// Holds all race-two fights, keyed first by pair and then by log id. Fights with the local
        /// player use the group-suffixed key, while other fights use the plain pair key.
        /// </summary>
        Dictionary<string, Dictionary<uint, FightLog>> reportDic = new Dictionary<string, Dictionary<uint, FightLog>>();

        /// <summary>
        /// For each group, the bracket slots built by SetGroupData, keyed by slot index.
        /// </summary>
        Dictionary<GroupType, Dictionary<GruopEmbattleType, GruopEmbattleData>> gruopEmbattleDic = new Dictionary<GroupType, Dictionary<GruopEmbattleType, GruopEmbattleData>>();

        /// <summary>
        /// Static, so it is shared by every lobby instance even though SetSendTime is an instance
        /// method.
        /// </summary>
        static int sendTime = 0;
        public static int GetSendTime
        {
            get { return sendTime; }
        }
        public void SetSendTime(int value)
        {
            sendTime = value;
        }

        public RoleShowInfo GetChampionInfo
        {
            get { return championInfo; }
        }

        /// <summary>
        /// Returns the live dictionary, which SetGroupDataDic clears and refills on each group-info
        /// reply.
        /// </summary>
        public Dictionary<GroupType, Dictionary<GruopEmbattleType, GruopEmbattleData>> GroupEmbattleDic
        {
            get { return gruopEmbattleDic; }
        }

        /// <summary>
        /// Rebuilds the bracket view from scratch: it resets grouping and up, clears
        /// gruopEmbattleDic, then builds each group through SetGroupData. Along the way it records
        /// which group contains the local player and gathers members missing from raceRankPlayer
        /// into a single show-info request. Because Dictionary.Add is used, a group id that repeats
        /// within one reply makes Add throw.
        /// </summary>
        public void SetGroupDataDic(NGAckGroupInfo info)
        {
            grouping = 0;
            up = false;
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            gruopEmbattleDic.Clear();
            List<RoleFormReqForms> uids = new List<RoleFormReqForms>();
            if (info.groups.Count > 0)
            {
                for (int i = 0; i < info.groups.Count; i++)
                {
                    // The group id is cast to GroupType by ordinal, so id 0 becomes GROUP1 and id
                    // 4 becomes GROUPF1.
                    gruopEmbattleDic.Add((GroupType)info.groups[i].groupid, SetGroupData(info.groups[i]));
                    if (info.groups[i].members.Count > 0)
                    {
                        for (int n = 0; n < info.groups[i].members.Count; n++)
                        {
                            // If the player appears in more than one group, the last matching
                            // group is the one kept.
                            if (info.groups[i].members[n] == playerProxy.playerBaseInfo.userID)
                            {
                                grouping = (int)info.groups[i].groupid;
                                up = true;
                            }
                            // A member who is listed in two groups and not yet cached is added to
                            // uids twice.
                            if (!raceRankPlayer.ContainsKey(info.groups[i].members[n]))
                            {
                                RoleFormReqForms temp = new RoleFormReqForms();
                                temp.dwUserId = info.groups[i].members[n];
                                uids.Add(temp);
                            }
                        }
                    }
                }
            }
            if (uids.Count > 0)
            {
                SendReqFormsInfoList((uint)MSG_GROUP_RANKPLAYER, uids, 1);
            }
        }

        public GameType GamRouds
        {
            get { return gameRounds; }
        }

        /// <summary>
        /// Rebuilds a single-elimination bracket from the member list and the recorded fights.
        /// Round one pairs member i with member i + Count/2. Each SelectEmbattleEmbattle call
        /// stores its slot in dataDic and returns the winner, or 1 when the match has no result
        /// yet. A later round is built only when no winner of the previous round is 1 and enough
        /// winners exist. Example with 8 members A to H: round one pairs A-E, B-F, C-G and D-H in
        /// slots 1 to 4.
        /// </summary>
        Dictionary<GruopEmbattleType, GruopEmbattleData> SetGroupData(PeakednessGroup group)
        {
            Dictionary<GruopEmbattleType, GruopEmbattleData> dataDic = new Dictionary<GruopEmbattleType, GruopEmbattleData>();
            List<uint> members = new List<uint>(group.members);
            List<uint> gMembers = new List<uint>();
            if (group.members.Count > 0)
            {
                gameRounds = GameType.one;
                int count = 0;
                int index = 0;
                // With an odd count the loop still runs Count/2 times. For 5 members, only indexes
                // 0 to 3 are paired (0 with 2, 1 with 3), and member 4 gets no slot.
                for (int i = 0; i < members.Count / 2; i++)
                {
                    index++;
                    uint atk = members[i];
                    int num = i + members.Count / 2;
                    uint dif = 0;
                    if (num < members.Count)
                    {
                        dif = members[num];
                    }
                    gMembers.Add((uint)SelectEmbattleEmbattle(group, atk, dif, index, dataDic));
                }
                // The round-one winners become the members of the next round, and gMembers is
                // emptied for reuse.
                members = PublicFunction.Clone(gMembers);
                gMembers.Clear();
                // A winner id of 1 is the default winID of a slot without a result, so one
                // undecided match stops the bracket here. Round two also needs at least half as
                // many winners as the group has members, and more than one winner. For 8 members,
                // 4 decided winners pass (4 >= 4).
                if (!members.Contains(1) && members.Count >= group.members.Count / 2 && members.Count != 1)
                {
                    // Later rounds pair neighbours (0,1), (2,3) and so on. With an odd number of
                    // winners the last one meets an empty slot. Indexes keep counting on from the
                    // earlier round. With 8 members, round two uses indexes 5 and 6 and round
                    // three uses 7.
                    for (int i = 0; i < members.Count; i += 2)
                    {
                        index++;
                        uint atk = members[i];
                        uint dif = 0;
                        if (i + 1 < members.Count)
                        {
                            dif = members[i + 1];
                        }
                        gMembers.Add((uint)SelectEmbattleEmbattle(group, atk, dif, index, dataDic));
                    }
                    gameRounds = GameType.two;
                }
                members = PublicFunction.Clone(gMembers);
                gMembers.Clear();
                // Round three is built only for group id 4 (GROUPF1). It uses the same
                // undecided-winner check and needs at least a quarter of the members; with 8
                // members, the two round-two winners fill slot 7.
                if (group.groupid == 4 && !members.Contains(1) && members.Count >= group.members.Count / 4 && members.Count != 1)
                {
                    for (int i = 0; i < members.Count; i += 2)
                    {
                        index++;
                        uint atk = members[i];
                        uint dif = members[i + 1];
                        gMembers.Add((uint)SelectEmbattleEmbattle(group, atk, dif, index, dataDic));
                    }
                    gameRounds = GameType.three;
                }
            }
            return dataDic;
        }

        /// <summary>
        /// Looks for the recorded fight between atk and dif in either orientation; if several
        /// match, the last one is used. Without a record, a zero id is an empty slot. If both sides
        /// are empty, win is set and winID keeps its default of 1. An empty attacker side gives the
        /// win to dif with win false, and an empty defender side gives it to atk with win true. Two
        /// real players with no record are flagged with SetBattleBl(true) and keep winID 1. The
        /// slot is stored under index i, replacing any earlier entry, and its winner id is
        /// returned.
        /// </summary>
        int SelectEmbattleEmbattle(PeakednessGroup group, uint atk, uint dif, int i, Dictionary<GruopEmbattleType, GruopEmbattleData> d)
        {
            bool isOpen = false;
            int winID = 0;
            GruopEmbattleData data = new GruopEmbattleData();
            if (group.groups.Count > 0)
            {
                for (int n = 0; n < group.groups.Count; n++)
                {
                    if (group.groups[n].atk == atk && group.groups[n].def == dif)
                    {
                        isOpen = true;
                        data = GroupWin(group.groups[n], atk, dif);
                    }
                    if (group.groups[n].atk == dif && group.groups[n].def == atk)
                    {
                        isOpen = true;
                        data = GroupWin(group.groups[n], atk, dif);
                    }
                }
            }
            if (!isOpen)
            {
                data.SetAckID((int)atk);
                data.SetDifID((int)dif);
                if (atk == 0 || dif == 0)
                {
                    if (atk == 0 && dif == 0)
                    {
                        data.SetWin(true);
                    }
                    else
                    {
                        if (atk == 0)
                        {
                            data.SetWinID((int)dif);
                            data.SetWin(false);
                        }
                        if (dif == 0)
                        {
                            data.SetWinID((int)atk);
                            data.SetWin(true);
                        }
                    }
                }
                else
                {
                    data.SetBattleBl(true);
                }
            }
            if (d.ContainsKey((GruopEmbattleType)i))
            {
                d[(GruopEmbattleType)i] = data;
            }
            else
            {
                d.Add((GruopEmbattleType)i, data);
            }
            return data.GetWinID;
        }

        /// <summary>
        /// ackID and difID keep the caller's bracket order, but the winner comes from the fight
        /// record's own atk and def: a positive winCount means fight.atk won. When the record
        /// matched in reverse orientation, win true therefore means the caller's dif side won.
        /// </summary>
        GruopEmbattleData GroupWin(GroupInfoFight fight, uint atk, uint def)
        {
            int win = 0;
            GruopEmbattleData data = new GruopEmbattleData();
            data.SetAckID((int)atk);
            data.SetDifID((int)def);
            data.SetWin(fight.winCount == 0 ? false : true);
            if (fight.winCount > 0)
            {
                win = (int)fight.atk;
                data.SetWinID((int)fight.atk);
            }
            else
            {
                win = (int)fight.def;
                data.SetWinID((int)fight.def);
            }
            return data;
        }

        /// <summary>
        /// Slot indexes for one group's bracket. SetGroupData numbers slots from 1 upward, so it
        /// never fills zero. An index above 9 still works as a key, as an unnamed enum value.
        /// </summary>
        public enum GruopEmbattleType
        {
            zero,
            one,
            two,
            three,
            four,
            five,
            six,
            seven,
            eight,
            nine,
        }

        /// <summary>
        /// One bracket slot: the two sides, the result (win and winID), and whether both sides are
        /// real players without a recorded fight (battleBl).
        /// </summary>
        public class GruopEmbattleData
        {
            int ackID;
            int difID;
            bool battleBl = false;
            bool win;
            /// <summary>
            /// 1 is the marker that SetGroupData treats as an undecided winner. GroupWin and the
            /// empty-slot branches overwrite it with a real id.
            /// </summary>
            int winID = 1;
            public int GetAckID
            {
                get { return ackID; }
            }
            public void SetAckID(int ID)
            {
                ackID = ID;
            }
            public void SetDifID(int ID)
            {
                difID = ID;
            }
            public void SetWin(bool w)
            {
                win = w;
            }

            public void SetWinID(int w)
            {
                winID = w;
            }

            public int GetDifID
            {
                get { return difID; }
            }
            public bool GetWin
            {
                get { return win; }
            }
            public int GetWinID
            {
                get { return winID; }
            }
            public bool GetBattleBl
            {
                get { return battleBl; }
            }

            public void SetBattleBl(bool bl)
            {
                battleBl = bl;
            }
        }

        //获取此大回合进度
        public enum UIProgressType
        {
            idle,
            signup,             //报名
            race1,              //1轮 ， 上半场
            trenuidle,          //上半场
            trenu,              //回合整场
            eighth,             //1/8决赛
            eighthidle,         //1/8决赛旁观
            Less,               //赢者等待
            final,              //决赛
            close,              //关闭
            race1_final,        //1轮决赛
        }

        //获取此大回合进度
        public class UIStateData
        {
            UIProgressType type;
            /// <summary>
            /// Holds either an absolute time (openTime plus serverTime) or the raw openTime,
            /// depending on which state SetUiState last handled.
            /// </summary>
            double time;
            /// <summary>
            /// Set from the reply's loop value in the weed, trenu, fourth and eighth states, and
            /// otherwise left unchanged.
            /// </summary>
            int loop;

            public void SetType(UIProgressType value)
            {
                type = value;
            }
            public UIProgressType GetStateType
            {
                get { return type; }
            }

            public void SetTime(double value)
            {
                time = value;
            }
            public double GetTime
            {
                get { return time; }
            }

            public void Setloop(int value)
            {
                loop = value;
            }
            public int GetLoop
            {
                get { return loop; }
            }
        }

        //报名模式  1--仅前3名可报名   2--所有人不分段排位赛，按报名人数排序自动匹配级别
        public enum PeakednessMode
        {
            /// <summary>
            /// These values are cast straight from the progress reply's mode field, so they must
            /// stay 1, 2 and 3.
            /// </summary>
            one = 1,
            three = 2,
            hiher = 3,
        }

        //跨服巅峰玩家data
        public class PeakednessPlayerData
        {
            /// <summary>
            /// SetPeakednessProgress casts the server's state number straight to this enum, and
            /// SetUiState switches on the same ordinals. The member order is therefore the server's
            /// numbering: none is 0, apply 2, bet 5, close 10. Reordering or inserting a member
            /// changes which state each number means.
            /// </summary>
            public enum EmbattleType
            {
                none,      //闲置
                Less,	//淘汰
                apply,	//报名   选将
                weed,		//本阶段 战斗
                weed_final, //1轮决赛
                bet,/*竞猜 */ trenu, /*回合整场 */eighth, /*1/8决赛 */fourth, /*1/4决赛 */final, /*决赛 */close,
            }

            bool isOpen;
            bool isApply;
            int winSum;
            int maxSum;
        }

        public class OpponentPlayer
        {
            int uid;
            List<SanGuo.DB.IDCount> win;
        }

        /// <summary>
        /// One fight record built from a GroupLog. SetPeakednessFightLog attaches the form details
        /// (atkInfo, defInfo) afterwards, and each stays null when no form in the reply matches
        /// both its uid and its form id.
        /// </summary>
        public class FightLog
        {
            uint id;

            uint atkID;

            uint defID;
            //战斗力
            uint atkpower;
            //战斗力
            uint defpower;
            //组
            uint groupid;
            //组成员数量
            uint groupsize;
            bool win;

            FormInfo atkInfo;
            FormInfo defInfo;
            public FightLog()
            {

            }
            public FightLog(GroupLog log)
            {
                SetID(log.id);
                SetAtkID(log.atkuid);
                SetDefID(log.defuid);
                SetAtkpower(log.atkpower);
                SetDefpower(log.defpower);
                SetGroupid(log.groupid);
                SetGroupsize(log.groupsize);
                // The log's win field is 1 when the attacker won; any other value is stored as
                // false.
                SetWin(log.win == 1);
            }
            public uint GetID
            {
                get { return id; }
            }
            public void SetID(uint id)
            {
                this.id = id;
            }
            public uint GetAtkID
            {
                get { return atkID; }
            }
            public void SetAtkID(uint id)
            {
                atkID = id;
            }

            public uint GetDefID
            {
                get { return defID; }
            }
            public void SetDefID(uint id)
            {
                defID = id;
            }

            public uint GetAtkpower
            {
                get { return atkpower; }
            }
            public void SetAtkpower(uint id)
            {
                atkpower = id;
            }

            public uint GetDefpower
            {
                get { return defpower; }
            }
            public void SetDefpower(uint id)
            {
                defpower = id;
            }

            public uint GetGroupid
            {
                get { return groupid; }
            }
            public void SetGroupid(uint id)
            {
                groupid = id;
            }

            public uint GetGroupsize
            {
                get { return groupsize; }
            }
            public void SetGroupsize(uint id)
            {
                groupsize = id;
            }

            public bool GetWin
            {
                get { return win; }
            }
            public void SetWin(bool win)
            {
                this.win = win;
            }

            public FormInfo GetAtkInfo
            {
                get { return atkInfo; }
            }
            public void SetAtkInfo(FormInfo info)
            {
                atkInfo = info;
            }

            public FormInfo GetDefInfo
            {
                get { return defInfo; }
            }
            public void SetDefInfo(FormInfo info)
            {
                defInfo = info;
            }

        }

        /// <summary>
        /// Stored in gameRounds by SetGroupData: one after round one, then two or three when those
        /// rounds are built.
        /// </summary>
        public enum GameType
        {
            one = 1,
            two = 2,
            three = 3,
        }

        /// <summary>
        /// Group ids from the server are cast to this enum by ordinal: 0 is GROUP1, and so on up to
        /// 5 for GROUPF2.
        /// </summary>
        public enum GroupType
        {
            GROUP1,
            GROUP2,
            GROUP3,
            GROUP4,
            GROUPF1,
            GROUPF2,
        }

        /// <summary>
        /// Id of the group containing the local player, or 0 when the player is in none. Since 0 is
        /// also the id that casts to GROUP1, use GetUp to tell the two cases apart.
        /// </summary>
        int grouping;

        /// <summary>
        /// True when SetGroupDataDic found the local player among a group's members.
        /// </summary>
        bool up;

        public int GetGrouping
        {
            get { return grouping; }
        }

        public bool GetUp
        {
            get { return up; }
        }

        /// <summary>
        /// Raw openTime from the last progress reply, the same countdown that SetUiState uses to
        /// schedule the next poll.
        /// </summary>
        uint openTime;
        /// <summary>
        /// Last server state, cast from the progress reply.
        /// </summary>
        PeakednessPlayerData.EmbattleType type;
        public uint LogbuchIndex
        {
            get { return logbuchIndex; }
        }

        public uint OpenTime
        {
            get { return openTime; }
        }

        public PeakednessPlayerData.EmbattleType CurrentType
        {
            get { return type; }
        }

        PeakednessMode modeType = PeakednessMode.one;

        public PeakednessMode GetModeType
        {
            get { return modeType; }
        }

        /// <summary>
        /// Set from the progress reply's join flag, and forced to true by a successful sign-up ack.
        /// </summary>
        bool isJoin;

        public bool IsJoin
        {
            get { return isJoin; }
        }

        /// <summary>
        /// A single instance mutated in place by SetUiState, so a held reference sees every update.
        /// </summary>
        UIStateData uistate = new UIStateData();
        public UIStateData GetUIState
        {
            get { return uistate; }
        }

        //1轮公布排名
        public List<Race1Rank> Race1Rank
        {
            // race1Rank is replaced by a new list on each non-empty rank reply, so a reference
            // taken earlier keeps the old ranking.
            get { return race1Rank; }
        }

        public Dictionary<uint, RoleShowInfo> RaceRankPlayer
        {
            get { return raceRankPlayer; }
        }

        /// <summary>
        /// An empty ranks list leaves the previous ranking in place. Otherwise the list is replaced
        /// with a copy, and players not yet in raceRankPlayer are requested in a single show-info
        /// call.
        /// </summary>
        public void SetRace1Rank(NGAckRace1Rank msg)
        {
            if (msg.ranks.Count > 0)
            {
                race1Rank = new List<Race1Rank>(msg.ranks);
                List<RoleFormReqForms> uids = new List<RoleFormReqForms>();
                for (int i = 0; i < msg.ranks.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(msg.ranks[i].uid))
                    {
                        RoleFormReqForms temp = new RoleFormReqForms();
                        temp.dwUserId = msg.ranks[i].uid;
                        uids.Add(temp);
                    }
                }
                if (uids.Count > 0)
                {
                    SendReqFormsInfoList((uint)MSG_GROUP_RANKPLAYER, uids, 1);
                }
            }
        }

        //抢球1轮排行榜数据
        public void SetRaceRankPlayer(NGAckRoleFormsInfo msg)
        {
            // Adds or overwrites one entry per returned player. No method here removes entries, so
            // once a uid is cached, the request-building loops in this class skip it.
            if (msg.vecShowInfoWithForms.Count > 0)
            {
                for (int i = 0; i < msg.vecShowInfoWithForms.Count; i++)
                {
                    if (raceRankPlayer.ContainsKey(msg.vecShowInfoWithForms[i].dwUserId))
                    {
                        raceRankPlayer[msg.vecShowInfoWithForms[i].dwUserId] = msg.vecShowInfoWithForms[i].showInfo;
                    }
                    else
                    {
                        raceRankPlayer.Add(msg.vecShowInfoWithForms[i].dwUserId, msg.vecShowInfoWithForms[i].showInfo);
                    }
                }
            }
        }

        //巅峰冠军
        public void SetChampionPlayer(NGAckRoleFormsInfo msg)
        {
            // Only matches championUid, which SetLastRankList sets. A reply without the champion
            // leaves championInfo unchanged, and SetLastRankList resets it to null beforehand.
            if (msg.vecShowInfoWithForms.Count > 0)
            {
                for (int i = 0; i < msg.vecShowInfoWithForms.Count; i++)
                {
                    if (championUid == msg.vecShowInfoWithForms[i].dwUserId)
                    {
                        championInfo = msg.vecShowInfoWithForms[i].showInfo;
                    }
                }
            }
        }

        //巅峰年度计划
        public void SetPeakednessProgress(NGAckProgress msg)
        {
            // Every field, isJoin included, is overwritten from the reply before SetUiState
            // updates the UI state and schedules the next poll.
            type = (PeakednessPlayerData.EmbattleType)msg.state;
            openTime = msg.openTime;
            isJoin = msg.join == 0 ? false : true;
            modeType = (PeakednessMode)msg.mode;
            SetUiState(msg);
        }

        public void SetIsJoin(bool bl)
        {
            isJoin = bl;
        }

        /// <summary>
        /// Maps the server state to a UI state, and in most states schedules SendReqProgress after
        /// openTime, so openTime acts as a countdown to the next change. Where time is stored as
        /// openTime plus serverTime it becomes an absolute deadline; Less, close, and fourth with a
        /// non-zero openTime keep the raw openTime instead. Example: in apply with openTime 300 and
        /// serverTime 1000, the type becomes signup, time becomes 1300, and a poll is queued for
        /// 300 later. In apply, weed, weed_final, bet, trenu and final, a zero openTime leaves
        /// uistate unchanged and schedules nothing.
        /// </summary>
        void SetUiState(NGAckProgress msg)
        {
            switch (msg.state)
            {
                // The none state always requests the last-info ranking, and schedules a poll only
                // when a countdown is given.
                case (int)PeakednessPlayerData.EmbattleType.none: //休闲
                    uistate.SetType(UIProgressType.idle);
                    //1请求获取排名信息并统计
                    PeakednessArenaProxy.SendLastInfo();
                    if (msg.openTime != 0)
                    {
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case (int)PeakednessPlayerData.EmbattleType.apply: //报名
                    if (msg.openTime != 0)
                    {
                        //6更新进度状态
                        uistate.SetType(UIProgressType.signup);
                        uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case (int)PeakednessPlayerData.EmbattleType.weed: //rac1_single  ， 抢球
                    if (msg.openTime != 0)
                    {
                        //6更新进度状态
                        uistate.SetType(UIProgressType.race1);
                        uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                        uistate.Setloop((int)msg.loop);
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case (int)PeakednessPlayerData.EmbattleType.weed_final: // race1_final ，抢球决赛
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.race1_final);
                        uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case (int)PeakednessPlayerData.EmbattleType.bet: //trenuidle ，竞猜
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.trenuidle);
                        uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                case (int)PeakednessPlayerData.EmbattleType.trenu: //round ,回合整场
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.trenu);
                        uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                        uistate.Setloop((int)msg.loop);
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                // The quarter-final state reuses UIProgressType.eighth. Time is first set to the
                // absolute deadline; when openTime is non-zero it is then overwritten with the raw
                // openTime after the poll is scheduled. With openTime 0, time simply equals
                // serverTime.
                case (int)PeakednessPlayerData.EmbattleType.fourth: // 1/4决赛
                    uistate.SetType(UIProgressType.eighth);
                    uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                    uistate.Setloop((int)msg.loop);
                    if (msg.openTime != 0)
                    {
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                        uistate.SetTime((int)msg.openTime);
                    }
                    break;
                // Without a countdown, the type and loop still change but time keeps its previous
                // value.
                case (int)PeakednessPlayerData.EmbattleType.eighth: // round , 1/8决赛
                    uistate.SetType(UIProgressType.eighth);
                    uistate.Setloop((int)msg.loop);
                    if (msg.openTime != 0)
                    {
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                        uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                    }
                    break;
                // When openTime is 0, the loop value is stored as the time instead.
                case (int)PeakednessPlayerData.EmbattleType.Less: // Less , 失败
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.Less);
                        uistate.SetTime((int)msg.openTime);
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    else
                    {
                        uistate.SetType(UIProgressType.Less);
                        uistate.SetTime((int)msg.loop);
                    }
                    break;
                // The final state maps to the eighthidle UI type.
                case (int)PeakednessPlayerData.EmbattleType.final: // final
                    if (msg.openTime != 0)
                    {
                        uistate.SetType(UIProgressType.eighthidle);
                        uistate.SetTime((int)msg.openTime + Game.GetTimeManager().serverTime);
                        Game.GetTimeManager().AddCallback(delegate()
                        {
                            SendReqProgress();
                        }, (float)msg.openTime);
                    }
                    break;
                // No poll is scheduled for close, so the progress loop driven from here ends.
                case (int)PeakednessPlayerData.EmbattleType.close: //close 
                    uistate.SetType(UIProgressType.close);
                    uistate.SetTime((int)msg.openTime);
                    break;
                default:
                    break;
            }
        }

        //跨服巅峰战报日志
        public void SetPeakednessLogbuch(NGAckRace1Summary msg)
        {
            // logbuchIndex records the reply's index even when items is empty.
            logbuchIndex = msg.index;
            System.Random ran = new System.Random();
            if (msg.items.Count > 0)
            {
                for (int i = 0; i < msg.items.Count; i++)
                {
                    logCount++;
                    string s = string.Empty;
                    string key = "TopCup000";
                    // A win of 0 picks one of the keys TopCup00020 to TopCup00023 at random, since
                    // Next's upper bound is exclusive; any other value picks one of TopCup00016 to
                    // TopCup00019. In both cases atk and def are passed as format arguments to the
                    // language text.
                    if (msg.items[i].win == 0)
                    {
                        key += ran.Next(20, 24).ToString();
                        s = string.Format("{0}\n", Game.GetLanguageByKey(key, msg.items[i].atk, msg.items[i].def));
                    }
                    else
                    {
                        key += ran.Next(16, 20).ToString();
                        s = string.Format("{0}\n", Game.GetLanguageByKey(key, msg.items[i].atk, msg.items[i].def));
                    }
                    if (logCount > maxCount)
                    {
                        int worldIndex = logCount % maxCount;
                        logbuchText[worldIndex] = s;
                    }
                    else
                    {
                        logbuchText.Add(s);
                    }
                }
            }
        }
        List<string> logbuchText = new List<string>();
        /// <summary>
        /// Returns a new list in reverse storage order, which is newest first until the buffer
        /// wraps. Changing the returned list does not touch logbuchText.
        /// </summary>
        public List<string> LogBuchList()
        {
            List<string> strs = new List<string>();
            if (logbuchText.Count > 0)
            {
                for (int i = logbuchText.Count - 1; i >= 0; i--)
                {
                    strs.Add(logbuchText[i]);
                }
            }
            return strs;
        }

        /// <summary>
        /// Returns the live list, which SetLastRankList clears and refills in place, so a held
        /// reference follows each update.
        /// </summary>
        public List<uint> GetLastRankList
        {
            get { return lastRankList; }
        }

        /// <summary>
        /// Clears the previous ranking and champion before reading the reply, so an empty reply
        /// leaves both empty. The first uid is taken as the champion. Every uid is requested, even
        /// ones already in raceRankPlayer, so the show-info reply also carries the champion for
        /// SetChampionPlayer.
        /// </summary>
        public void SetLastRankList(NGAckLastInfo info)
        {
            lastRankList.Clear();
            championUid = 0;
            championInfo = null;
            List<RoleFormReqForms> temps = new List<RoleFormReqForms>();
            if (info.uids.Count > 0)
            {
                championUid = info.uids[0];
                for (int i = 0; i < info.uids.Count; i++)
                {
                    lastRankList.Add(info.uids[i]);
                    RoleFormReqForms temp = new RoleFormReqForms();
                    temp.dwUserId = info.uids[i];
                    temps.Add(temp);
                }
            }
            if (temps.Count>0)
            {
                SendReqFormsInfoList((uint)MSG_GROUP_RANKPLAYER, temps, 1);
            }
        }
        public Dictionary<string, Dictionary<uint, FightLog>> GetMyRace1ReportDic
        {
            get { return myRace1ReportDic; }
        }

        public Dictionary<string, List<FightLog>> GetMyRace2ReportDic
        {
            get { return myRace2ReportDic; }
        }

        public Dictionary<string, Dictionary<uint, FightLog>> GetReportDic
        {
            get { return reportDic; }
        }

        /// <summary>
        /// SetBetInfo(NGAckBetInfo) replaces this list, while the bet-do and bet-change paths edit
        /// it in place.
        /// </summary>
        public List<BetInfo> GetBetInfoList
        {
            get { return betInfoList; }
        }

        /// <summary>
        /// Both are recounted from zero by each SetPeakednessFightLog call.
        /// </summary>
        int maxBattle = 0;
        int battleWin = 0;

        public int MaxBattle
        {
            get { return maxBattle; }
        }

        public int BattleWin
        {
            get { return battleWin; }
        }

        /// <summary>
        /// Rebuilds the local player's record and the race-two views from one log reply. Race-one
        /// logs count toward maxBattle and battleWin only when the player is the attacker, while
        /// race-two logs count on either side. Every uid seen that is neither cached nor already
        /// gathered is requested once at the end.
        /// </summary>
        public void SetPeakednessFightLog(NGAckUserGroupLog log)
        {
            maxBattle = 0;
            battleWin = 0;
            List<RoleFormReqForms> nguuids = new List<RoleFormReqForms>();
            List<uint> uids = new List<uint>();
            //获取自己ID
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (log.race1logs.Count > 0)
            {
                for (int i = 0; i < log.race1logs.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(log.race1logs[i].atkuid) && !uids.Contains(log.race1logs[i].atkuid))
                    {
                        uids.Add(log.race1logs[i].atkuid);
                    }
                    if (!raceRankPlayer.ContainsKey(log.race1logs[i].defuid)&&!uids.Contains(log.race1logs[i].defuid))
                    {
                        uids.Add(log.race1logs[i].defuid);
                    }
                    // The race-one key is just atk_def, for example "7_9". Because the inner
                    // dictionary is keyed by log id, a repeated id replaces the old record instead
                    // of adding one.
                    string s = string.Format("{0}_{1}", log.race1logs[i].atkuid, log.race1logs[i].defuid);
                    FightLog reportLog = new FightLog(log.race1logs[i]);
                    // A form is attached only when both its uid and its form id match that side of
                    // the log; if several match, the last one is kept.
                    if (log.race1form.Count > 0)
                    {
                        for (int n = 0; n < log.race1form.Count; n++)
                        {
                            if (log.race1form[n].uid == log.race1logs[i].atkuid && log.race1form[n].formid == log.race1logs[i].atkform)
                            {
                                reportLog.SetAtkInfo(log.race1form[n]);
                            }

                            if (log.race1form[n].uid == log.race1logs[i].defuid && log.race1form[n].formid == log.race1logs[i].defform)
                            {
                                reportLog.SetDefInfo(log.race1form[n]);
                            }
                        }
                    }
                    if (log.race1logs[i].atkuid == playerProxy.playerBaseInfo.userID)
                    {
                        maxBattle++;
                        if (log.race1logs[i].win == 1)
                        {
                            battleWin++;
                        }
                        if (myRace1ReportDic.ContainsKey(s))
                        {
                            Dictionary<uint, FightLog> tData = myRace1ReportDic[s];
                            if (tData.ContainsKey(log.race1logs[i].id))
                            {
                                tData[log.race1logs[i].id] = reportLog;
                            }
                            else
                            {
                                tData.Add(log.race1logs[i].id, reportLog);
                            }
                        }
                        else
                        {
                            Dictionary<uint, FightLog> temp = new Dictionary<uint, FightLog>();
                            if (temp.ContainsKey(log.race1logs[i].id))
                            {
                                temp[log.race1logs[i].id] = reportLog;
                            }
                            else
                            {
                                temp.Add(log.race1logs[i].id, reportLog);
                            }
                            myRace1ReportDic.Add(s, temp);
                        }
                    }
                }
            }
            // The race-two views are cleared here, after race-one processing, while
            // myRace1ReportDic keeps entries from earlier replies.
            myRace2ReportDic.Clear();
            reportDic.Clear();
            if (log.race2logs.Count > 0)
            {
                for (int i = 0; i < log.race2logs.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(log.race2logs[i].atkuid) && !uids.Contains(log.race2logs[i].atkuid))
                    {
                        uids.Add(log.race2logs[i].atkuid);
                    }
                    if (!raceRankPlayer.ContainsKey(log.race2logs[i].defuid) && !uids.Contains(log.race2logs[i].defuid))
                    {
                        uids.Add(log.race2logs[i].defuid);
                    }
                    string s = string.Format("{0}_{1}", log.race2logs[i].atkuid, log.race2logs[i].defuid);
                    FightLog reportLog = new FightLog(log.race2logs[i]);
                    if (log.race2form.Count > 0)
                    {
                        for (int n = 0; n < log.race2form.Count; n++)
                        {
                            if (log.race2form[n].uid == log.race2logs[i].atkuid && log.race2form[n].formid == log.race2logs[i].atkform)
                            {
                                reportLog.SetAtkInfo(log.race2form[n]);
                            }

                            if (log.race2form[n].uid == log.race2logs[i].defuid && log.race2form[n].formid == log.race2logs[i].defform)
                            {
                                reportLog.SetDefInfo(log.race2form[n]);
                            }
                        }
                    }
                    if (log.race2logs[i].atkuid == playerProxy.playerBaseInfo.userID || log.race2logs[i].defuid == playerProxy.playerBaseInfo.userID)
                    {
                        maxBattle++;
                        if (log.race2logs[i].atkuid == playerProxy.playerBaseInfo.userID)
                        {
                            if (log.race2logs[i].win == 1)
                            {
                                battleWin++;
                            }
                        }
                        if (log.race2logs[i].defuid == playerProxy.playerBaseInfo.userID)
                        {
                            // The defender counts as winning whenever the log's win is not 1,
                            // since win refers to the attacker.
                            if (log.race2logs[i].win != 1)
                            {
                                battleWin++;
                            }
                        }
                        // Extends the key with the group id followed by 100 minus the group size,
                        // with no separator between them. For example, attacker 7, defender 9,
                        // group 2 and size 8 give "7_9_292". Only fights with the local player get
                        // this suffix, and the extended key is also used for reportDic below.
                        s += "_" + log.race2logs[i].groupid.ToString() + (100 - log.race2logs[i].groupsize).ToString();
                        if (myRace2ReportDic.ContainsKey(s))
                        {
                            // Fights sharing a key are appended, so repeated log ids stay as
                            // separate list entries here.
                            myRace2ReportDic[s].Add(reportLog);
                        }
                        else
                        {
                            List<FightLog> temp = new List<FightLog>();
                            temp.Add(reportLog);
                            myRace2ReportDic.Add(s, temp);
                        }
                    }

                    // Fights between other players are stored under the plain atk_def key.
                    if (reportDic.ContainsKey(s))
                    {
                        Dictionary<uint, FightLog> tData = reportDic[s];
                        if (tData.ContainsKey(log.race2logs[i].id))
                        {
                            tData[log.race2logs[i].id] = reportLog;
                        }
                        else
                        {
                            tData.Add(log.race2logs[i].id, reportLog);
                        }
                    }
                    else
                    {
                        Dictionary<uint, FightLog> temp = new Dictionary<uint, FightLog>();
                        if (temp.ContainsKey(log.race2logs[i].id))
                        {
                            temp[log.race2logs[i].id] = reportLog;
                        }
                        else
                        {
                            temp.Add(log.race2logs[i].id, reportLog);
                        }
                        reportDic.Add(s, temp);
                    }

                }
            }
            if (uids.Count > 0)
            {
                for (int i = 0; i < uids.Count; i++)
                {
                    RoleFormReqForms temp = new RoleFormReqForms();
                    temp.dwUserId = uids[i];
                    nguuids.Add(temp);
                }
            }
            if (nguuids.Count>0)
            {
                SendReqFormsInfoList((uint)MSG_GROUP_RANKPLAYER, nguuids, 1);
            }
        }

        /// <summary>
        /// Replaces the whole bet list with a copy of the reply and requests show info for any bet
        /// target not yet cached. An empty reply clears all bets.
        /// </summary>
        public void SetBetInfo(NGAckBetInfo info)
        {
            betInfoList = new List<BetInfo>(info.info);
            if (betInfoList.Count>0)
            {
                List<RoleFormReqForms> uids = new List<RoleFormReqForms>();
                for (int i = 0; i < betInfoList.Count; i++)
                {
                    if (!raceRankPlayer.ContainsKey(betInfoList[i].uid))
                    {
                        RoleFormReqForms temp = new RoleFormReqForms();
                        temp.dwUserId = betInfoList[i].uid;
                        uids.Add(temp);
                    }
                }
                if (uids.Count > 0)
                {
                    SendReqFormsInfoList((uint)MSG_GROUP_RANKPLAYER, uids, 1);

                }
            }
        }

        /// <summary>
        /// Updates the level of the first bet with the same bettype and uid, then returns; when
        /// nothing matches, a new entry is appended.
        /// </summary>
        public void SetBetInfo(NGAckBetDo info)
        {
            if (betInfoList.Count>0)
            {
                for (int i = 0; i < betInfoList.Count; i++)
                {
                    if (info.bettype==betInfoList[i].bettype&&info.uid == betInfoList[i].uid)
                    {
                        betInfoList[i].level = info.betlevel;
                        return;
                    }
                }
            }
            BetInfo temp = new BetInfo();
            temp.level = info.betlevel;
            temp.uid = info.uid;
            temp.bettype = info.bettype;
            betInfoList.Add(temp);
        }

        /// <summary>
        /// Moves the first bet with a matching bettype and uidsrc over to uiddst, keeping its
        /// level. When no bet matches, nothing changes.
        /// </summary>
        public void SetBetChange(NGAckBetChange info)
        {
            if (betInfoList.Count>0)
            {
                for (int i = 0; i < betInfoList.Count; i++)
                {
                    if (info.bettype==betInfoList[i].bettype&&info.uidsrc ==betInfoList[i].uid )
                    {
                        betInfoList[i].uid = info.uiddst;
                        return;
                    }
                }
            }
        }
    }
}
