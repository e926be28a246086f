/*
 * Keeps the client-side state for the league city battle. It decodes each successful server reply
 * for the message ids it listens to into fields, and usually re-sends that id as a notification so
 * open windows can redraw. Static Send* methods build and send the requests. Several reply
 * handlers chain further requests: self info routes the player to the gate view, the inner-city
 * view or the main war scene, and rank and player-list replies start lobby and role show-info
 * lookups whose replies are merged back into the same lists. The static isBattle flag is set when
 * a fight target arrives and cleared by self info, and while it is set, city updates are dropped.
 * A System.Timers countdown lowers the revive time once per second.
 */
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using UnityEngine;

public class LeagueFightProxy : NetProxy
{
    public static string NAME = "LeagueFightProxy";
    public LeagueFightProxy() : base(NAME)
    {
        // Only m_allRankInfo is created here, so AllRankMemberInfo can Clear it on page 0 without
        // a null check. m_userInfo, m_fightLogList, m_NEWLeagueFightRank and the raw message
        // fields stay null until their first reply, and readers must allow for that.
        m_allRankInfo = new List<LeagueFightProxy.RankMemberInfo>();
    }
    public enum CityChange : int
    {
        Innercity = 1,
        NoStatus = 2,
        Occupation = 3,
        Failure = 4,
    }
    /// <summary>
    /// Records which city window a result window replaced. Gate stands for LeagueCityWnd and
    /// Innercity for PlayerLegionCityBattleWnd. It is written by the 56123 branch of HandleMSG and
    /// by HandleCityChange just before LeagueEndTypeWnd opens.
    /// </summary>
    public enum CityType : int
    {
        Gate = 1,
        Innercity = 2,
    }
    /// <summary>
    /// Static, so one callback is shared by all instances. Every result window overwrites it, so
    /// only the latest survives. WhenClickYes does not clear it after running it.
    /// </summary>
    public static ErrorCodeWnd.Callback updateItemCallback1;
    public static LeagueFightProxy.CityType m_cityType;
    /// <summary>
    /// One asks for a single rank page. All makes HandleLeagueFightRank keep requesting the next
    /// page of type 1 ranks until the last page arrives.
    /// </summary>
    public enum SendListType : int
    {
        All = 0,
        One = 1,
    }
    /// <summary>
    /// Starts as One, and every SendReqLeagueFightRank call overwrites it, including calls that
    /// leave the optional argument at its default.
    /// </summary>
    private static LeagueFightProxy.SendListType listType = LeagueFightProxy.SendListType.One;
    /// <summary>
    /// One guild member in the across-pages rank view. AllRankMemberInfo writes the member's score
    /// into Rank, and the value stays 0 for members absent from every page received so far.
    /// </summary>
    public class RankMemberInfo
    {
        public uint Rank = 0u;
        public GuildProxy.GuildMemberInfo.GuildMemberData memberData = new GuildProxy.GuildMemberInfo.GuildMemberData();
    }
    /// <summary>
    /// Client view of one rank reply page, rebuilt on each reply. rankInfoList is de-duplicated by
    /// dwId and then enriched by later replies with lobby info, guild member data and role show
    /// info.
    /// </summary>
    public class LeagueFightRankData
    {
        public byte byType = 0;
        public uint dwPage = 0u;
        public uint dwMaxPage = 0u;
        public List<LeagueFightProxy.RankInfoData> rankInfoList = new List<LeagueFightProxy.RankInfoData>();
    }
    /// <summary>
    /// dwId, dwRank, dwScore, wName and dwLeaugeId come from the rank reply. lobbyInfo, memberData
    /// and showInfo keep their default objects until a matching lookup reply fills them.
    /// </summary>
    public class RankInfoData
    {
        public uint dwRank = 0u;
        public uint dwScore = 0u;
        public uint dwId = 0u;
        public uint dwLeaugeId = 0u;
        public string wName = string.Empty;
        public NGAckBattleLeagueLobbyInfo lobbyInfo = new NGAckBattleLeagueLobbyInfo();
        public GuildProxy.GuildMemberInfo.GuildMemberData memberData = new GuildProxy.GuildMemberInfo.GuildMemberData();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }
    /// <summary>
    /// Header fields of the last player-list reply, plus one UserInfo per listed user.
    /// DeleteUserList removes entries after a won fight, and SetUserRolesListData fills each
    /// showInfo.
    /// </summary>
    public class UserInfoList
    {
        public byte byCityId = 0;
        public byte byStrongPoint = 0;
        public byte byStep = 0;
        public byte byAttackOrDefend = 0;
        public byte byMaxPage = 0;
        public byte byPage = 0;
        public byte byCanStand = 0;
        public uint dwCopyNeedMoeny = 0u;
        public List<LeagueFightProxy.UserInfo> userInfo = new List<LeagueFightProxy.UserInfo>();
    }
    public class UserInfo
    {
        public STLFUserInfo info = new STLFUserInfo();
        public RoleShowInfo showInfo = new RoleShowInfo();
    }
    /// <summary>
    /// Server step bytes (byCityStep, byStepBefore, byStepAfter) are cast straight to this enum, so
    /// the numeric values must match the server. InnerCountDown is 2 and Innercity is 3 even though
    /// they are declared in another order. SelectCity (99) is only set locally, when self info
    /// reports no city.
    /// </summary>
    public enum CityStep : int
    {
        Close = 0,
        Gate = 1,
        Innercity = 3,
        InnercityOver = 4,
        InnerCountDown = 2,
        SelectCity = 99,
    }
    public enum PointType : int
    {
        Flyer = 0,
        Barracks = 1,
        Granary = 2,
        Cabinet = 3,
    }
    public enum LeagueFightType : int
    {
        League = 0,
        personage = 1,
        personageAll = 2,
    }
    /// <summary>
    /// strName is the server's name string split on ':'. For example "A:B" becomes ["A", "B"], and
    /// a string without a colon gives a one-element array.
    /// </summary>
    public class FightHistoryInfo
    {
        public byte byType = 0;
        public string[] strName;
        public uint ctime = 0u;
    }
    /// <summary>
    /// The last self-info reply. HandleSelfInfo sorts its wCity list by descending city id, so
    /// readers see that order rather than the wire order.
    /// </summary>
    private NGAckSelfInfo m_SelfInfo;
    public NGAckSelfInfo selfInfo
    {
        get
        {
            return this.m_SelfInfo;
        }
        set
        {
            this.m_SelfInfo = value;
        }
    }
    private NGAckCityInfo m_CityInfo;
    public NGAckCityInfo cityInfo
    {
        get
        {
            return this.m_CityInfo;
        }
        set
        {
            this.m_CityInfo = value;
        }
    }
    private NGAckUserList m_SeverUserList;
    public NGAckUserList userList
    {
        get
        {
            return this.m_SeverUserList;
        }
        set
        {
            this.m_SeverUserList = value;
        }
    }
    private NGAckInnerCityInfo m_InnerCityInfo;
    public NGAckInnerCityInfo innerCityInfo
    {
        get
        {
            return this.m_InnerCityInfo;
        }
        set
        {
            this.m_InnerCityInfo = value;
        }
    }
    private NGAckLeagueStore m_LeagueStore;
    public NGAckLeagueStore leagueStore
    {
        get
        {
            return this.m_LeagueStore;
        }
        set
        {
            this.m_LeagueStore = value;
        }
    }
    private NGAckFightHistory m_FightHistory;
    public NGAckFightHistory fightHistory
    {
        get
        {
            return this.m_FightHistory;
        }
        set
        {
            this.m_FightHistory = value;
        }
    }
    private NGAckUserDead m_UserDead;
    public NGAckUserDead userDead
    {
        get
        {
            return this.m_UserDead;
        }
        set
        {
            this.m_UserDead = value;
        }
    }
    private NGAckCityChange m_CityChange;
    public NGAckCityChange cityChange
    {
        get
        {
            return this.m_CityChange;
        }
        set
        {
            this.m_CityChange = value;
        }
    }
    private NGAckLeagueFightRank m_leagueFightRank;
    public NGAckLeagueFightRank leagueFightRank
    {
        get
        {
            return this.m_leagueFightRank;
        }
        set
        {
            this.m_leagueFightRank = value;
        }
    }
    private List<LeagueFightProxy.RankMemberInfo> m_allRankInfo;
    public List<LeagueFightProxy.RankMemberInfo> allRankInfo
    {
        get
        {
            return this.m_allRankInfo;
        }
        set
        {
            this.m_allRankInfo = value;
        }
    }
    /// <summary>
    /// Server time of the last successful city-info reply, and 0.0 until one arrives. Failed
    /// replies leave it unchanged.
    /// </summary>
    private double reqCityInfoTime = 0.0;
    public double ReqCityInfoTime
    {
        get
        {
            return this.reqCityInfoTime;
        }
    }
    /// <summary>
    /// Stamped on every inner-city reply before the errno check, so a failed reply moves it too.
    /// </summary>
    private double innerCityInfoTime = 0.0;
    public double InnerCityInfoTime
    {
        get
        {
            return this.innerCityInfoTime;
        }
    }
    /// <summary>
    /// Stamped when a player-list reply (56070) succeeds. Rank replies do not touch it.
    /// </summary>
    private double rankInfoTime = 0.0;
    public double RankInfoTime
    {
        get
        {
            return this.rankInfoTime;
        }
    }
    private LeagueFightProxy.UserInfoList m_userInfo;
    public LeagueFightProxy.UserInfoList userInfoList
    {
        get
        {
            return this.m_userInfo;
        }
        set
        {
            this.m_userInfo = value;
        }
    }
    /// <summary>
    /// leagueRank and userRank are written by both city-info and inner-city replies, so they
    /// reflect whichever of the two arrived last.
    /// </summary>
    private uint m_leagueRank;
    public uint leagueRank
    {
        get
        {
            return this.m_leagueRank;
        }
        set
        {
            this.m_leagueRank = value;
        }
    }
    private uint m_userRank;
    public uint userRank
    {
        get
        {
            return this.m_userRank;
        }
        set
        {
            this.m_userRank = value;
        }
    }
    /// <summary>
    /// Written by self info, city info and inner-city info, with the same last-writer-wins rule.
    /// </summary>
    private uint m_countDown;
    public uint countDown
    {
        get
        {
            return this.m_countDown;
        }
        set
        {
            this.m_countDown = value;
        }
    }
    /// <summary>
    /// Seeded from the death reply's countdown and lowered by 1 on each one-second tick of
    /// TimerTick. The 56109 reply sets it to 0.
    /// </summary>
    private uint m_reviveTime;
    public uint reviveTime
    {
        get
        {
            return this.m_reviveTime;
        }
        set
        {
            this.m_reviveTime = value;
        }
    }
    /// <summary>
    /// The player's current city, where 0 means none. It is written by self, city and inner-city
    /// replies. HandleCityChange and MoveInnerCity read it to filter out changes for other cities.
    /// It is uint while the wire fields are byte, so it is cast back to byte when sent.
    /// </summary>
    private uint m_byCityId = 0u;
    public uint byCityId
    {
        get
        {
            return this.m_byCityId;
        }
        set
        {
            this.m_byCityId = value;
        }
    }
    /// <summary>
    /// Static, so the flag is shared across instances and outlives any one of them.
    /// HandleFightTarget sets it, HandleSelfInfo clears it, and IsBattle exposes it.
    /// </summary>
    private static bool isBattle = false;
    /// <summary>
    /// The hero's HP fields are copied from whichever city or inner-city reply was accepted last.
    /// Replies dropped by the isBattle guard leave them unchanged.
    /// </summary>
    private uint dwCurrentHp;
    public uint heroCurrentHp
    {
        get
        {
            return this.dwCurrentHp;
        }
    }
    private uint dwHpMax;
    public uint heroHpMax
    {
        get
        {
            return this.dwHpMax;
        }
    }
    /// <summary>
    /// An instance property over the static flag, so every instance reads and writes the same
    /// value.
    /// </summary>
    public bool IsBattle
    {
        get
        {
            return LeagueFightProxy.isBattle;
        }
        set
        {
            LeagueFightProxy.isBattle = value;
        }
    }
    /// <summary>
    /// Raw value from the latest accepted city or inner-city reply. PropDebuff turns it into a
    /// multiplier.
    /// </summary>
    private uint propDebuff;
    /// <summary>
    /// Empty when the death reply's byBeAttack is 0. Otherwise it holds the localized text with the
    /// attacker's name filled in.
    /// </summary>
    private string m_reviveString;
    public string reviveString
    {
        get
        {
            return this.m_reviveString;
        }
    }
    /// <summary>
    /// Result of MoveInnerCity for the most recent city change, updated before the battle and city
    /// filters in HandleCityChange.
    /// </summary>
    private bool iSInnerMover = false;
    /// <summary>
    /// City id picked by LeagueFightAward on each self-info reply. 0 means no defend award is
    /// pending.
    /// </summary>
    private int currentAwardID = 0;
    public int CurrentAwardID
    {
        get
        {
            return this.currentAwardID;
        }
    }
    /// <summary>
    /// Starts as Close. It is overwritten by self info, city info, inner-city info, city changes,
    /// the 56123 reply and MoveInnerCity, and the last writer wins.
    /// </summary>
    private LeagueFightProxy.CityStep m_playerCityStep = LeagueFightProxy.CityStep.Close;
    public LeagueFightProxy.CityStep playerCityStep
    {
        get
        {
            return this.m_playerCityStep;
        }
    }
    /// <summary>
    /// Replaced by a new list on each history reply, so an empty history yields an empty list, not
    /// null.
    /// </summary>
    private List<FightHistoryInfo> m_fightLogList;
    public List<FightHistoryInfo> fightLogList
    {
        get
        {
            return this.m_fightLogList;
        }
        set
        {
            this.m_fightLogList = value;
        }
    }
    /// <summary>
    /// Keyed by byPointID and rebuilt on every accepted inner-city reply, so it holds only that
    /// reply's strong points.
    /// </summary>
    private Dictionary<int, STStrongPointInfo> pointInfoDic = new Dictionary<int, STStrongPointInfo>();
    public Dictionary<int, STStrongPointInfo> PointInfoDic
    {
        get
        {
            return this.pointInfoDic;
        }
    }
    /// <summary>
    /// At most one live timer. TimerCountdown disposes the previous one before it creates the next.
    /// </summary>
    private System.Timers.Timer reviveTimer;
    /// <summary>
    /// Null until the first rank reply arrives. HandleLeagueLobbyInfoOther and AllRankMemberInfo
    /// read it directly, so they rely on a rank reply having come first.
    /// </summary>
    private LeagueFightProxy.LeagueFightRankData m_NEWLeagueFightRank;
    public LeagueFightProxy.LeagueFightRankData newLeagueFightRank
    {
        get
        {
            return this.m_NEWLeagueFightRank;
        }
        set
        {
            this.m_NEWLeagueFightRank = value;
        }
    }
    public float PropDebuff
    {
        get
        {
            // propDebuff is in units of 1/100000, and the result is the remaining multiplier.
            // Example: 20000 gives (100000-20000)/100000 = 0.8. The subtraction is done in uint
            // before the float conversion, so a value above 100000 wraps to a huge positive number
            // rather than going negative.
            return (float)(100000u - this.propDebuff) / 100000f;
        }
    }
    public bool ISInnerMover
    {
        get
        {
            return this.iSInnerMover;
        }
        set
        {
            this.iSInnerMover = value;
        }
    }
    /// <summary>
    /// Holds the last player-list request sent, so the statue and fight retry paths in HandleMSG
    /// reuse its city, strong point and page.
    /// </summary>
    private static NGReqUserList reqUserList;
    private string endTest;
    public string EndTest
    {
        get
        {
            return this.endTest;
        }
    }
    /// <summary>
    /// Called when a fade-in started by HandleCityInfo, HandleInnerCityInfo or OpenInnercity
    /// finishes, and enters the legion war scene by its name.
    /// </summary>
    public void ToCampResSceneFadeInSceneLoadingEnd()
    {
        LegionWarScene legionWarScene = Game.GetScenesManager().GetLegionWarScene();
        legionWarScene.EnterScene(LegionWarScene.NAME);
    }
    /// <summary>
    /// Runs the last stored callback, or does nothing if none was set. Because the field is not
    /// cleared, a second call runs the same callback again.
    /// </summary>
    public void WhenClickYes()
    {
        if (LeagueFightProxy.updateItemCallback1 != null)
        {
            LeagueFightProxy.updateItemCallback1();
        }
    }
    /// <summary>
    /// ListMSGInterests returns this list, and each of its 18 ids has its own case in HandleMSG.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>
	{
		56066,
		56068,
		56070,
		56072,
		56080,
		56097,
		56099,
		56101,
		56091,
		45574,
		56093,
		56103,
		56105,
		56109,
		56113,
		52051,
		56123,
		56117
	};
    public override IList<int> ListMSGInterests()
    {
        return this.mListMSGInitersts;
    }
    /// <summary>
    /// Dispatches on the notification id and drops bodies that are not NetEventData. For most ids a
    /// non-zero errno is ignored. The exceptions are 56068 and 56072, which re-request self info on
    /// errno 56085, and 56091 and 56093, which re-request the last player-list page on any error.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData netEventData = notification.Body as NetEventData;
        if (netEventData == null)
        {
            return;
        }
        switch (notification.ID)
        {
            case 56066:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleSelfInfo(netEventData);
                    }
                    break;
                }
            case 56068:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        // Timestamps are taken only on success for city and rank. The inner-city
                        // time is taken before the errno check, so it also records failed replies.
                        this.reqCityInfoTime = Game.GetTimeManager().serverTime;
                        this.HandleCityInfo(netEventData);
                    }
                    else if (netEventData.head.uMsgErrno == 56085u)
                    {
                        LeagueFightProxy.SendReqSelfInfo();
                    }
                    break;
                }
            case 56070:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.rankInfoTime = Game.GetTimeManager().serverTime;
                        this.HandleUserList(netEventData);
                    }
                    break;
                }
            case 56072:
                {
                    this.innerCityInfoTime = Game.GetTimeManager().serverTime;
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleInnerCityInfo(netEventData);
                    }
                    else if (netEventData.head.uMsgErrno == 56085u)
                    {
                        LeagueFightProxy.SendReqSelfInfo();
                    }
                    break;
                }
            case 56080:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleUserDead(netEventData);
                    }
                    break;
                }
            case 56091:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleUserStatueInfo(netEventData);
                    }
                    else
                    {
                        LeagueFightProxy.SendReqUserList(LeagueFightProxy.reqUserList.byCityId, LeagueFightProxy.reqUserList.byStrongPoint, LeagueFightProxy.reqUserList.byPage);
                    }
                    break;
                }
            case 56093:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleFightTarget(netEventData);
                    }
                    else
                    {
                        LeagueFightProxy.SendReqUserList(LeagueFightProxy.reqUserList.byCityId, LeagueFightProxy.reqUserList.byStrongPoint, LeagueFightProxy.reqUserList.byPage);
                    }
                    break;
                }
            case 56097:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleCityChange(netEventData);
                    }
                    break;
                }
            case 56099:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleFightHistory(netEventData);
                    }
                    break;
                }
            case 56101:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleLeagueStore(netEventData);
                    }
                    break;
                }
            case 56103:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleLeagueStoreDistribute(netEventData);
                    }
                    break;
                }
            case 56105:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleLeagueFightRank(netEventData);
                    }
                    break;
                }
            case 45574:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleRolesShowInfo(netEventData);
                    }
                    break;
                }
            case 56109:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.m_reviveTime = 0u;
                        // The revive time is cleared even during a battle. Only the window
                        // refreshes are skipped.
                        if (LeagueFightProxy.isBattle)
                        {
                            return;
                        }
                        if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                        {
                            // These assume m_CityInfo and m_InnerCityInfo were received earlier,
                            // because the open window was filled from them.
                            LeagueFightProxy.SendReqCityInfo(this.m_CityInfo.byCityId);
                        }
                        if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                        {
                            LeagueFightProxy.SendReqInnerCityInfo(this.m_InnerCityInfo.byCityId);
                        }
                        base.SendNotification(56109);
                    }
                    break;
                }
            case 56113:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        // Success only shows a localized tip and changes no state.
                        base.Facade.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00021"));
                    }
                    break;
                }
            case 52051:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        this.HandleLeagueLobbyInfoOther(netEventData);
                    }
                    break;
                }
            case 56117:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        // HandleAwardDefend only re-requests self info, so the award id and the
                        // guild prompt are recomputed by HandleSelfInfo.
                        this.HandleAwardDefend(netEventData);
                    }
                    break;
                }
            case 56123:
                {
                    if (netEventData.head.uMsgErrno == 0u)
                    {
                        // Marks the inner fight as over. If the result window is already open,
                        // only its text and callback are replaced. Otherwise the city windows are
                        // closed and m_cityType records which one was showing.
                        this.m_playerCityStep = LeagueFightProxy.CityStep.InnercityOver;
                        if (Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                        {
                            LeagueEndTypeWnd leagueEndTypeWnd = base.Facade.RetrieveMediator(LeagueEndTypeWnd.NAME) as LeagueEndTypeWnd;
                            if (leagueEndTypeWnd != null)
                            {
                                leagueEndTypeWnd.RefreshWnd(string.Format("{0}_{1}", Game.GetLanguageByKey("GuildBattle01006"), Game.GetLanguageByKey("GuildBattle01005")));
                            }
                            // Set even when the mediator lookup returns null, so confirming the
                            // window still re-requests self info.
                            LeagueFightProxy.updateItemCallback1 = new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo);
                        }
                        else
                        {
                            if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                            {
                                LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Gate;
                                // If both city windows are open, m_cityType ends as Innercity
                                // because that check runs second, and both windows are closed.
                                Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME, false);
                            }
                            if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                            {
                                LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Innercity;
                                Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
                            }
                            this.endTest = string.Format("{0}_{1}", Game.GetLanguageByKey("GuildBattle01006"), Game.GetLanguageByKey("GuildBattle01005"));
                            Game.GetUIManager().OpenWnd(LeagueEndTypeWnd.NAME, true, false, null, EUILayer.MaxLayer);
                            LeagueFightProxy.updateItemCallback1 = new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo);
                        }
                        base.SendNotification(56123);
                    }
                    break;
                }
        }
    }
    private void HandleSelfInfo(NetEventData data)
    {
        // A fresh self-info means the player is out of any battle. Clearing this flag lets the
        // city and inner-city handlers update state again.
        LeagueFightProxy.isBattle = false;
        NGAckSelfInfo nGAckSelfInfo = new NGAckSelfInfo();
        // A fresh message object is decoded each time, so anything still holding the previous
        // m_SelfInfo keeps the old reply.
        CommonFunc.ReadMSGByStream<NGAckSelfInfo>(nGAckSelfInfo, data.buf);
        this.m_SelfInfo = nGAckSelfInfo;
        // Cities are sorted by descending id before the lookup and the award scan.
        this.m_SelfInfo.wCity.Sort(new Comparison<STCityInfo>(this.SortCity));
        this.m_countDown = nGAckSelfInfo.dwCountDown;
        this.m_byCityId = nGAckSelfInfo.byCityId;
        // Because the list is sorted by descending id and ties go to the newer candidate, the
        // lowest id wins among equal awards. For example, flagged cities 5 and 3 that both have
        // count 10 give 3.
        this.currentAwardID = this.LeagueFightAward(this.m_SelfInfo.wCity);
        // A result of 0 means no defend award is pending, so the guild's award flag is cleared and
        // the prompt refreshed.
        if (this.currentAwardID == 0)
        {
            GuildProxy guildProxy = base.Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            // The award flag is cleared only here, when no award is pending. A non-zero result
            // leaves mHasAward as GuildProxy last set it.
            guildProxy.mHasAward = 0u;
            guildProxy.ShowGuildPrompt();
        }
        // byCityId 0 means the player is not in any city, so the client goes to the selection
        // stage on the main war scene.
        if (nGAckSelfInfo.byCityId != 0)
        {
            // No break follows a match, so a city listed twice would send two requests. If no
            // entry matches byCityId, nothing is requested and m_playerCityStep keeps its old
            // value, but 56066 is still sent.
            for (int i = 0; i < nGAckSelfInfo.wCity.Count; i++)
            {
                if (nGAckSelfInfo.wCity[i].byCityId == nGAckSelfInfo.byCityId)
                {
                    this.m_playerCityStep = (LeagueFightProxy.CityStep)nGAckSelfInfo.wCity[i].byCityStep;
                    // Maps the player's city step to the request that fills the matching view.
                    // Step 1 is the gate, steps 2 and 3 are the inner city (countdown or active),
                    // and steps 0 and 4 return to the main war scene. Other step values only set
                    // m_playerCityStep.
                    switch (nGAckSelfInfo.wCity[i].byCityStep)
                    {
                        case 1:
                            LeagueFightProxy.SendReqCityInfo(nGAckSelfInfo.byCityId);
                            break;
                        case 2:
                        case 3:
                            LeagueFightProxy.SendReqInnerCityInfo(nGAckSelfInfo.byCityId);
                            break;
                        case 0:
                        case 4:
                            {
                                GuildWarMainScene guildWarMainScene = Game.GetScenesManager().GetGuildWarMainScene();
                                guildWarMainScene.EnterScene(GuildWarMainScene.NAME);
                                break;
                            }
                    }
                }
            }
        }
        else
        {
            this.m_playerCityStep = LeagueFightProxy.CityStep.SelectCity;
            GuildWarMainScene guildWarMainScene = Game.GetScenesManager().GetGuildWarMainScene();
            guildWarMainScene.EnterScene(GuildWarMainScene.NAME);
        }
        base.SendNotification(56066);
    }
    private void HandleCityInfo(NetEventData data)
    {
        // While a battle window is up, city refreshes are ignored so that state behind the fight
        // is not replaced. HandleSelfInfo clears the flag.
        if (LeagueFightProxy.isBattle)
        {
            return;
        }
        // Any accepted city reply puts the player at the gate step, whatever the earlier step was.
        this.m_playerCityStep = LeagueFightProxy.CityStep.Gate;
        NGAckCityInfo nGAckCityInfo = new NGAckCityInfo();
        CommonFunc.ReadMSGByStream<NGAckCityInfo>(nGAckCityInfo, data.buf);
        this.m_countDown = nGAckCityInfo.dwCountDown;
        this.m_leagueRank = nGAckCityInfo.dwLeagueRank;
        this.m_userRank = nGAckCityInfo.dwUserRank;
        this.m_byCityId = nGAckCityInfo.byCityId;
        this.dwCurrentHp = nGAckCityInfo.dwCurrentHp;
        this.dwHpMax = nGAckCityInfo.dwHpMax;
        this.propDebuff = nGAckCityInfo.propDebuff;
        this.m_CityInfo = nGAckCityInfo;
        // The scene is only loaded and the first player-list page requested when the city window
        // is not open yet. Later refreshes just update the data and notify.
        if (!Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
        {
            // The value set here is read by LegionWarScene when the fade completes. Gate uses 1,
            // open-inner-city uses 2 and the inner-city refresh uses 3.
            LegionWarScene.mBol = 1;
            base.Facade.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ToCampResSceneFadeInSceneLoadingEnd));
            // Asks for strong point 0, page 0 only on first entry. Later city refreshes leave the
            // player-list page as it is.
            LeagueFightProxy.SendReqUserList(nGAckCityInfo.byCityId, 0, 0);
        }
        base.SendNotification(56068);
    }
    private void HandleUserList(NetEventData data)
    {
        NGAckUserList nGAckUserList = new NGAckUserList();
        CommonFunc.ReadMSGByStream<NGAckUserList>(nGAckUserList, data.buf);
        // The raw reply stays in m_SeverUserList, which HandleUserStatueInfo reads, while
        // SetUserListData builds the view copy. The 56070 notification waits for the show-info
        // reply.
        this.m_SeverUserList = nGAckUserList;
        this.SetUserListData(nGAckUserList);
    }
    private void HandleRolesShowInfo(NetEventData data)
    {
        NGAckRolesShowInfo nGAckRolesShowInfo = new NGAckRolesShowInfo();
        CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(nGAckRolesShowInfo, data.buf);
        // 56065 and 56066 act as session tags passed to CampProxy.SendRolesShowInfo. 56065 marks
        // the player-list lookup from SetUserListData, and 56066 marks the rank lookup. Show-info
        // replies with any other tag are ignored.
        if (nGAckRolesShowInfo.sessionId == 56066u || nGAckRolesShowInfo.sessionId == 56065u)
        {
            this.SetUserRolesListData(nGAckRolesShowInfo);
        }
        if (nGAckRolesShowInfo.sessionId == 56066u)
        {
            base.SendNotification(56105);
        }
        else if (nGAckRolesShowInfo.sessionId == 56065u)
        {
            base.SendNotification(56070);
        }
    }
    private void HandleInnerCityInfo(NetEventData data)
    {
        // Same battle guard as HandleCityInfo. A dropped reply still sets innerCityInfoTime in
        // HandleMSG but changes nothing here.
        if (LeagueFightProxy.isBattle)
        {
            return;
        }
        NGAckInnerCityInfo nGAckInnerCityInfo = new NGAckInnerCityInfo();
        CommonFunc.ReadMSGByStream<NGAckInnerCityInfo>(nGAckInnerCityInfo, data.buf);
        this.m_countDown = nGAckInnerCityInfo.dwCountDown;
        this.m_leagueRank = nGAckInnerCityInfo.dwLeagueRank;
        this.m_userRank = nGAckInnerCityInfo.dwUserRank;
        this.m_byCityId = nGAckInnerCityInfo.byCityId;
        this.m_InnerCityInfo = nGAckInnerCityInfo;
        this.dwCurrentHp = nGAckInnerCityInfo.dwCurrentHp;
        this.dwHpMax = nGAckInnerCityInfo.dwHpMax;
        this.propDebuff = nGAckInnerCityInfo.propDebuff;
        // Rebuilt from scratch on every reply. A point id that appears more than once keeps its
        // last entry.
        this.pointInfoDic.Clear();
        for (int i = 0; i < nGAckInnerCityInfo.wStrongPoint.Count; i++)
        {
            if (this.pointInfoDic.ContainsKey((int)nGAckInnerCityInfo.wStrongPoint[i].byPointID))
            {
                this.pointInfoDic[(int)nGAckInnerCityInfo.wStrongPoint[i].byPointID] = nGAckInnerCityInfo.wStrongPoint[i];
            }
            else
            {
                this.pointInfoDic.Add((int)nGAckInnerCityInfo.wStrongPoint[i].byPointID, nGAckInnerCityInfo.wStrongPoint[i]);
            }
        }
        // A non-zero start countdown means the inner fight has not begun yet.
        if (nGAckInnerCityInfo.dwInnerStartCountDown > 0u)
        {
            this.m_playerCityStep = LeagueFightProxy.CityStep.InnerCountDown;
        }
        else
        {
            this.m_playerCityStep = LeagueFightProxy.CityStep.Innercity;
        }
        // As with the gate view, the scene fade only happens on first entry. Refreshes while the
        // inner-city window is open only update data and notify.
        if (!Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
        {
            LegionWarScene.mBol = 3;
            base.Facade.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ToCampResSceneFadeInSceneLoadingEnd));
        }
        base.SendNotification(56072);
    }
    private void HandleUserDead(NetEventData data)
    {
        NGAckUserDead nGAckUserDead = new NGAckUserDead();
        CommonFunc.ReadMSGByStream<NGAckUserDead>(nGAckUserDead, data.buf);
        this.m_UserDead = nGAckUserDead;
        this.m_reviveTime = nGAckUserDead.dwCountDown;
        // byBeAttack 0 leaves the revive text empty. Any other value formats strAttackName into
        // the localized message.
        if (nGAckUserDead.byBeAttack == 0)
        {
            this.m_reviveString = string.Empty;
        }
        else
        {
            this.m_reviveString = Game.GetLanguageByKey("GuildBattleDes00036", new object[]
			{
				nGAckUserDead.strAttackName
			});
        }
        // The first death message comes before TimerCountdown has made a timer.
        if (this.reviveTimer != null)
        {
            this.reviveTimer.Stop();
        }
        // Starts a fresh one-second timer. The old one was stopped just above and is disposed
        // inside TimerCountdown.
        this.TimerCountdown();
        base.SendNotification(56080);
    }
    private void HandleUserStatueInfo(NetEventData data)
    {
        // Uses the last received user list, not the last request, to refresh both the inner city
        // and the current page.
        LeagueFightProxy.SendReqInnerCityInfo(this.m_SeverUserList.byCityId);
        LeagueFightProxy.SendReqUserList(this.m_SeverUserList.byCityId, this.m_SeverUserList.byStrongPoint, this.m_SeverUserList.byPage);
    }
    private void HandleFightTarget(NetEventData data)
    {
        // Set before the battle window opens, so city and inner-city updates arriving during the
        // fight are dropped.
        LeagueFightProxy.isBattle = true;
        NGAckLFFightTarget nGAckLFFightTarget = new NGAckLFFightTarget();
        CommonFunc.ReadMSGByStream<NGAckLFFightTarget>(nGAckLFFightTarget, data.buf);
        // Runs before the battle window opens, so the list is already trimmed. It sends 56070
        // itself when it removes an entry.
        this.DeleteUserList(nGAckLFFightTarget);
        Game.GetUIManager().OpenWnd(LeagueBattleWnd.NAME, true, true, nGAckLFFightTarget, EUILayer.MaxLayer);
    }
    /// <summary>
    /// After a won fight, every entry matching both target user id and copy id is removed,
    /// iterating backwards so RemoveAt keeps indexes valid. The list view is only notified when
    /// something was actually removed.
    /// </summary>
    private void DeleteUserList(NGAckLFFightTarget msg)
    {
        if (msg.win && this.m_userInfo != null && this.m_userInfo.userInfo.Count > 0)
        {
            bool flag = false;
            for (int i = this.m_userInfo.userInfo.Count - 1; i >= 0; i--)
            {
                if (this.m_userInfo.userInfo[i].info.dwUserId == msg.dwTargetUserId && this.m_userInfo.userInfo[i].info.dwCopyId == msg.dwTargetCopyId)
                {
                    flag = true;
                    this.m_userInfo.userInfo.RemoveAt(i);
                }
            }
            if (flag)
            {
                base.SendNotification(56070);
            }
        }
    }
    private void HandleLeagueStore(NetEventData data)
    {
        GuildProxy guildProxy = base.Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        NGAckLeagueStore nGAckLeagueStore = new NGAckLeagueStore();
        CommonFunc.ReadMSGByStream<NGAckLeagueStore>(nGAckLeagueStore, data.buf);
        this.m_LeagueStore = nGAckLeagueStore;
        // An empty goods list clears the guild's store flag. A non-empty one leaves mStore
        // unchanged, and the prompt is refreshed in both cases.
        if (this.m_LeagueStore.wGoods.Count > 0)
        {
        }
        else
        {
            guildProxy.mStore = 0u;
        }
        guildProxy.ShowGuildPrompt();
        base.SendNotification(56101);
    }
    private void HandleCityChange(NetEventData data)
    {
        NGAckCityChange nGAckCityChange = new NGAckCityChange();
        CommonFunc.ReadMSGByStream<NGAckCityChange>(nGAckCityChange, data.buf);
        // Evaluated before the battle and city filters, so the inner-move flag is updated even for
        // changes that are otherwise ignored. MoveInnerCity can also set m_playerCityStep here.
        this.iSInnerMover = this.MoveInnerCity(nGAckCityChange);
        if (LeagueFightProxy.isBattle)
        {
            return;
        }
        // When the player is in a city, changes for other cities are ignored. With byCityId 0,
        // every city's change passes.
        if (this.m_byCityId != 0u && nGAckCityChange.byCityId != this.m_byCityId)
        {
            return;
        }
        // Stored only after both filters pass, so m_CityChange always belongs to the player's
        // city, or to any city when the player has none.
        this.m_CityChange = nGAckCityChange;
        this.m_playerCityStep = (LeagueFightProxy.CityStep)nGAckCityChange.byStepAfter;
        // This runs apart from the switch below, so one change can send self info twice. For
        // example, 0→1 with GuildWarMainWnd open and no result window sends it here and again in
        // case 0.
        if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME) && Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
        {
            LeagueFightProxy.SendReqSelfInfo();
        }
        // byStepBefore and byStepAfter use the CityStep values: 0 Close, 1 Gate, 2 InnerCountDown,
        // 3 Innercity, 4 InnercityOver. Result windows are shown only when LeagueEndTypeWnd is not
        // already open, so one result is never stacked over another.
        switch (nGAckCityChange.byStepBefore)
        {
            case 0:
                if (nGAckCityChange.byStepAfter == 1 && Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                {
                    LeagueFightProxy.SendReqSelfInfo();
                }
                break;
            case 1:
                // The 1→3 and 1→2 branches show the same texts and callback. They differ only in
                // the step MoveInnerCity already recorded.
                if (nGAckCityChange.byStepAfter == 3)
                {
                    if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME) && Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                    {
                        LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Gate;
                        // byType 2 and 1 choose between two language texts for the gate result.
                        // Confirming either opens the inner-city scene through OpenInnercity.
                        if (nGAckCityChange.byType == 2)
                        {
                            this.ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00003", new object[]
							{
								Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId)
							}), new ErrorCodeWnd.Callback(this.OpenInnercity));
                        }
                        else if (nGAckCityChange.byType == 1)
                        {
                            this.ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00004", new object[]
							{
								Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId)
							}), new ErrorCodeWnd.Callback(this.OpenInnercity));
                        }
                    }
                }
                else if (nGAckCityChange.byStepAfter == 2)
                {
                    if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME) && Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                    {
                        LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Gate;
                        if (nGAckCityChange.byType == 2)
                        {
                            this.ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00003", new object[]
							{
								Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId)
							}), new ErrorCodeWnd.Callback(this.OpenInnercity));
                        }
                        else if (nGAckCityChange.byType == 1)
                        {
                            this.ShowLeagueEndTypeWnd(Game.GetLanguageByKey("GuildBattleDes00004", new object[]
							{
								Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId)
							}), new ErrorCodeWnd.Callback(this.OpenInnercity));
                        }
                    }
                }
                else if (nGAckCityChange.byStepAfter == 4)
                {
                    if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME) && Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                    {
                        LeagueFightProxy.SendReqSelfInfo();
                    }
                }
                else if (nGAckCityChange.byStepAfter == 0 && !Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME) && Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                {
                    LeagueFightProxy.SendReqSelfInfo();
                }
                break;
            case 3:
                // The ends of the inner fight (3→4 and 3→0) show a result only when the inner-city
                // window is open. Otherwise, with the main war window open, they just refresh self
                // info.
                if (nGAckCityChange.byStepAfter == 4)
                {
                    if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                    {
                        if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                        {
                            LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Innercity;
                            // byType 4 chooses title 00048 and any other value chooses 00047.
                            // Confirming re-requests self-info to route the player.
                            if (nGAckCityChange.byType == 4)
                            {
                                this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00048")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                            }
                            else
                            {
                                this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00047")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                            }
                        }
                        else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                        {
                            LeagueFightProxy.SendReqSelfInfo();
                        }
                    }
                }
                else if (nGAckCityChange.byStepAfter == 0 && !Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                {
                    if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                    {
                        LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Innercity;
                        if (nGAckCityChange.byType == 4)
                        {
                            this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00048")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                        }
                        else
                        {
                            this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00047")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                        }
                    }
                    else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                    {
                        LeagueFightProxy.SendReqSelfInfo();
                    }
                }
                break;
            case 2:
                if (nGAckCityChange.byStepAfter == 3)
                {
                    // Only a refresh is needed when the countdown ends and the player is already
                    // viewing the inner city.
                    if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                    {
                        LeagueFightProxy.SendReqInnerCityInfo((byte)this.m_byCityId);
                    }
                }
                else if (nGAckCityChange.byStepAfter == 0)
                {
                    if (!Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                    {
                        if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                        {
                            LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Innercity;
                            if (nGAckCityChange.byType == 4)
                            {
                                this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00048")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                            }
                            else
                            {
                                this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00047")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                            }
                        }
                        else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                        {
                            LeagueFightProxy.SendReqSelfInfo();
                        }
                    }
                }
                else if (nGAckCityChange.byStepAfter == 4 && !Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME))
                {
                    if (Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME))
                    {
                        LeagueFightProxy.m_cityType = LeagueFightProxy.CityType.Innercity;
                        if (nGAckCityChange.byType == 4)
                        {
                            this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00048")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                        }
                        else
                        {
                            this.ShowLeagueEndTypeWnd(string.Format("{0}{1}", Game.GetLanguageByKey(DBStore.instance.getGuildBattleCity((int)nGAckCityChange.byCityId).CityNameLangId), Game.GetLanguageByKey("GuildBattleTitle00047")), new ErrorCodeWnd.Callback(LeagueFightProxy.SendReqSelfInfo));
                        }
                    }
                    else if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                    {
                        LeagueFightProxy.SendReqSelfInfo();
                    }
                }
                break;
        }
        base.SendNotification(56097);
    }
    /// <summary>
    /// Closes the inner-city window, stores the text for LeagueEndTypeWnd to read through EndTest,
    /// and sets the callback that WhenClickYes runs.
    /// </summary>
    private void ShowLeagueEndTypeWnd(string text, ErrorCodeWnd.Callback callback)
    {
        // Only the inner-city window is closed here, so on the gate path LeagueCityWnd stays open
        // behind the result window.
        Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
        this.endTest = text;
        Game.GetUIManager().OpenWnd(LeagueEndTypeWnd.NAME, true, false, null, EUILayer.MaxLayer);
        LeagueFightProxy.updateItemCallback1 = callback;
    }
    private void HandleFightHistory(NetEventData data)
    {
        NGAckFightHistory nGAckFightHistory = new NGAckFightHistory();
        CommonFunc.ReadMSGByStream<NGAckFightHistory>(nGAckFightHistory, data.buf);
        this.m_FightHistory = nGAckFightHistory;
        // A new list is built on each reply, replacing any list a window may still hold.
        this.m_fightLogList = new List<LeagueFightProxy.FightHistoryInfo>();
        if (nGAckFightHistory.wHistory.Count > 0)
        {
            for (int i = 0; i < nGAckFightHistory.wHistory.Count; i++)
            {
                LeagueFightProxy.FightHistoryInfo item = new LeagueFightProxy.FightHistoryInfo
                {
                    byType = nGAckFightHistory.wHistory[i].byType,
                    ctime = nGAckFightHistory.wHistory[i].ctime,
                    strName = nGAckFightHistory.wHistory[i].strName.Split(new char[]
					{
						':'
					})
                };
                this.m_fightLogList.Add(item);
            }
        }
        base.SendNotification(56099);
    }
    private void HandleLeagueStoreDistribute(NetEventData data)
    {
        // After a distribution succeeds, the store is fetched again. Its reply updates
        // m_LeagueStore and the guild prompt.
        LeagueFightProxy.SendReqLeagueStore();
    }
    /// <summary>
    /// Builds the rank view with entries de-duplicated by dwId, keeping the first occurrence. Extra
    /// info is then requested by type: 0 requests lobby info by entry id, 2 requests role show info
    /// and lobby info by league id. Type 1 with SendListType.All walks pages until dwPage reaches
    /// dwMaxPage.
    /// </summary>
    private void HandleLeagueFightRank(NetEventData data)
    {
        NGAckLeagueFightRank nGAckLeagueFightRank = new NGAckLeagueFightRank();
        CommonFunc.ReadMSGByStream<NGAckLeagueFightRank>(nGAckLeagueFightRank, data.buf);
        this.m_leagueFightRank = nGAckLeagueFightRank;
        this.m_NEWLeagueFightRank = new LeagueFightProxy.LeagueFightRankData();
        this.m_NEWLeagueFightRank.byType = nGAckLeagueFightRank.byType;
        this.m_NEWLeagueFightRank.dwMaxPage = nGAckLeagueFightRank.dwMaxPage;
        this.m_NEWLeagueFightRank.dwPage = nGAckLeagueFightRank.dwPage;
        List<uint> list = new List<uint>();
        bool flag = false;
        // Example: wRank ids [7, 9, 7] give rankInfoList ids [7, 9] and a request list of [7, 9].
        // The rank and score of the second 7 are dropped.
        for (int i = 0; i < nGAckLeagueFightRank.wRank.Count; i++)
        {
            flag = false;
            LeagueFightProxy.RankInfoData rankInfoData = new LeagueFightProxy.RankInfoData();
            rankInfoData.dwId = nGAckLeagueFightRank.wRank[i].dwId;
            rankInfoData.dwRank = nGAckLeagueFightRank.wRank[i].dwRank;
            rankInfoData.dwScore = nGAckLeagueFightRank.wRank[i].dwScore;
            rankInfoData.wName = nGAckLeagueFightRank.wRank[i].wName;
            rankInfoData.dwLeaugeId = nGAckLeagueFightRank.wRank[i].dwLeaugeId;
            // A quadratic scan, acceptable for one page of ranks. It only prevents duplicates
            // within this page.
            for (int j = 0; j < this.m_NEWLeagueFightRank.rankInfoList.Count; j++)
            {
                if (this.m_NEWLeagueFightRank.rankInfoList[j].dwId == nGAckLeagueFightRank.wRank[i].dwId)
                {
                    flag = true;
                }
            }
            if (!flag)
            {
                this.m_NEWLeagueFightRank.rankInfoList.Add(rankInfoData);
                list.Add(nGAckLeagueFightRank.wRank[i].dwId);
            }
        }
        this.m_NEWLeagueFightRank.rankInfoList.Sort(new Comparison<LeagueFightProxy.RankInfoData>(this.SortRankInfo));
        if (nGAckLeagueFightRank.byType == 0)
        {
            LeagueFightProxy.SendReqLeagueLobbyInfoOther(list);
        }
        if (nGAckLeagueFightRank.byType == 2)
        {
            CampProxy.SendRolesShowInfo(list, 56066u);
        }
        // Runs after the list is built and sorted, because it copies guild member data into
        // m_NEWLeagueFightRank rows. For type 2 it also sends a second lobby request.
        this.AllRankMemberInfo(nGAckLeagueFightRank);
        // listType is static and set by the last SendReqLeagueFightRank call. A new request with a
        // different type changes how the current paging chain behaves.
        LeagueFightProxy.SendListType sendListType = LeagueFightProxy.listType;
        // Types 0 and 2 never send 56105 here, because their notification comes from the lobby or
        // show-info reply. Type 1 has no follow-up lookup, so it notifies directly. In All mode, a
        // chain started at page 0 with dwMaxPage 2 receives pages 0, 1 and 2 and notifies once,
        // after page 2.
        if (sendListType != LeagueFightProxy.SendListType.One)
        {
            if (sendListType == LeagueFightProxy.SendListType.All)
            {
                if (nGAckLeagueFightRank.byType == 1)
                {
                    if (nGAckLeagueFightRank.dwPage == nGAckLeagueFightRank.dwMaxPage)
                    {
                        if (nGAckLeagueFightRank.byType == 1)
                        {
                            base.SendNotification(56105);
                        }
                    }
                    else
                    {
                        // Requests the next page in All mode. Each reply replaces
                        // m_NEWLeagueFightRank, so only the last page stays there, while
                        // m_allRankInfo accumulates scores across pages.
                        LeagueFightProxy.SendReqLeagueFightRank(nGAckLeagueFightRank.byType, nGAckLeagueFightRank.dwPage + 1u, LeagueFightProxy.SendListType.All);
                    }
                }
            }
        }
        else if (nGAckLeagueFightRank.byType == 1)
        {
            base.SendNotification(56105);
        }
    }
    private void HandleLeagueLobbyInfoOther(NetEventData data)
    {
        NGAckLeagueLobbyInfoOther nGAckLeagueLobbyInfoOther = new NGAckLeagueLobbyInfoOther();
        CommonFunc.ReadMSGByStream<NGAckLeagueLobbyInfoOther>(nGAckLeagueLobbyInfoOther, data.buf);
        // Type 0 matches lobby info on the entry id, and type 2 matches on the league id of each
        // member.
        if (this.m_NEWLeagueFightRank.byType == 0)
        {
            for (int i = 0; i < nGAckLeagueLobbyInfoOther.LeagueInfoList.Count; i++)
            {
                for (int j = 0; j < this.m_NEWLeagueFightRank.rankInfoList.Count; j++)
                {
                    if (nGAckLeagueLobbyInfoOther.LeagueInfoList[i].id == this.m_NEWLeagueFightRank.rankInfoList[j].dwId)
                    {
                        this.m_NEWLeagueFightRank.rankInfoList[j].lobbyInfo = nGAckLeagueLobbyInfoOther.LeagueInfoList[i];
                    }
                }
            }
        }
        if (this.m_NEWLeagueFightRank.byType == 2)
        {
            for (int k = 0; k < nGAckLeagueLobbyInfoOther.LeagueInfoList.Count; k++)
            {
                // Members of the same league share one dwLeaugeId, so one lobby entry can fill
                // many rows.
                for (int l = 0; l < this.m_NEWLeagueFightRank.rankInfoList.Count; l++)
                {
                    if (nGAckLeagueLobbyInfoOther.LeagueInfoList[k].id == this.m_NEWLeagueFightRank.rankInfoList[l].dwLeaugeId)
                    {
                        this.m_NEWLeagueFightRank.rankInfoList[l].lobbyInfo = nGAckLeagueLobbyInfoOther.LeagueInfoList[k];
                    }
                }
            }
        }
        // Sent for every rank type, including type 1 where nothing was merged. For type 2, two
        // lobby replies can each trigger it.
        base.SendNotification(56105);
    }
    private void HandleAwardDefend(NetEventData data)
    {
        LeagueFightProxy.SendReqSelfInfo();
    }
    /// <summary>
    /// Sends id 56065 with no body. Its parameterless signature lets it be stored as an
    /// ErrorCodeWnd.Callback for the result windows.
    /// </summary>
    public static void SendReqSelfInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, 56065, 4);
    }
    /// <summary>
    /// Takes a byte id. m_byCityId only ever comes from byte fields, so the (byte) casts on it lose
    /// nothing.
    /// </summary>
    public static void SendReqCityInfo(byte id)
    {
        NGReqCityInfo nGReqCityInfo = new NGReqCityInfo();
        nGReqCityInfo.byCityId = id;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqCityInfo>(nGReqCityInfo);
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56067, 4);
        nGReqCityInfo = null;
        mSGStream = null;
    }
    /// <summary>
    /// The argument order is city, strong point, page. The retries in HandleMSG and
    /// HandleUserStatueInfo pass the saved fields in that same order.
    /// </summary>
    public static void SendReqUserList(byte cityID, byte sPoint, byte byPage)
    {
        NGReqUserList nGReqUserList = new NGReqUserList();
        nGReqUserList.byCityId = cityID;
        nGReqUserList.byPage = byPage;
        nGReqUserList.byStrongPoint = sPoint;
        // Kept so that failed statue or fight replies can re-request the same page.
        LeagueFightProxy.reqUserList = nGReqUserList;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqUserList>(nGReqUserList);
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56069, 4);
        nGReqUserList = null;
        mSGStream = null;
    }
    public static void SendReqInnerCityInfo(byte cityID)
    {
        NGReqInnerCityInfo nGReqInnerCityInfo = new NGReqInnerCityInfo();
        nGReqInnerCityInfo.byCityId = cityID;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqInnerCityInfo>(nGReqInnerCityInfo);
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56071, 4);
        nGReqInnerCityInfo = null;
        mSGStream = null;
    }
    public static void SendReqUserStatueInfo(byte cityID, byte sPoint, byte type, byte byUseItem = 0)
    {
        NGReqUserStatueInfo nGReqUserStatueInfo = new NGReqUserStatueInfo();
        nGReqUserStatueInfo.byCityId = cityID;
        nGReqUserStatueInfo.byStrongPointId = sPoint;
        nGReqUserStatueInfo.byType = type;
        nGReqUserStatueInfo.byUseItem = byUseItem;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqUserStatueInfo>(nGReqUserStatueInfo);
        // A successful reply (56091) refreshes the inner city and the current list page. A failed
        // one re-requests the last list page.
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56090, 4);
        nGReqUserStatueInfo = null;
        mSGStream = null;
    }
    public static void SendReqFightTarget(byte byCityId, byte byCityStep, byte byStrongPointId, uint dwTargetUserId, uint dwTargetCopyId, uint dwMonsterId)
    {
        NGReqFightTarget nGReqFightTarget = new NGReqFightTarget();
        nGReqFightTarget.byCityId = byCityId;
        nGReqFightTarget.byCityStep = byCityStep;
        nGReqFightTarget.byStrongPointId = byStrongPointId;
        nGReqFightTarget.dwMonsterId = dwMonsterId;
        nGReqFightTarget.dwTargetCopyId = dwTargetCopyId;
        nGReqFightTarget.dwTargetUserId = dwTargetUserId;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqFightTarget>(nGReqFightTarget);
        // A successful reply (56093) sets isBattle and opens the battle window. A failed one
        // re-requests the last list page.
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56092, 4);
        nGReqFightTarget = null;
        mSGStream = null;
    }
    public static void SendReqFightHistory()
    {
        Game.GetNetManager().SendProtocolToGS(null, 56098, 4);
    }
    public static void SendReqLeagueStore()
    {
        Game.GetNetManager().SendProtocolToGS(null, 56100, 4);
    }
    /// <summary>
    /// A successful reply (56103) makes HandleLeagueStoreDistribute fetch the store again.
    /// </summary>
    public static void SendReqLeagueStoreDistribute(uint userId, uint goodsId, uint goodsCount)
    {
        NGReqLeagueStoreDistribute nGReqLeagueStoreDistribute = new NGReqLeagueStoreDistribute();
        nGReqLeagueStoreDistribute.dwUserId = userId;
        nGReqLeagueStoreDistribute.dwGoodsId = goodsId;
        nGReqLeagueStoreDistribute.dwGoodsCount = goodsCount;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqLeagueStoreDistribute>(nGReqLeagueStoreDistribute);
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56102, 4);
        nGReqLeagueStoreDistribute = null;
        mSGStream = null;
    }
    /// <summary>
    /// The list type is stored statically before sending, so the reply handler knows whether to
    /// chain page requests.
    /// </summary>
    public static void SendReqLeagueFightRank(byte type, uint page, [Optional, DefaultParameterValue(LeagueFightProxy.SendListType.One)] LeagueFightProxy.SendListType listtype)
    {
        LeagueFightProxy.listType = listtype;
        NGReqLeagueFightRank nGReqLeagueFightRank = new NGReqLeagueFightRank();
        nGReqLeagueFightRank.byType = type;
        nGReqLeagueFightRank.dwPage = page;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqLeagueFightRank>(nGReqLeagueFightRank);
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56104, 4);
        nGReqLeagueFightRank = null;
        mSGStream = null;
    }
    public static void SendReqLeaveCity()
    {
        Game.GetNetManager().SendProtocolToGS(null, 56106, 4);
    }
    public static void SendReqBuyAlive(byte byCityId, byte byUseItem = 0)
    {
        LFReqBuyAlive lFReqBuyAlive = new LFReqBuyAlive();
        lFReqBuyAlive.byCityId = byCityId;
        lFReqBuyAlive.byUseItem = byUseItem;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<LFReqBuyAlive>(lFReqBuyAlive);
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56114, 4);
        lFReqBuyAlive = null;
        mSGStream = null;
    }
    /// <summary>
    /// Copies the ids one by one into the request list. An empty list still sends a request with no
    /// ids. Replies arrive as 52051 and are merged by HandleLeagueLobbyInfoOther.
    /// </summary>
    public static void SendReqLeagueLobbyInfoOther(List<uint> leagueId)
    {
        NGReqLeagueLobbyInfoOther nGReqLeagueLobbyInfoOther = new NGReqLeagueLobbyInfoOther();
        for (int i = 0; i < leagueId.Count; i++)
        {
            nGReqLeagueLobbyInfoOther.dwLeagueId.Add(leagueId[i]);
        }
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGReqLeagueLobbyInfoOther>(nGReqLeagueLobbyInfoOther);
        Game.GetNetManager().SendProtocolToGS(mSGStream, 52050, 4);
        nGReqLeagueLobbyInfoOther = null;
        mSGStream = null;
    }
    public static void SendReqAwardDefend(byte cityId)
    {
        NGLFReqAwardDefend nGLFReqAwardDefend = new NGLFReqAwardDefend();
        nGLFReqAwardDefend.byCityId = cityId;
        MemoryStream mSGStream = CommonFunc.GetMSGStream<NGLFReqAwardDefend>(nGLFReqAwardDefend);
        // A successful reply (56117) makes HandleAwardDefend re-request self info.
        Game.GetNetManager().SendProtocolToGS(mSGStream, 56116, 4);
        nGLFReqAwardDefend = null;
        mSGStream = null;
    }
    /// <summary>
    /// Page 0 resets the member list from a copy of the guild's current member page, with every
    /// score set to 0. Later pages only fill in scores.
    /// </summary>
    private void AllRankMemberInfo(NGAckLeagueFightRank info)
    {
        if (info.dwPage == 0u)
        {
            this.m_allRankInfo.Clear();
            GuildProxy guildProxy = base.Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            // The new List copies only the references, so each RankMemberInfo shares its member
            // object with GuildProxy's page data, while changes to GuildProxy's list itself do not
            // reach m_allRankInfo.
            List<GuildProxy.GuildMemberInfo.GuildMemberData> list = new List<GuildProxy.GuildMemberInfo.GuildMemberData>(guildProxy.guildMemberPages.data);
            for (int i = 0; i < list.Count; i++)
            {
                LeagueFightProxy.RankMemberInfo rankMemberInfo = new LeagueFightProxy.RankMemberInfo();
                rankMemberInfo.memberData = list[i];
                rankMemberInfo.Rank = 0u;
                this.m_allRankInfo.Add(rankMemberInfo);
            }
        }
        List<uint> list2 = new List<uint>();
        for (int j = 0; j < this.m_allRankInfo.Count; j++)
        {
            for (int k = 0; k < info.wRank.Count; k++)
            {
                // A member absent from this page keeps the score set by an earlier page, or 0. For
                // example, uid 42 scored 350 on page 1 keeps 350 when page 2 omits it.
                if (this.m_allRankInfo[j].memberData.serverInfo.uid == info.wRank[k].dwId)
                {
                    // The Rank field holds the score, not the position.
                    this.m_allRankInfo[j].Rank = info.wRank[k].dwScore;
                }
            }
            for (int l = 0; l < this.m_NEWLeagueFightRank.rankInfoList.Count; l++)
            {
                if (this.m_allRankInfo[j].memberData.serverInfo.uid == this.m_NEWLeagueFightRank.rankInfoList[l].dwId)
                {
                    this.m_NEWLeagueFightRank.rankInfoList[l].memberData = this.m_allRankInfo[j].memberData;
                    // Adds one league id per matching rank row, so the list can repeat an id when
                    // several members share a league.
                    list2.Add(this.m_NEWLeagueFightRank.rankInfoList[l].dwLeaugeId);
                }
            }
        }
        if (info.byType == 2)
        {
            LeagueFightProxy.SendReqLeagueLobbyInfoOther(list2);
        }
    }
    /// <summary>
    /// Replaces the whole list on each reply, then requests show info for all listed users under
    /// the 56065 tag.
    /// </summary>
    private void SetUserListData(NGAckUserList info)
    {
        this.m_userInfo = new LeagueFightProxy.UserInfoList();
        this.m_userInfo.byAttackOrDefend = info.byAttackOrDefend;
        this.m_userInfo.byCanStand = info.byCanStand;
        this.m_userInfo.byCityId = info.byCityId;
        this.m_userInfo.byMaxPage = info.byMaxPage;
        this.m_userInfo.byPage = info.byPage;
        this.m_userInfo.byStep = info.byStep;
        this.m_userInfo.byStrongPoint = info.byStrongPoint;
        this.m_userInfo.dwCopyNeedMoeny = info.dwCopyNeedMoeny;
        List<uint> list = new List<uint>();
        for (int i = 0; i < info.wUserList.Count; i++)
        {
            LeagueFightProxy.UserInfo userInfo = new LeagueFightProxy.UserInfo();
            userInfo.info = info.wUserList[i];
            this.m_userInfo.userInfo.Add(userInfo);
            list.Add(info.wUserList[i].dwUserId);
        }
        // Even an empty user list sends this request. The 56070 notification is sent from
        // HandleRolesShowInfo, not from here.
        CampProxy.SendRolesShowInfo(list, 56065u);
    }
    /// <summary>
    /// Fills showInfo by matching roleId against user ids in the player list, once one has been
    /// received (the ranks can be asked for before any city), and in the rank list.
    /// </summary>
    private void SetUserRolesListData(NGAckRolesShowInfo info)
    {
        if (this.m_userInfo != null)
        {
            for (int i = 0; i < this.m_userInfo.userInfo.Count; i++)
            {
                for (int j = 0; j < info.roles.Count; j++)
                {
                    // Rows with no matching role keep the default RoleShowInfo from UserInfo's
                    // field initializer.
                    if (this.m_userInfo.userInfo[i].info.dwUserId == info.roles[j].roleId)
                    {
                        this.m_userInfo.userInfo[i].showInfo = info.roles[j];
                    }
                }
            }
        }
        if (this.m_NEWLeagueFightRank != null && this.m_NEWLeagueFightRank.rankInfoList.Count > 0)
        {
            for (int k = 0; k < this.m_NEWLeagueFightRank.rankInfoList.Count; k++)
            {
                for (int l = 0; l < info.roles.Count; l++)
                {
                    if (this.m_NEWLeagueFightRank.rankInfoList[k].dwId == info.roles[l].roleId)
                    {
                        this.m_NEWLeagueFightRank.rankInfoList[k].showInfo = info.roles[l];
                    }
                }
            }
        }
    }
    /// <summary>
    /// Disposes any previous timer before creating a new one, so only one ticking timer decrements
    /// m_reviveTime at a time. It ticks once per second.
    /// </summary>
    private void TimerCountdown()
    {
        if (this.reviveTimer != null)
        {
            this.reviveTimer.Dispose();
        }
        this.reviveTimer = new System.Timers.Timer();
        this.reviveTimer.Interval = 1000.0;
        // Elapsed is raised on a thread-pool thread, and AutoReset defaults to true, so the timer
        // keeps firing until TimerTick stops it.
        this.reviveTimer.Elapsed += new ElapsedEventHandler(this.TimerTick);
        this.reviveTimer.Start();
    }
    /// <summary>
    /// Runs on a System.Timers thread pool thread, not the Unity main thread, so it must touch only
    /// plain fields. m_reviveTime is decremented without locking while the main thread may reset
    /// it, for example to 0 on message 56109.
    /// </summary>
    private void TimerTick(object sender, EventArgs e)
    {
        if (this.m_reviveTime > 0u)
        {
            this.m_reviveTime -= 1u;
        }
        else
        {
            // The countdown stops itself once it reaches zero. The timer object stays allocated
            // until the next TimerCountdown disposes it.
            this.m_reviveTime = 0u;
            this.reviveTimer.Stop();
        }
    }
    /// <summary>
    /// Runs from WhenClickYes after a gate result and fades into the legion war scene in
    /// open-inner-city mode.
    /// </summary>
    private void OpenInnercity()
    {
        LegionWarScene.mBol = 2;
        base.Facade.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ToCampResSceneFadeInSceneLoadingEnd));
    }
    /// <summary>
    /// Picks, among cities flagged byHasDefendAward == 1, the one whose first ConquerAward entry
    /// has the largest count. Returns 0 when no flagged city has table data. The first pass
    /// compares against city 0, which takes the "missing row" branches when no row exists for id 0.
    /// </summary>
    private int LeagueFightAward(List<STCityInfo> wCity)
    {
        int num = 0;
        if (wCity.Count > 0)
        {
            // Worked example with cities sorted as 5, 3, 2, all flagged, counts 10, 10, 20, and no
            // row for id 0. Comparing 0 with 5 gives 5. Comparing 5 with 3 is a tie, which gives
            // 3. Comparing 3 with 2 gives 2, because 20 beats 10.
            for (int i = 0; i < wCity.Count; i++)
            {
                if (wCity[i].byHasDefendAward == 1)
                {
                    num = this.LeagueFightAwardCity(num, (int)wCity[i].byCityId);
                }
            }
        }
        return num;
    }
    /// <summary>
    /// Returns whichever of the two ids has the larger first ConquerAward count. Ties go to cityID.
    /// A side with no row or an empty award list loses. If both lose, the result is 0.
    /// </summary>
    private int LeagueFightAwardCity(int city, int cityID)
    {
        // city is the running best (0 on the first call) and cityID is the candidate being tested.
        GuildBattleCity guildBattleCity = DBStore.instance.getGuildBattleCity(city);
        GuildBattleCity guildBattleCity2 = DBStore.instance.getGuildBattleCity(cityID);
        if (guildBattleCity != null)
        {
            if (guildBattleCity2 != null)
            {
                if (guildBattleCity.ConquerAward.Count > 0)
                {
                    if (guildBattleCity2.ConquerAward.Count > 0)
                    {
                        // Only ConquerAward[0] is compared. Later award entries never affect the
                        // choice.
                        if (guildBattleCity.ConquerAward[0].count > guildBattleCity2.ConquerAward[0].count)
                        {
                            return city;
                        }
                        return cityID;
                    }
                    else
                    {
                        return city;
                    }
                }
                else if (guildBattleCity2.ConquerAward.Count > 0)
                {
                    return cityID;
                }
                return 0;
            }
            else
            {
                return city;
            }
        }
        else
        {
            if (guildBattleCity2 != null)
            {
                return cityID;
            }
            return 0;
        }
    }
    private int SortCity(STCityInfo a, STCityInfo b)
    {
        // Descending by city id. The subtraction is on bytes promoted to int, so it cannot
        // overflow and keeps the sign right.
        return b.byCityId - a.byCityId;
    }
    /// <summary>
    /// Example: dwRank values 0, 2 and 1 map to keys 4294967295, 1 and 0, and sort as 1, 2, 0.
    /// </summary>
    private int SortRankInfo(LeagueFightProxy.RankInfoData a, LeagueFightProxy.RankInfoData b)
    {
        // Ascending by dwRank, so rank 1 heads the list as the ranks window draws it; rank 0 (no
        // rank, shown as "--") wraps to the largest value and stays last.
        return (a.dwRank - 1u).CompareTo(b.dwRank - 1u);
    }
    /// <summary>
    /// Returns true only for this player's city moving from gate (1) to inner (2 or 3) while the
    /// city window is open and byType is 1 or 2. The player step is updated even when the method
    /// returns false.
    /// </summary>
    private bool MoveInnerCity(NGAckCityChange msg)
    {
        // Unlike HandleCityChange's own filter, a zero byCityId makes this return false, so a
        // player with no city is never treated as moving inward.
        if (this.byCityId != 0u && msg.byCityId == this.byCityId && msg.byStepBefore == 1)
        {
            if (msg.byStepAfter == 3)
            {
                this.m_playerCityStep = LeagueFightProxy.CityStep.Innercity;
                if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                {
                    if (msg.byType == 2)
                    {
                        return true;
                    }
                    if (msg.byType == 1)
                    {
                        return true;
                    }
                }
            }
            else if (msg.byStepAfter == 2)
            {
                this.m_playerCityStep = LeagueFightProxy.CityStep.InnerCountDown;
                if (Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME))
                {
                    if (msg.byType == 2)
                    {
                        return true;
                    }
                    if (msg.byType == 1)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
