/*
 * Client-side state for the camp grain activity. It sends grain info, car start, self-car, rob,
 * buy-count and ranking requests to the game server. HandleMSG passes each reply to a handler that
 * decodes it, stores the result in this proxy's fields and then raises a notification, after which
 * views read the refreshed properties. A grain info reply rebuilds the car dictionary and requests
 * show info for every car owner; the later show-info reply fills campGrainDic and raises its own
 * notification. The flags isWaitMainDataReach, isInFightReq and isInFightBuyReq drop repeat sends
 * until the matching reply handler, or Reset for the first flag, clears them.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

/// <summary>
/// Per-player counters and status for the grain activity. robCount, refleshCount, status and
/// buycount come from the grain info reply; robbedCount and remainCount come from the self-car
/// reply.
/// </summary>
public class CampGrainInfo
{
    public uint robCount;       //已抢夺的次数
    public uint refleshCount;   //已刷新的次数
    public uint status;         //状态
    public uint robbedCount;    //被抢夺的次数
    public uint remainCount; //剩余被抢夺的次数
    public uint buycount;//已购买抢夺次数
}

// 阵营粮草
public class CampGrainProxy : NetProxy
{
    /// <summary>
    /// Activity id that ranking replies must carry. Both rank handlers ignore replies with any
    /// other actId, and the rank request senders also write 4 directly.
    /// </summary>
    public const ushort c_grainActId = 4;

    /// <summary>
    /// Key under which this proxy is looked up through Facade.RetrieveProxy, as the static senders
    /// do.
    /// </summary>
    public static string NAME = "CampGrainProxy";

    /// <summary>
    /// Creates the info object and the collections up front, so handlers and properties work on
    /// empty containers rather than null. It also lists the server command ids this proxy
    /// subscribes to, which HandleMSG dispatches on.
    /// </summary>
    public CampGrainProxy() : base(NAME)
    {
        m_campGrainInfo = new CampGrainInfo();
        m_campGrainCars = new Dictionary<uint, NGTCampGrainCar>();
        m_campRobbedEvents = new List<NGTCampRobbedEvent>();
        m_campGrainStart = new NGAckCampGrainStart();
        m_campRankings = new List<NGCampScore>();
        m_roleRankings = new List<NGRoleScore>();
        mListMSGInitersts = new List<int> { (int)NGSCmdID.NG_S_CAMP_GRAIN_INFO, (int)NGSCmdID.NG_S_CAMP_GRAIN_START,
            (int)NGSCmdID.NG_S_CAMP_GRAIN_SELF_CAR, (int)NGSCmdID.NG_S_CAMP_BUY_GRAIN_COUNT, (int)NGSCmdID.NG_S_CAMP_GRAIN_ROB,
            (int)NGSCmdID.NG_GC_GET_TRADE_ROLES, (int)NGSCmdID.NG_S_CAMP_ACTIVITY_CAMP_RANK,
            (int)NGSCmdID.NG_S_CAMP_ACTIVITY_ROLE_RANK, (int)NGSCmdID.NG_GC_ROLES_SHOW_INFO };
    }

    #region 属性、变量
    // 记录请求粮草信息版本
    private uint m_sendReqCampGrainInfo_version;
    // 记录请求自己镖车的版本
    private uint m_sendReqCampGrainSelfCar_version;
    /// <summary>
    /// Last role-rank version received. It is sent back in the next role-rank request, and a reply
    /// with the same version leaves m_roleRankings as it is.
    /// </summary>
    private uint m_sendReqCampActRoleRank_version;

    // 粮草信息
    private CampGrainInfo m_campGrainInfo;
    // 粮草信息
    public CampGrainInfo PropCampGrainInfo
    {
        get
        {
            return m_campGrainInfo;
        }
    }

    // 镖车信息
    private Dictionary<uint, NGTCampGrainCar> m_campGrainCars;
    /// <summary>
    /// Cars keyed by owner role id; rebuilt from scratch on every successful grain info reply.
    /// </summary>
    public Dictionary<uint, NGTCampGrainCar> CampGrainCars
    {
        get
        {
            return m_campGrainCars;
        }
    }

    private List<NGTCampRobbedEvent> m_campRobbedEvents;
    /// <summary>
    /// Role show info keyed by role id. ReturnRolesShowInfo fills it for the car owners of the last
    /// grain info reply, and the next grain info reply clears it.
    /// </summary>
    public Dictionary<uint, RoleShowInfo> campGrainDic = new Dictionary<uint, RoleShowInfo>();
    /// <summary>
    /// Clears the version counters, cars, robbed events and role rankings, and releases the wait
    /// flag so the next grain info request is sent. m_campGrainInfo, campGrainDic and
    /// m_campRankings are kept.
    /// </summary>
    public void Reset()
    {
        m_sendReqCampGrainInfo_version = 0;
        m_sendReqCampGrainSelfCar_version = 0;
        m_sendReqCampActRoleRank_version = 0;
        m_campGrainCars.Clear();
        m_campRobbedEvents.Clear();
        m_roleRankings.Clear();
        isWaitMainDataReach = false;
    }

    // 请求抢粮草
    private NGAckCampGrainGet m_campGrainGet;
    public NGAckCampGrainGet PropCampGrainGet
    {
        get
        {
            return m_campGrainGet;
        }
    }

    // 通知服务端开始运镖
    private NGAckCampGrainStart m_campGrainStart;
    public NGAckCampGrainStart PropCampGrainStart
    {
        get
        {
            return m_campGrainStart;
        }
    }


    /// <summary>
    /// Last successful rob reply. It stays null until the first one arrives, because the
    /// constructor does not create it.
    /// </summary>
    public NGAckCampGrainRob PropCampGrainRob
    {
        get
        {
            return m_campGrainRob;
        }
    }

    /// <summary>
    /// Robbed events accumulate across self-car replies; only Reset empties the list, so each reply
    /// appends to it.
    /// </summary>
    public List<NGTCampRobbedEvent> PropCampRobbedEvents
    {
        get
        {
            return m_campRobbedEvents;
        }
    }

    /// <summary>
    /// Set when a camp or role rank reply for this activity arrives; Reset does not clear either
    /// flag.
    /// </summary>
    public bool IsCampDataReached = false;
    public bool IsPlayerDataReached = false;
    // 排行列表
    private List<NGCampScore> m_campRankings;
    // 排行列表
    private List<NGRoleScore> m_roleRankings;
    // 等待主要数据的到达
    private bool isWaitMainDataReach = false;


    //抢粮交易返回
    private NGAckCampGrainRob m_campGrainRob;
    /// <summary>
    /// True while a rob request awaits its reply. SendReqCampGrainRob drops calls while it is set,
    /// and handleAckCampGrainRob clears it on both error and success.
    /// </summary>
    private bool isInFightReq = false;

    /// <summary>
    /// First role entry from a trade-roles reply whose session id matches; it is ready to read once
    /// UI_GET_TRADE_DATA_COM has been raised.
    /// </summary>
    public NGTRoleFormInfo mNGTRoleFormInfo = null;
    public List<NGCampScore> CampRankings
    {
        get { return m_campRankings; }
    }
    public List<NGRoleScore> RoleRankings
    {
        get { return m_roleRankings; }
    }

    #region 全局属性
    //抢粮到期时间
    public long GrainLessTime = 0;
    //抢粮状态
    public bool GrainRob = false;
    #endregion

    #endregion

    #region 重载函数
    private List<int> mListMSGInitersts;
    /// <summary>
    /// Returns the id list built in the constructor; HandleMSG only sees notifications with these
    /// ids.
    /// </summary>
    public override IList<int> ListMSGInterests() { return mListMSGInitersts; }
    // 处理自定义消息

    public override void HandleMSG(INotification notification)
    {
        // Each reply id goes to its own handler. The final show-info check is a separate if, but
        // its id differs from all the others, so at most one branch runs per notification.
        if (notification.ID == (ushort)NGSCmdID.NG_S_CAMP_GRAIN_INFO)
        {
            handleAckCampGrainInfo(notification);
        }

        else if (notification.ID == (ushort)NGSCmdID.NG_S_CAMP_GRAIN_START)
        {
            handleAckCampGrainStart(notification);
        }

        else if (notification.ID == (ushort)NGSCmdID.NG_S_CAMP_GRAIN_SELF_CAR)
        {
            handleAckCampGrainSelfCar(notification);
        }
        else if (notification.ID == (ushort)NGSCmdID.NG_S_CAMP_BUY_GRAIN_COUNT)
        {
            RetrunAckBuyCampGrainRobCount(notification);
        }
        else if (notification.ID == (ushort)NGSCmdID.NG_S_CAMP_GRAIN_ROB)
        {
            handleAckCampGrainRob(notification);
        }
        else if (notification.ID == (ushort)NGSCmdID.NG_GC_GET_TRADE_ROLES)
        {
            // Trade-roles replies are read inline. Error replies and replies with any other
            // session id are ignored.
            NetEventData data = notification.Body as NetEventData;
            if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
            {
                return;
            }
            NGAckRolesFormInfo resp = new NGAckRolesFormInfo();
            CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(resp, data.buf);
            if (resp.sessionId == 50692u)
            {
                mNGTRoleFormInfo = resp.roles[0];
                SendNotification((ushort)UINotifcation.UI_GET_TRADE_DATA_COM);
            }

        }
        else if (notification.ID == (ushort)NGSCmdID.NG_S_CAMP_ACTIVITY_CAMP_RANK)
        {
            handleAckCampActCampRank(notification);
        }
        else if (notification.ID == (ushort)NGSCmdID.NG_S_CAMP_ACTIVITY_ROLE_RANK)
        {
            handleAckCampActRoleRank(notification);
        }
        if (notification.ID == (ushort)NGSCmdID.NG_GC_ROLES_SHOW_INFO)
        {
            ReturnRolesShowInfo(notification);
        }
    }
    /// <summary>
    /// Merges role show info into campGrainDic by role id, overwriting existing entries. It only
    /// accepts replies tagged with the session id that handleAckCampGrainInfo passes to
    /// CampProxy.SendRolesShowInfo. It then re-raises NG_GC_ROLES_SHOW_INFO with the session id as
    /// the body.
    /// </summary>
    void ReturnRolesShowInfo(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data != null && data.head.uMsgErrno == (uint)Errocode.SUCCESS)
        {
            NGAckRolesShowInfo resp = new NGAckRolesShowInfo();
            CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(resp, data.buf);
            if (resp.sessionId == 50688u)
            {
                for (int i = 0; i < resp.roles.Count; i++)
                {
                    if (!campGrainDic.ContainsKey(resp.roles[i].roleId))
                    {
                        campGrainDic.Add(resp.roles[i].roleId, resp.roles[i]);
                    }
                    else
                        campGrainDic[resp.roles[i].roleId] = resp.roles[i];
                }
                SendNotification((ushort)NGSCmdID.NG_GC_ROLES_SHOW_INFO, resp.sessionId);
            }
        }
    }
    // 处理粮草信息请求
    void handleAckCampGrainInfo(INotification notification)
    {
        // The wait flag is released before the error check, so even a failed reply lets the next
        // grain info request go out.
        isWaitMainDataReach = false;

        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
        {
            return;
        }

        NGAckCampGrainInfo resp = new NGAckCampGrainInfo();
        CommonFunc.ReadMSGByStream<NGAckCampGrainInfo>(resp, data.buf);

        // Cars and show info from the previous reply are dropped, so the dictionaries hold only
        // this reply's data.
        m_campGrainCars.Clear();
        campGrainDic.Clear();
        m_sendReqCampGrainInfo_version = resp.version;
        // 请求粮草信息
        m_campGrainInfo.robCount = resp.robCount;
        m_campGrainInfo.refleshCount = resp.refleshCount;
        m_campGrainInfo.status = resp.status;
        m_campGrainInfo.buycount = resp.scounts;
        if (resp.refresh == 1)
        {
            m_campGrainCars.Clear();
            campGrainDic.Clear();
        }
        // GrainLessTime is reset here and set again only if the local player owns one of the cars.
        // It becomes an absolute server time: for example, timeOut 300 at serverTime 10000 gives
        // 10300.
        GrainLessTime = 0;
        if (resp.cars.Count > 0)
        {
            List<uint> roles = new List<uint>();
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            for (int i = 0; i < resp.cars.Count; i++)
            {
                if (resp.cars[i].roleId == playerProxy.playerBaseInfo.userID)
                {
                    GrainLessTime = resp.cars[i].timeOut + Game.GetTimeManager().serverTime;
                }
                NGTCampGrainCar car = resp.cars[i];
                // Heroes whose fashion id is 0 take their icon id instead, before the car is
                // stored.
                for (int j = 0; j < car.heros.Count; j++)
                {
                    if (car.heros[j].dwFashionId == 0)
                    {
                        car.heros[j].dwFashionId = car.heros[j].iconId;
                    }
                }
                m_campGrainCars[car.roleId] = car;
                roles.Add(car.roleId);
            }
            // When cars are present, completion is signalled later by ReturnRolesShowInfo once
            // show info arrives. When there are none, NG_S_CAMP_GRAIN_INFO is raised at once.
            CampProxy.SendRolesShowInfo(roles, 50688u);
        }
        else
            SendNotification((ushort)NGSCmdID.NG_S_CAMP_GRAIN_INFO);
    }
    /// <summary>
    /// Returns false in every case.
    /// </summary>
    public bool IsOpenRes()
    {
        return false;
    }
    // 是否开启抢粮草
    public bool IsOpenGrain()
    {
        // The activity is open only if four conditions hold. The player's level must reach the
        // value of this camp-base entry, and the player must have no running car (GetGrainLessTime
        // is 0). The current hour must lie in the configured window with 2 hours cut from its end,
        // and the player must have a non-zero camp id.
        CampBase campBase = SanGuo.DB.DBStore.instance.getCampBase(ushort.Parse("76"));
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy.playerBaseInfo.level >= int.Parse(campBase.Value) && GetGrainLessTime() == 0 && IsOpenGrainInTime(2) && playerProxy.playerBaseInfo.campID != 0)
            return true;
        return false;
    }


    /// <summary>
    /// Reads a "start:end" hour pair from camp-base entry 26 and checks that the server-time hour
    /// lies in [start, end - less). For example, value 10:22 with less 2 accepts hours 10 through
    /// 19. A missing entry counts as closed.
    /// </summary>
    public bool IsOpenGrainInTime(float less = 0)
    {
        CampBase campBase = SanGuo.DB.DBStore.instance.getCampBase(ushort.Parse("26"));
        if (campBase != null)
        {
            string[] time = campBase.Value.Split(':');
            if (CommonDefine.SeverTimeCDate(Game.GetTimeManager().serverTime).Hour >= int.Parse(time[0]) && CommonDefine.SeverTimeCDate(Game.GetTimeManager().serverTime).Hour < (int.Parse(time[1])) - less)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Remaining time until GrainLessTime in serverTime units, floored at 0. For example, 10300 at
    /// serverTime 10100 gives 200, and any later time gives 0.
    /// </summary>
    public int GetGrainLessTime()
    {
        if (GrainLessTime - Game.GetTimeManager().serverTime >= 0)
            return (int)(GrainLessTime - Game.GetTimeManager().serverTime);
        return 0;
    }
    // 通知服务端开始运镖
    void handleAckCampGrainStart(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
        {
            // On failure the embattle scene window is closed and nothing is stored.
            Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME, false);
            return;
        }

        NGAckCampGrainStart resp = new NGAckCampGrainStart();
        CommonFunc.ReadMSGByStream<NGAckCampGrainStart>(resp, data.buf);
        // Only the car id is kept. The grain info request that follows refreshes the car list and
        // GrainLessTime, unless an earlier grain info request is still pending, in which case it
        // is dropped.
        m_campGrainStart.carId = resp.carId;

        // 重新请求一次 粮草信息
        SendReqCampGrainInfo(1);
    }

    // 自己镖车队列
    void handleAckCampGrainSelfCar(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
        {
            return;
        }

        NGAckCampGrainSelfCar resp = new NGAckCampGrainSelfCar();
        CommonFunc.ReadMSGByStream<NGAckCampGrainSelfCar>(resp, data.buf);
        // The returned version is echoed in the next self-car request.
        m_sendReqCampGrainSelfCar_version = resp.version;
        m_campGrainInfo.robbedCount = resp.robbedCount;
        m_campGrainInfo.remainCount = resp.remainCount;

        if (resp.robEvents.Count > 0)
        {
            for (int i = 0; i < resp.robEvents.Count; i++)
            {
                NGTCampRobbedEvent robbedEvent = resp.robEvents[i];
                m_campRobbedEvents.Add(robbedEvent);
            }
        }
        SendNotification((ushort)NGSCmdID.NG_S_CAMP_GRAIN_SELF_CAR);
    }
    // 抢粮
    void handleAckCampGrainRob(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // The in-flight flag is cleared first, so both the error and success paths allow another
        // rob. A BUYTIMEISFULL error also raises NOTIFY_BUY_ROLE_LIST with body 4 before the
        // window closes.
        isInFightReq = false;
        if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
        {
            if (data.head.uMsgErrno == (uint)Errocode.BUYTIMEISFULL)
                SendNotification((ushort)UINotifcation.NOTIFY_BUY_ROLE_LIST, 4);
            Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME, false);
            return;
        }
        NGAckCampGrainRob resp = new NGAckCampGrainRob();
        CommonFunc.ReadMSGByStream<NGAckCampGrainRob>(resp, data.buf);

        m_campGrainRob = resp;
        SendNotification((ushort)NGSCmdID.NG_S_CAMP_GRAIN_ROB);
    }
    void handleAckCampActCampRank(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
        {
            return;
        }

        NGAckCampActCampRank ack = new NGAckCampActCampRank();
        CommonFunc.ReadMSGByStream<NGAckCampActCampRank>(ack, data.buf);
        // Replies for other activities are ignored and leave IsCampDataReached and the list
        // unchanged.
        if (ack.actId != c_grainActId)
        {
            return;
        }
        IsCampDataReached = true;
        // Camp rankings are replaced wholesale, so an empty reply leaves an empty list.
        m_campRankings.Clear();
        if (ack.ranks.Count > 0)
        {
            for (int index = 0; index < ack.ranks.Count; ++index)
            {
                m_campRankings.Add(ack.ranks[index]);
            }
        }
        SendNotification((int)NGSCmdID.NG_S_CAMP_ACTIVITY_CAMP_RANK);
    }
    void handleAckCampActRoleRank(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
        {
            return;
        }

        NGAckCampActRoleRank ack = new NGAckCampActRoleRank();
        CommonFunc.ReadMSGByStream<NGAckCampActRoleRank>(ack, data.buf);
        if (ack.actId != c_grainActId) return;
        IsPlayerDataReached = true;
        // Role rankings are replaced only when the version changed and the reply has entries. The
        // notification is still raised for every successful reply for this activity.
        if (m_sendReqCampActRoleRank_version != ack.version)
        {
            m_sendReqCampActRoleRank_version = ack.version;

            if (ack.ranks.Count > 0)
            {
                m_roleRankings.Clear();
                for (int index = 0; index < ack.ranks.Count; index++)
                {
                    m_roleRankings.Add(ack.ranks[index]);
                }
            }

        }
        SendNotification((int)NGSCmdID.NG_S_CAMP_ACTIVITY_ROLE_RANK);
    }
    #endregion
    // 发送请求粮草信息
    public static void SendReqCampGrainInfo()
    {
        // Looks up the registered instance and sends a grain info request; it does nothing if no
        // proxy is registered under NAME.
        CampGrainProxy pro = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (pro != null)
            pro.SendReqCampGrainInfo(0);
    }
    public static void SendReqCampGrainInfo1(uint version)
    {
        CampGrainProxy pro = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (pro != null)
            pro.SendReqCampGrainInfo(0, version);
    }
    /// <summary>
    /// Stores version in m_sendReqCampGrainInfo_version before sending, but the request itself
    /// still carries version 0 and refresh 1. The next grain info reply overwrites the stored
    /// version.
    /// </summary>
    public void SendReqCampGrainInfo(byte isReflesh, uint version)
    {
        if (isWaitMainDataReach == true)
        {
            return;
        }

        m_sendReqCampGrainInfo_version = version;
        isReflesh = 1;
        isWaitMainDataReach = true;
        NGReqCampGrainInfo msg = new NGReqCampGrainInfo();
        msg.version = 0;
        msg.refresh = isReflesh;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampGrainInfo>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_GRAIN_INFO, 4);
        msg = null;
        stream = null;
    }
    public void SendReqCampGrainInfo(byte isReflesh)
    {
        // Whatever isReflesh holds, the request carries refresh 1 and version 0. The call is
        // dropped while an earlier grain info request awaits its reply.
        if (isWaitMainDataReach == true)
        {
            return;
        }
        //版本号写死
        isReflesh = 1;
        isWaitMainDataReach = true;
        NGReqCampGrainInfo msg = new NGReqCampGrainInfo();
        msg.version = 0;
        msg.refresh = isReflesh;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampGrainInfo>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_GRAIN_INFO, 4);
        msg = null;
        stream = null;
    }
    // 通知服务端开始运镖
    public void SendReqCampGrainStart(ushort carId)
    {
        // The reply is handled by handleAckCampGrainStart, which stores the car id and re-requests
        // grain info.
        NGReqCampGrainStart msg = new NGReqCampGrainStart();
        msg.carId = carId;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampGrainStart>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_GRAIN_START, 4);
        msg = null;
        stream = null;
    }
    // 请求自己队列镖车信息
    public void SendReqCampGrainSelfCar()
    {
        NGReqCampGrainSelfCar msg = new NGReqCampGrainSelfCar();
        // Sends the version from the last self-car reply, which starts at 0 and returns to 0 after
        // Reset.
        msg.version = m_sendReqCampGrainSelfCar_version;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampGrainSelfCar>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_GRAIN_SELF_CAR, 4);
        stream = null;
        msg = null;
    }

    // 请求阵营排名
    public void SendReqCampActCampRank()
    {
        NGReqCampActCampRank msg = new NGReqCampActCampRank();
        msg.actId = 4;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampActCampRank>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_ACTIVITY_CAMP_RANK, 4);
        msg = null;
        stream = null;
    }
    // 请求个人排名
    public void SendReqCampActRoleRank()
    {
        NGReqCampActRoleRank msg = new NGReqCampActRoleRank();
        msg.actId = 4;
        // Sends the last role-rank version, so a reply with the same version keeps the cached
        // rankings.
        msg.version = m_sendReqCampActRoleRank_version;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampActRoleRank>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_ACTIVITY_ROLE_RANK, 4);
        msg = null;
        stream = null;
    }
    //抢夺粮草发送
    public void SendReqCampGrainRob(uint roleId, byte costType)
    {
        // Calls made while a rob is in flight are dropped silently, with no queueing.
        if (!isInFightReq)
        {
            isInFightReq = true;
            NGReqCampGrainRob msg = new NGReqCampGrainRob();
            msg.roleId = roleId;
            msg.costType = costType;
            MemoryStream stream = CommonFunc.GetMSGStream<NGReqCampGrainRob>(msg);
            Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_GRAIN_ROB, 4);
            msg = null;
            stream = null;
        }
    }
    /// <summary>
    /// Blocks a second buy request until RetrunAckBuyCampGrainRobCount runs, whether that reply
    /// succeeds or fails.
    /// </summary>
    private bool isInFightBuyReq = false;
    public void SendReqBuyCampGrainRobCount(uint count)
    {
        if (!isInFightBuyReq)
        {
            isInFightBuyReq = true;
            NGReqBuyCampGrainRobCount msg = new NGReqBuyCampGrainRobCount();
            msg.count = count;
            MemoryStream stream = CommonFunc.GetMSGStream<NGReqBuyCampGrainRobCount>(msg);
            Game.GetNetManager().SendProtocolToGS(stream, (ushort)NGSCmdID.NG_C_CAMP_BUY_GRAIN_COUNT, 4);
            msg = null;
            stream = null;
        }
    }
    void RetrunAckBuyCampGrainRobCount(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        isInFightBuyReq = false;
        if (data.head.uMsgErrno != (uint)Errocode.SUCCESS)
        {
            Debug.Log("error" + data.head.uMsgErrno);
            Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME, false);
            return;
        }
        NGAckBuyCampGrainRobCount resp = new NGAckBuyCampGrainRobCount();
        CommonFunc.ReadMSGByStream<NGAckBuyCampGrainRobCount>(resp, data.buf);
        // buycount is raised by one locally. The grain info request that follows overwrites it
        // with scounts when its reply arrives, unless that request is dropped because one is
        // already pending.
        PropCampGrainInfo.buycount++;

        SendReqCampGrainInfo(0);
        SendNotification((ushort)NGSCmdID.NG_S_CAMP_BUY_GRAIN_COUNT);
    }
    // 阵营任务势力排名请求
    public void SendReqCampActSelfRank()
    {
        // Delegates to CampProxy with activity id 4; nothing is sent if CampProxy is not
        // registered.
        CampProxy campProxy = Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
        if (campProxy != null)
        {
            campProxy.SendReqCampActSelfRank(4);
        }
    }
}
