/*
 * Keeps the client's copy of the player's resource mines and of the mine-raiding mode built on
 * them, and talks to the game server about them. Each Send/Req method serializes a request and
 * sends it, sometimes first saving the target id in a field. The matching reply handler parses the
 * reply, updates the dictionaries here and raises a notification so views can read them. Replies
 * reach HandleMSG in one of two ways: a fixed if-chain for five mine acknowledgements, or the
 * mHandlers table filled in the constructor. Some replies rely on state saved by their request
 * (saveid, mSendReqSpeedMinemid, SendReqGroundmid, battleMid), so a second request of the same
 * kind sent before the first reply overwrites it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using SanGuo.Protocol;
using SanGuo.DB;
using System;
using CALNEREN.Interfaces;

public class CampResProxy : NetProxy
{
    public static string NAME = "CampResProxy";

    /// <summary>
    /// 冷却剩余时间
    /// </summary>
    public ulong ReTime;
    /// <summary>
    /// 总冷却时间
    /// </summary>
    public ulong TotalTime;

    #region 冲塔活动X相关
    public const ushort c_resActId = 3; //   c_resActId = 3 冲塔活动X
    uint m_sendReqCampActRoleRank_version = 0;

    /// <summary>
    /// Clears the ranking lists, the role maps, campResDic and the version counter. The mine
    /// dictionaries (mMineInfoDic, mNewCampResDataDic and the opponent maps) keep their contents.
    /// </summary>
    public void Reset()
    {
        m_sendReqCampActRoleRank_version = 0;
        m_campRankings.Clear();
        m_roleRankings.Clear();
        m_campMineRolePairs.Clear();
        m_campResRoleInfos.Clear();
        campResDic.Clear();
    }

    public List<NGTCampMineZoneState> m_campStates;
    /// <summary>
    /// 区域状态
    /// </summary>
    public List<NGTCampMineZoneState> CampStates
    {
        get
        {
            return m_campStates;
        }
    }

    public bool IsCampDataReached = false;  // 阵营数据是否请求过服务器

    public bool IsPlayerDataReached = false; // 玩家数据是否请求过服务器

    List<NGCampScore> m_campRankings = new List<NGCampScore>();
    /// <summary>
    /// 阵营排行榜
    /// </summary>
    public List<NGCampScore> CampRankings
    {
        get
        {
            return m_campRankings;
        }
    }

    List<NGRoleScore> m_roleRankings = new List<NGRoleScore>();
    /// <summary>
    /// 玩家排行榜
    /// </summary>
    public List<NGRoleScore> RoleRankings
    {
        get
        {
            return m_roleRankings;
        }
    }

    NGAckCampMineJoin m_campMineJoin;
    /// <summary>
    /// 参与活动信息
    /// </summary>
    public NGAckCampMineJoin PropCampMineJoin { get { return m_campMineJoin; } }

    Dictionary<uint, NGTMineRolePair> m_campMineRolePairs = new Dictionary<uint, NGTMineRolePair>();
    /// <summary>
    /// 玩家信息map
    /// </summary>
    public Dictionary<uint, NGTMineRolePair> PropCampMineRolePairs { get { return m_campMineRolePairs; } }

    Dictionary<uint, NGTCampResRoleInfo> m_campResRoleInfos = new Dictionary<uint, NGTCampResRoleInfo>();
    /// <summary>
    /// 冲塔玩家信息
    /// </summary>
    public Dictionary<uint, NGTCampResRoleInfo> PropCampResRoleInfos { get { return m_campResRoleInfos; } }

    NGAckCampMineRob m_campMineRob;
    /// <summary>
    /// 占领矿山返回值
    /// </summary>
    public NGAckCampMineRob PropCampMineRob { get { return m_campMineRob; } }

    #endregion
    public Dictionary<uint, RoleShowInfo> campResDic = new Dictionary<uint, RoleShowInfo>();

    private bool isInFightReq;

    /// <summary>
    /// Starts with the five acknowledgements that HandleMSG dispatches through its if-chain.
    /// RegisterHandler appends one reply id per registered request, so the list that
    /// ListMSGInterests returns only grows.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>() {
        (int)NET_ID_DEFINE.ID.AckMineList, (int)NET_ID_DEFINE.ID.AckMineUnlock,
        (int)NET_ID_DEFINE.ID.AckMineHarvest, (int)NET_ID_DEFINE.ID.AckMineLevelUp,
        (int)NET_ID_DEFINE.ID.AckMineSpeedUp };

    /// <summary>
    /// RegisterHandler adds one to each id. The raw 50946 entry is therefore stored and listened
    /// for as 50947, and each NET_ID_DEFINE request id as that id plus one.
    /// </summary>
    public CampResProxy() : base(NAME)
    {
        #region 消息备忘录
        //消息备忘录
        this.RegisterHandler(50946, delegate(NetEventData ev) { HandleAckRolesFormInfo(ev); });
        #endregion
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqMineInfo, delegate (NetEventData ev) { RetrunAckMineInfo(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqUnlockMine, delegate (NetEventData ev) { RetrunAckUnlockMine(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqMineReward, delegate (NetEventData ev) { RetrunAckMineReward(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqChangeType, delegate (NetEventData ev) { RetrunAckChangeType(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqSpeedMine, delegate (NetEventData ev) { RetrunAckSpeedMine(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqMineDefRecord, delegate (NetEventData ev) { RetrunAckMineDefRecord(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqMatchMine, delegate (NetEventData ev) { RetrunAckMatchMine(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqBattleCampRes, delegate (NetEventData ev) { RetrunAckBattle(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqCommitCampRes, delegate (NetEventData ev) { RetrunAckCommit(ev); });
        this.RegisterHandler((int)NET_ID_DEFINE.ID.ReqGroundCampRes, delegate (NetEventData ev) { RetrunAckGround(ev); });
    }

    /// <summary>
    /// Maps a reply id to its handler. It is filled only by RegisterHandler and read by HandleMSG,
    /// and a second registration under the same reply id replaces the first.
    /// </summary>
    Dictionary<int, Action<NetEventData>> mHandlers = new Dictionary<int, Action<NetEventData>>();
    /// <summary>
    /// Routes the reply to request reqId, the id one above it, through HandleMSG to handler.
    /// </summary>
    void RegisterHandler(int reqId, Action<NetEventData> handler)
    {
        // The indexer assignment replaces a handler on a duplicate id, while the Add below would
        // list that id twice in the interest list.
        mHandlers[reqId + 1] = handler;
        mListMSGInitersts.Add(reqId + 1);
    }

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// The body is cast with as, so it is null if it is some other type. The fixed ids are checked
    /// first, then the id is looked up in mHandlers on its own; the two checks are not exclusive,
    /// so an id present in both runs both handlers. HandleAckRolesFormInfo, unlike the other
    /// handlers, does not check for null data.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckMineList)
        {
            AckMineList(data);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckMineUnlock)
        {
            AckMineUnlock(data);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckMineHarvest)
        {
            AckMineHarvest(data);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckMineLevelUp)
        {
            AckMineLevelUp(data);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckMineSpeedUp)
        {
            AckMineSpeedUp(data);
        }
        Action<NetEventData> handler;
        if (mHandlers.TryGetValue(notification.ID, out handler))
        {
            handler(data);
        }
    }

    /// <summary>
    /// Decides whether any mine has something to act on. It returns false below the level given by
    /// getMineBase(1).Value[0]. Otherwise it first completes every upgrade whose end time has
    /// passed, then returns true on the first mine that can be upgraded now or whose harvest is
    /// overdue. Calling it therefore changes mine levels as a side effect.
    /// </summary>
    public bool IsShowMine()
    {
        PlayerProxy playerPro = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerPro.playerBaseInfo.level >= SanGuo.DB.DBStore.instance.getMineBase(1).Value[0])
        {
            foreach (NewCampResData item in mNewCampResDataDic.Values)
            {
                if (CampResLvUpIngDic.ContainsKey(item.id))
                {
                    // CampResLvUpIngDic holds the same object as mNewCampResDataDic, so the level
                    // increment below is what the second loop and every other reader of
                    // mNewCampResDataDic see.
                    if (item.leveluptime <= (uint)Game.GetTimeManager().serverTimeLkTest)
                    {
                        CampResLvUpIngDic.Remove(item.id);
                        item.leve += 1;
                    }
                }
            }
            foreach (NewCampResData item in mNewCampResDataDic.Values)
            {
                // mp is the row for the current level and mpn the row for the next level. A null
                // mpn means there is no next-level row, so only the harvest check applies.
                MineProduction mp = SanGuo.DB.DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(item.id), (int)item.leve);
                MineProduction mpn = SanGuo.DB.DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(item.id), (int)item.leve + 1);
                if (mpn != null)
                {
                    // A mine counts as upgradable when no upgrade is running (leveluptime already
                    // past), the player meets mp.RequiredLv, and the player's silver covers the
                    // first cost entry. Example: leveluptime 0, player level 30 against RequiredLv
                    // 25, and silver 5000 against a cost of 3000 give true.
                    if (item.leveluptime < (uint)Game.GetTimeManager().serverTimeLkTest && playerPro.playerBaseInfo.level >= mp.RequiredLv && playerPro.playerBaseInfo.silver >= mp.UpgradeCost[0].count)
                    {
                        return true;
                    }
                }
                if (mp != null)
                {
                    // The harvest is overdue when the last harvest time plus the current level's
                    // MaxTime is before now; both sides are widened to long before comparing.
                    // Example: harvesttime 1000, MaxTime 3600 and now 5000 give 4600 < 5000, so
                    // true.
                    if ((long)item.harvesttime + mp.MaxTime < (long)(uint)Game.GetTimeManager().serverTimeLkTest)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }


    #region 消息备忘录
    //消息备忘录
    public void ReqMineList()
    {
        Debug.Log("矿山初始化");
        // Sends the mine list request with no body; the answer reaches AckMineList through the
        // HandleMSG if-chain.
        Game.GetNetManager().SendProtocolToGS(null, 50945, 4);
    }

    /// <summary>
    /// Merges the server list into mNewCampResDataDic without clearing it, so mines missing from
    /// the reply stay as they were. Each listed mine is dropped from CampResLvUpIngDic and put back
    /// only if its upgrade end time is still in the future, so that map holds only running
    /// upgrades.
    /// </summary>
    void AckMineList(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckMineList msg = new NGAckMineList();
            CommonFunc.ReadMSGByStream<NGAckMineList>(msg, data.buf);
            msg.list.ForEach(x =>
                {
                    if (CampResLvUpIngDic.ContainsKey(x.id))
                    {
                        CampResLvUpIngDic.Remove(x.id);
                    }
                    if (x.leveluptime > (uint)Game.GetTimeManager().serverTimeLkTest)
                    {
                        CampResLvUpIngDic[x.id] = x;
                    }
                    mNewCampResDataDic[x.id] = x;
                }

                );

            SendNotification((int)NET_ID_DEFINE.ID.AckMineList);
        }

    }

    //解锁矿山
    public void ReqMineUnlock(uint mineid)
    {
        NGReqMineUnlock msg = new NGReqMineUnlock();
        msg.mineid = mineid;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqMineUnlock>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, 50947, 4);

        msg = null;
        ms = null;
    }
    /// <summary>
    /// Builds a fresh level-1 record for the unlocked mine, with no speed-up, no running upgrade
    /// and the server's harvest time. It replaces any earlier record under that id.
    /// </summary>
    void AckMineUnlock(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckMineUnlock msg = new NGAckMineUnlock();
            CommonFunc.ReadMSGByStream<NGAckMineUnlock>(msg, data.buf);

            NewCampResData item = new NewCampResData();
            item.id = msg.mineid;
            item.leve = 1;
            item.speedtime = 0;
            item.harvesttime = msg.harvesttime;
            item.leveluptime = 0;
            mNewCampResDataDic[item.id] = item;
            SendNotification((int)NET_ID_DEFINE.ID.AckMineUnlock);
        }
    }

    /// <summary>
    /// Mine id of the last ReqMineHarvest. AckMineHarvest's error branch reads it because the error
    /// reply is not parsed.
    /// </summary>
    uint saveid = 0;

    /// <summary>
    /// Holds the last successful harvest reply for views to read after the AckMineHarvest
    /// notification.
    /// </summary>
    public NGAckMineHarvest NGAckMineHarvest;
    //获取资源
    public void ReqMineHarvest(uint mineid)
    {
        saveid = mineid;
        NGReqMineHarvest msg = new NGReqMineHarvest();
        msg.mineid = mineid;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqMineHarvest>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, 50949, 4);

        msg = null;
        ms = null;
    }
    void AckMineHarvest(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckMineHarvest msg = new NGAckMineHarvest();
                CommonFunc.ReadMSGByStream<NGAckMineHarvest>(msg, data.buf);
                NGAckMineHarvest = msg;

                // The mine must already be in mNewCampResDataDic, or the indexer throws
                // KeyNotFoundException.
                mNewCampResDataDic[msg.mineid].harvesttime = msg.harvesttime;
                SendNotification((int)NET_ID_DEFINE.ID.AckMineHarvest);

            }
            else
            {
                // On an error reply, logs now minus the last harvest time minus the level's
                // DropRatio for the mine named by saveid. This also needs that mine to be in the
                // dictionary.
                NewCampResData item = mNewCampResDataDic[saveid];

                MineProduction mp = SanGuo.DB.DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(item.id), (int)item.leve);
                Debug.Log("cd = " + ((uint)Game.GetTimeManager().serverTimeLkTest - item.harvesttime - mp.DropRatio) + "上次收取时间 = " + item.harvesttime + "CD = " + mp.DropRatio + "当前时间 = " + (uint)Game.GetTimeManager().serverTimeLkTest);
            }

        }
    }
    /// <summary>
    /// Maps a mine id to its type through the unlock table. An unknown id logs an error and falls
    /// back to type 1, so callers still get type-1 production rows.
    /// </summary>
    private int GetTypeByMineid(uint id)
    {
        if (DBStore.instance.MineUnlockDic().ContainsKey((int)id))
        {
            return DBStore.instance.MineUnlockDic()[(int)id].Type;
        }
        else
        {
            Debug.LogError("MineId Error id = " + id);
            return 1;
        }
    }

    //升级
    public void ReqMineLevelUp(uint mineid)
    {
        NGReqMineLevelUp msg = new NGReqMineLevelUp();
        msg.mineid = mineid;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqMineLevelUp>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, 50951, 4);

        msg = null;
        ms = null;
    }
    void AckMineLevelUp(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckMineLevelUp msg = new NGAckMineLevelUp();
            CommonFunc.ReadMSGByStream<NGAckMineLevelUp>(msg, data.buf);

            // Stores the server's end time first, then marks the mine as upgrading only if that
            // time is in the future. A past or zero end time leaves CampResLvUpIngDic unchanged,
            // so any existing entry stays until IsShowMine or AckMineList removes it.
            mNewCampResDataDic[msg.mineid].leveluptime = msg.endtime;

            if (msg.endtime > (uint)Game.GetTimeManager().serverTimeLkTest)
            {
                CampResLvUpIngDic[mNewCampResDataDic[msg.mineid].id] = mNewCampResDataDic[msg.mineid];
            }

            SendNotification((int)NET_ID_DEFINE.ID.AckMineLevelUp);
        }
    }
    //加速
    public void ReqMineSpeedUp(uint mineid, uint type)
    {
        NGReqMineSpeedUp msg = new NGReqMineSpeedUp();
        msg.mineid = mineid;
        msg.type = type;

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqMineSpeedUp>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, 50953, 4);

        msg = null;
        ms = null;
    }
    void AckMineSpeedUp(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckMineSpeedUp msg = new NGAckMineSpeedUp();
            CommonFunc.ReadMSGByStream<NGAckMineSpeedUp>(msg, data.buf);

            // Only speedtime changes; the level and harvest time keep their values.
            mNewCampResDataDic[msg.mineid].speedtime = msg.speedtime;

            SendNotification((int)NET_ID_DEFINE.ID.AckMineSpeedUp);
        }
    }

    /// <summary>
    /// Scans the production table and returns the first row for MineType at exactly the player's
    /// current level. It returns null when no row matches.
    /// </summary>
    public CampMineProduction GetMineProductionInfo(uint MineType = 1)
    {

        PlayerProxy playerPro = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerInfo = playerPro.playerBaseInfo;
        Dictionary<int, CampMineProduction> mDic = SanGuo.DB.DBStore.instance.CampMineProductionDic();
        foreach (CampMineProduction item in mDic.Values)
        {
            if (item.MineType == MineType && playerInfo.level == item.PlayerLevel)
            {
                return item;
            }
        }
        return null;
    }
    #endregion
    /// <summary>
    /// The player's mines keyed by id, filled by RetrunAckMineInfo and RetrunAckUnlockMine. The
    /// dictionary is never cleared here, so an entry stays until the same id replaces it.
    /// </summary>
    public Dictionary<uint, STMineDetail> mMineInfoDic = new Dictionary<uint, STMineDetail>();
    public int freeUpLvtimeNum;//矿工免费本周剩余次数
    public int mProtectionTime;//保护罩倒计时

    public List<AccGift> mMineRewardList;
    /// <summary>
    /// Shared by SendReqSpeedMine and SendReqMineReward, while RetrunAckSpeedMine reads it. A
    /// reward request sent before the speed reply arrives therefore changes which mine the speed-up
    /// is applied to.
    /// </summary>
    private uint mSendReqSpeedMinemid;
    private uint mSendReqSpeedMinetype;
    public List<STDefendRecordCampRes> mMineDefRecordList = new List<STDefendRecordCampRes>();

    /// <summary>
    /// 匹配对手矿山信息
    /// </summary>
    public GSTAckMatchMineCampRes mGSTAckMatchMineData;
    /// <summary>
    /// The opponent's mines from the last match reply. RetrunAckMatchMine rebuilds this map, and
    /// RemoveOtherCampResData removes the mine just attacked.
    /// </summary>
    public Dictionary<uint, STMineDetail> oMineInfoDic = new Dictionary<uint, STMineDetail>();
    public Dictionary<uint, TRobItemCount> oMineItemInfoDic = new Dictionary<uint, TRobItemCount>();

    public static uint mTestLessTime;//对方最晚资源矿出现时间

    /// <summary>
    /// 防守阵容返回信息
    /// </summary>
    public GSTAckGroundCampRes mGSTAckGround;
    private uint SendReqGroundmid;
    //对手阵容
    public Dictionary<uint, HeroShowInfo> GroundCampApponent = new Dictionary<uint, HeroShowInfo>();
    /// <summary>
    /// While false, the Send methods skip their debug logs; nothing in this class sets it to true.
    /// </summary>
    private bool logbol = false;

    #region 我的矿山获取数据
    public void SendReqMineInfo()
    {
        if (logbol)
        {
            Debug.Log("请求玩家矿山信息");
        }
        Game.GetNetManager().SendProtocolToGS(null, 55809, 4);
    }

    /// <summary>
    /// Upserts each listed mine by id without clearing the map. It also stores the free speed-up
    /// count and the protection time read from the same reply.
    /// </summary>
    void RetrunAckMineInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {

                GSTAckMineInfo msg = new GSTAckMineInfo();
                CommonFunc.ReadMSGByStream<GSTAckMineInfo>(msg, data.buf);
                msg.mines.ForEach(x =>
                    {
                        mMineInfoDic[x.id] = x;
                    }
                    );
                freeUpLvtimeNum = (int)msg.freeUpLvtime;
                mProtectionTime = (int)msg.be_rob_time;
                Debug.Log("矿山列表数" + msg.mines.Count);
                SendNotification((int)NET_ID_DEFINE.ID.AckMineInfo);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region 解锁矿山
    public void SendReqUnlockMine(uint mid, uint type)
    {
        if (logbol)
        {
            Debug.Log("发送解锁某个矿山,矿山id = " + mid + "解锁类型 = " + type);
        }
        GSTReqUnlockMine req = new GSTReqUnlockMine();
        req.mid = mid;
        req.type = type;
        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqUnlockMine>(req);
        Game.GetNetManager().SendProtocolToGS(ms, 55811, 4);
        req = null;
        ms = null;
    }
    void RetrunAckUnlockMine(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckUnlockMine msg = new GSTAckUnlockMine();
                CommonFunc.ReadMSGByStream<GSTAckUnlockMine>(msg, data.buf);

                mMineInfoDic[msg.detail.id] = msg.detail;
                // Sets last_reward_time to the current server time as the client sees it, so the
                // reward timer for a new mine starts when this reply is handled.
                mMineInfoDic[msg.detail.id].last_reward_time = (uint)Game.GetTimeManager().serverTimeLkTest;

                SendNotification((int)NET_ID_DEFINE.ID.AckUnlockMine);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region 获取矿山奖励
    /// <summary>
    /// Saves the mine id and stamps last_reward_time with the current server time before sending,
    /// so views see the collection at once. The reply then overwrites that stamp with the server's
    /// values.
    /// </summary>
    public void SendReqMineReward(uint mid)
    {
        mSendReqSpeedMinemid = mid;
        if (logbol)
        {
            Debug.Log("发送获取矿山奖励,矿山id = " + mid);
        }
        GSTReqMineReward req = new GSTReqMineReward();
        req.mid = mid;
        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqMineReward>(req);
        if (mMineInfoDic.ContainsKey(mid))
        {
            mMineInfoDic[mid].last_reward_time = (uint)Game.GetTimeManager().serverTimeLkTest;
        }
        Game.GetNetManager().SendProtocolToGS(ms, 55813, 4);
        req = null;
        ms = null;
    }

    void RetrunAckMineReward(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckMineReward msg = new GSTAckMineReward();
                CommonFunc.ReadMSGByStream<GSTAckMineReward>(msg, data.buf);

                mMineRewardList = msg.Rewards;
                SendNotification((int)NET_ID_DEFINE.ID.AckMineReward);

                if (mMineInfoDic.ContainsKey(msg.mid))
                {
                    mMineInfoDic[msg.mid].last_item_time = msg.last_item_time;
                    mMineInfoDic[msg.mid].last_reward_time = msg.last_reward_time;
                }
            }
            else
            {
                // Requests the full mine info again so the early last_reward_time stamp from
                // SendReqMineReward is replaced by server data.
                SendReqMineInfo();
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region 改变产出类型
    public void SendReqChangeType(uint mid, uint type)
    {
        if (logbol)
        {
            Debug.Log("发送改变矿山产出类型,矿山id = " + mid + "产出类型 = " + type);
        }
        GSTReqChangeType req = new GSTReqChangeType();
        req.mid = mid;
        req.type = type;

        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqChangeType>(req);
        Game.GetNetManager().SendProtocolToGS(ms, 55815, 4);
        req = null;
        ms = null;
    }

    void RetrunAckChangeType(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckChangeType msg = new GSTAckChangeType();
                CommonFunc.ReadMSGByStream<GSTAckChangeType>(msg, data.buf);

                // An unknown mine id only logs a warning; the notification is still sent.
                if (mMineInfoDic.ContainsKey(msg.mid))
                {
                    mMineInfoDic[msg.mid].type = msg.type;
                }
                else
                {
                    Debug.LogWarning("没有该矿山Id！" + msg.mid);
                }
                SendNotification((int)NET_ID_DEFINE.ID.AckChangeType);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region 加速矿山产出
    public void SendReqSpeedMine(uint mid, uint type)
    {
        mSendReqSpeedMinemid = mid;
        mSendReqSpeedMinetype = type;
        if (logbol)
        {
            Debug.Log("发送加速矿山产出,矿山id = " + mid + "产出类型 = " + type);
        }
        GSTReqSpeedMine req = new GSTReqSpeedMine();
        req.mid = mid;
        req.id = type;
        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqSpeedMine>(req);
        Game.GetNetManager().SendProtocolToGS(ms, 55817, 4);

        req = null;
        ms = null;
    }
    /// <summary>
    /// Takes the mine and speed type from the fields SendReqSpeedMine saved, not from the reply.
    /// </summary>
    void RetrunAckSpeedMine(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckSpeedMine msg = new GSTAckSpeedMine();
                CommonFunc.ReadMSGByStream<GSTAckSpeedMine>(msg, data.buf);
                if (mMineInfoDic.ContainsKey(mSendReqSpeedMinemid))
                {
                    // A speed-up that is unset or already expired restarts from now, while a
                    // running one is extended. Example: with now 1000, a speed_end_time of 0 gives
                    // 1000 + LastTime 3600 = 4600, but a speed_end_time of 2000 gives 5600.
                    if (mMineInfoDic[mSendReqSpeedMinemid].speed_end_time == 0 || (uint)Game.GetTimeManager().serverTimeLkTest > mMineInfoDic[mSendReqSpeedMinemid].speed_end_time)
                    { mMineInfoDic[mSendReqSpeedMinemid].speed_end_time = (uint)Game.GetTimeManager().serverTimeLkTest; }
                    // LastTime comes from CampMineUpgradeDic keyed by the speed type; a type
                    // missing from that table throws KeyNotFoundException.
                    mMineInfoDic[mSendReqSpeedMinemid].speed_end_time += (uint)(DBStore.instance.CampMineUpgradeDic()[(int)mSendReqSpeedMinetype].LastTime);
                    // A zero last_item_time is set to the current server time.
                    if (mMineInfoDic[mSendReqSpeedMinemid].last_item_time == 0)
                    {
                        mMineInfoDic[mSendReqSpeedMinemid].last_item_time = (uint)Game.GetTimeManager().serverTimeLkTest;
                    }
                }

                // Type 1 uses up one free speed-up. The check is >= 0, so a count of 0 becomes -1.
                if (freeUpLvtimeNum >= 0 && mSendReqSpeedMinetype == 1)
                {
                    freeUpLvtimeNum--;
                }

                SendNotification((int)NET_ID_DEFINE.ID.AckSpeedMine);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region 查看矿战记录
    public void SendReqMineDefRecord()
    {
        Game.GetNetManager().SendProtocolToGS(null, 55819, 4);

    }

    void RetrunAckMineDefRecord(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckMineDefRecordCampRes msg = new GSTAckMineDefRecordCampRes();
                CommonFunc.ReadMSGByStream<GSTAckMineDefRecordCampRes>(msg, data.buf);
                // Replaces the list with the reply's records and sorts them newest first through
                // CompareList.
                mMineDefRecordList = msg.records;
                mMineDefRecordList.Sort(CompareList);
                SendNotification((int)NET_ID_DEFINE.ID.AckMineDefRecord);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// The parameters are named in reverse, so the second argument's recordtime is compared with
    /// the first's and List.Sort orders by descending time. Example: times 100 and 300 sort as 300,
    /// 100.
    /// </summary>
    int CompareList(STDefendRecordCampRes b, STDefendRecordCampRes a)
    {
        return a.recordtime.CompareTo(b.recordtime);
    }
    #endregion

    #region  匹配对手
    public void SendReqMatchMine(uint Roleid, uint nid = 0)
    {
        if (logbol)
        {
            Debug.Log("发送匹配玩家,玩家id = " + Roleid);
        }
        GSTReqMatchMineCampRes req = new GSTReqMatchMineCampRes();
        req.Roleid = Roleid;
        req.nid = nid;
        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqMatchMineCampRes>(req);
        Game.GetNetManager().SendProtocolToGS(ms, 55821, 4);

        req = null;
        ms = null;
    }
    void RetrunAckMatchMine(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckMatchMineCampRes msg = new GSTAckMatchMineCampRes();
                CommonFunc.ReadMSGByStream<GSTAckMatchMineCampRes>(msg, data.buf);

                // Keeps the whole reply, including the lessnum that RemoveSelfResFuNum lowers.
                // Both opponent maps are then rebuilt from scratch, so nothing from an earlier
                // match remains.
                mGSTAckMatchMineData = msg;
                // The field is static, so every instance shares it; it records, in server time,
                // when this match reply was handled.
                mTestLessTime = (uint)Game.GetTimeManager().serverTimeLkTest;
                oMineInfoDic.Clear();
                msg.mines.ForEach(x =>
                {
                    oMineInfoDic[x.id] = x;
                }
                    );
                oMineItemInfoDic.Clear();
                msg.robcount.ForEach(x =>
                {
                    oMineItemInfoDic[x.id] = x;
                }
                    );

                SendNotification((int)NET_ID_DEFINE.ID.AckMatchMine);
            }
            else
            {
                // A failed match raises notification 2097171 instead of AckMatchMine.
                this.SendNotification(2097171);
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region  挑战矿山
    public uint battleMid;
    /// <summary>
    /// Saves the mine id in battleMid for RemoveOtherCampResData and copies each hero id into the
    /// request; heros must not be null.
    /// </summary>
    public void SendReqBattle(uint mid, List<ulong> heros)
    {
        battleMid = mid;
        if (logbol)
        {
            Debug.Log("发送开始战斗");
        }
        GSTReqBattleCampRes req = new GSTReqBattleCampRes();
        req.mid = mid;
        for (int i = 0; i < heros.Count; i++)
        {
            req.heros.Add(heros[i]);
        }

        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqBattleCampRes>(req);
        Game.GetNetManager().SendProtocolToGS(ms, 55823, 4);

        req = null;
        ms = null;
    }
    void RetrunAckBattle(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckBattleCampRes msg = new GSTAckBattleCampRes();
                CommonFunc.ReadMSGByStream<GSTAckBattleCampRes>(msg, data.buf);
                // Stores the battle data in the static CampProxy.rep; this class keeps no copy of
                // it.
                CampProxy.rep = msg.battle;
                SendNotification((int)NET_ID_DEFINE.ID.AckBattleCampRes);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region  提交战报
    /// <summary>
    /// Sends the battle buffer for mine mid. buffLen is a ushort, so it equals battle.Length only
    /// for buffers up to 65535 bytes, and a null battle throws.
    /// </summary>
    public void SendReqCommit(uint mid, byte[] battle)
    {
        if (logbol)
        {
            Debug.Log("提交战报");
        }
        GSTReqCommitCampRes req = new GSTReqCommitCampRes();
        req.mid = mid;
        req.buffLen = (ushort)battle.Length;
        req.buff = battle;
        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqCommitCampRes>(req);
        Game.GetNetManager().SendProtocolToGS(ms, 55825, 4);
        req = null;
        ms = null;
    }
    void RetrunAckCommit(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // Only the notification carries the outcome onward; nothing parsed here is stored.
                GSTAckCommitCampRes msg = new GSTAckCommitCampRes();
                CommonFunc.ReadMSGByStream<GSTAckCommitCampRes>(msg, data.buf);


                SendNotification((int)NET_ID_DEFINE.ID.AckCommitCampRes);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region  获取防御信息
    /// <summary>
    /// Saves the mine id so RetrunAckGround can choose formation request code 21, 22 or 23 for mine
    /// 1, 2 or 3.
    /// </summary>
    public void SendReqGround(uint mid)
    {
        SendReqGroundmid = mid;
        if (logbol)
        {
            Debug.Log("发送防守阵容,矿山id = " + mid);
        }
        GSTReqGroundCampRes req = new GSTReqGroundCampRes();
        req.mid = mid;
        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqGroundCampRes>(req);
        Game.GetNetManager().SendProtocolToGS(ms, 55827, 4);
        req = null;
        ms = null;
    }
    /// <summary>
    /// Stores the reply and adds every local hero that is missing from selfheros (matching
    /// unHeroTid against Uid) and whose getHeroAttr is not null. It then asks for the opponent's
    /// formation under session 55828. AckGroundCampRes is not sent here but by
    /// HandleAckRolesFormInfo when the formation arrives; for a mine id other than 1 to 3 no
    /// request goes out, so that notification never follows.
    /// </summary>
    void RetrunAckGround(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckGroundCampRes msg = new GSTAckGroundCampRes();
                CommonFunc.ReadMSGByStream<GSTAckGroundCampRes>(msg, data.buf);
                mGSTAckGround = msg;

                HeroProxy pro = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                List<RecruitHero> list = new List<RecruitHero>(pro.HeroDataDic.Values);
                for (int i = 0; i < list.Count; i++)
                {
                    bool ishave = false;
                    for (int j = 0; j < mGSTAckGround.selfheros.Count; j++)
                    {
                        if (mGSTAckGround.selfheros[j].unHeroTid == list[i].Uid)
                        {
                            ishave = true;
                        }
                    }
                    if (!ishave)
                    {
                        if (pro.getHeroAttr(list[i].Uid) != null)
                        {
                            mGSTAckGround.selfheros.Add(pro.getHeroAttr(list[i].Uid));
                        }
                    }
                }

                List<uint> id = new List<uint>();
                id.Add(mGSTAckGround.unUserID);
                if (SendReqGroundmid == 1)
                    ArenaProxy.SendRolesFormInfo(id, 55828, 21);
                else if (SendReqGroundmid == 2)
                    ArenaProxy.SendRolesFormInfo(id, 55828, 22);
                else if (SendReqGroundmid == 3)
                    ArenaProxy.SendRolesFormInfo(id, 55828, 23);


            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// Mine records keyed by id, filled by AckMineList and AckMineUnlock. CampResLvUpIngDic holds
    /// the records whose upgrade is still running, as the same objects taken from AckMineList or
    /// AckMineLevelUp, so a change made through one map shows in the other.
    /// </summary>
    public Dictionary<uint, NewCampResData> mNewCampResDataDic = new Dictionary<uint, NewCampResData>();
    public Dictionary<uint, NewCampResData> CampResLvUpIngDic = new Dictionary<uint, NewCampResData>();
    /// <summary>
    /// Handles the formation reply registered under 50947 and acts only on session 55828, the one
    /// RetrunAckGround uses. A hero without a fashion id gets its tid, and each hero is stored in
    /// GroundCampApponent by tid. The map is not cleared first, so heroes from an earlier opponent
    /// remain unless a new hero has the same tid.
    /// </summary>
    void HandleAckRolesFormInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckRolesFormInfo msg = new NGAckRolesFormInfo();
            CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(msg, data.buf);
            if (msg.sessionId == 55828)
            {
                if (msg.roles.Count > 0)
                {
                    for (int i = 0; i < msg.roles.Count; i++)
                    {
                        for (int j = 0; j < msg.roles[i].heros.Count; j++)
                        {
                            if (msg.roles[i].heros[j].dwFashionId == 0)
                            {
                                msg.roles[i].heros[j].dwFashionId = msg.roles[i].heros[j].tid;
                            }
                            GroundCampApponent[msg.roles[i].heros[j].tid] = msg.roles[i].heros[j];
                        }
                    }
                }
                SendNotification((int)NET_ID_DEFINE.ID.AckGroundCampRes);
            }
        }
    }
    #endregion

    /// <summary>
    /// Removes the mine saved by SendReqBattle from the opponent map, or logs a warning if it is
    /// not there.
    /// </summary>
    public void RemoveOtherCampResData()
    {
        if (oMineInfoDic.ContainsKey(battleMid))
        {
            oMineInfoDic.Remove(battleMid);
        }
        else
        {
            Debug.LogWarning("对手不存在此矿山，id = " + battleMid);
        }
    }

    /// <summary>
    /// Lowers the match reply's lessnum by one without going below zero. It needs a match reply
    /// first, because mGSTAckMatchMineData stays null until RetrunAckMatchMine sets it.
    /// </summary>
    public void RemoveSelfResFuNum()
    {
        if (mGSTAckMatchMineData.lessnum>0)
        {
            mGSTAckMatchMineData.lessnum--;
        }
    }
}
