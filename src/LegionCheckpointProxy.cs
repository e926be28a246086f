/*
 * Client-side network proxy for a guild dungeon: its spots and star ratings, boss fights, damage
 * ranking and battle log, plus a roulette reward feature and a returning-player gift event. Each
 * Send method fills a protocol message, serializes it with CommonFunc.GetMSGStream (or sends no
 * body) and sends it to the gate. Replies enter through HandleMSG, which routes each command ID to
 * a Retrun handler. The handler parses data.buf into a message object, caches the result in a
 * field, and usually re-broadcasts the same command ID through SendNotification so listeners can
 * read those fields. State is shared across calls: itemCoinCollect is set when a request is sent
 * and used when its reply arrives, and the damage ranking is built in two request/reply rounds.
 */
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 军团副本数据处理
/// </summary>
public class LegionCheckpointProxy : NetProxy
{
    /// <summary>
    /// Passed to the base constructor. Other proxies in this code are fetched from
    /// Facade.RetrieveProxy by their NAME, so this string is the key for this proxy.
    /// </summary>
    public static string NAME = "LegionCheckpointProxy";

    /// <summary>
    /// Command IDs returned by ListMSGInterests. HandleMSG's switch has a case for exactly these
    /// twenty IDs, so adding a new reply means adding its ID here and a case there.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>();

    public LegionCheckpointProxy() : base(NAME)
    {
        // The list is filled once in the constructor and never changed afterwards, so
        // ListMSGInterests always returns the same twenty IDs.
        mListMSGInitersts.AddRange(new int[] { (int)GAME_CMD.QUERY_GUILD_PVEBOSS_BASE_INFO_ACK, (int)GAME_CMD.REQ_OPEN_PVEBOSS_ACK,
            (int)GAME_CMD.ACK_SAVE_SPOT_STARS_ACK, (int)GAME_CMD.ACK_FIGTH_SPOT_LOG_ACK, (int)GAME_CMD.ACK_DAMANGE_RANK_ACK,
            (int)GAME_CMD.ACK_GET_COMM_SPOT_BATTLE_GROUP_DATA, (int)GAME_CMD.ACK_COMMIT_COMM_SPOT_BATTLE_REPORT,
            (int)GAME_CMD.ACK_FIGHT_PVEBOSS_GROUND_ACK, (int)GAME_CMD.ACK_FIGHT_PVEBOSS_COMMIT_ACK, (int)GAME_CMD.GST_GET_ROULETTE_BASEINFO_ACK,
            (int)GAME_CMD.GST_ACK_ROULETTE_LOG_ACK, (int)GAME_CMD.GST_ACK_ROULETTE_ACK, (int)GAME_CMD.GST_NTY_ROULETTE_PRIZEPOOL_NTF,
            (int)GAME_CMD.ACK_ROLE_FORMS_INFO_ACK, (int)GAME_CMD.ACK_RESET_PVEBOSS_ACK, (int)GAME_CMD.NTY_LEAGUE_LEADER_RESET_PVEBOSS_NTF,
            (int)GAME_CMD.NTY_LEAGUE_LEADER_OPEN_PVEBOSS_NTF, (int)GAME_CMD.REQ_FIGHT_BOSS_ACK, (int)GAME_CMD.ACK_GET_BACK_GIFT_INFO_ACK,
            (int)GAME_CMD.ACK_OP_BACK_ALL_ACK });
    }

    /// <summary>
    /// 是否推送军团提示
    /// </summary>
    public static bool mShowGangSignRedDot = false;

    /// <summary>
    /// 是否获取数据
    /// </summary>
    public bool isRecvData = false;
    /// <summary>
    /// 军团副本选择的城池
    /// </summary>
    public uint mNowChooseCity = 0;

    public int NowChooseType=0;
    public int NowChoosId = 0;

    /// <summary>
    /// Returns the live list rather than a copy, so a caller that modifies it changes this proxy's
    /// subscriptions too.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// 处理协议消息的方法
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleMSG(INotification notification)
    {
        // The `as` cast gives null when the body is not a NetEventData, so every branch below
        // checks data for null before reading head or buf.
        NetEventData data = notification.Body as NetEventData;


        switch (notification.ID)
        {
            case (int)GAME_CMD.QUERY_GUILD_PVEBOSS_BASE_INFO_ACK:
                RetrunAckPvebossBaseInfo(data);
                break;
            case (int)GAME_CMD.REQ_OPEN_PVEBOSS_ACK:
                RetrunAckOpenPveboss(data);
                break;
            case (int)GAME_CMD.ACK_SAVE_SPOT_STARS_ACK:
                RetrunAckSaveSpotStars(data);
                break;
            case (int)GAME_CMD.ACK_FIGTH_SPOT_LOG_ACK:
                RetrunAckFigthSpotLog(data);
                break;
            case (int)GAME_CMD.ACK_DAMANGE_RANK_ACK:
                RetrunAckDamangeRank(data);
                break;
            case (int)GAME_CMD.ACK_GET_COMM_SPOT_BATTLE_GROUP_DATA:
                // Both branches forward the raw NetEventData under the same ID, so listeners read
                // the error code from data.head themselves. Only the success path also records 0
                // into the static fightErrorCode.
                if (data != null)
                {
                    if (data.head.uMsgErrno == 0)
                    {
                        fightErrorCode = data.head.uMsgErrno;
                        this.SendNotification((int)GAME_CMD.ACK_GET_COMM_SPOT_BATTLE_GROUP_DATA, data);
                    }
                    else
                    {
                        this.SendNotification((int)GAME_CMD.ACK_GET_COMM_SPOT_BATTLE_GROUP_DATA, data);
                    }
                }
                break;
            case (int)GAME_CMD.ACK_COMMIT_COMM_SPOT_BATTLE_REPORT:
                RetrunAckCommitCommPveBattle(data);
                break;
            case (int)GAME_CMD.ACK_FIGHT_PVEBOSS_GROUND_ACK:
                // Forwarded only when the error number is 0, and the raw data goes with it. A
                // failed reply produces no notification at all.
                if (data != null)
                {
                    if (data.head.uMsgErrno == 0) this.SendNotification((int)GAME_CMD.ACK_FIGHT_PVEBOSS_GROUND_ACK, data);
                }
                break;
            case (int)GAME_CMD.ACK_FIGHT_PVEBOSS_COMMIT_ACK:
                RetrunAckFightPvebossBattleCommit(data);
                break;
            case (int)GAME_CMD.GST_GET_ROULETTE_BASEINFO_ACK:
                RetrunAckRouletteBaseInfo(data);
                break;
            case (int)GAME_CMD.GST_ACK_ROULETTE_LOG_ACK:
                RetrunAckRouletteLog(data);
                break;
            case (int)GAME_CMD.GST_ACK_ROULETTE_ACK:
                RetrunAckRoulette(data);
                break;
            case (int)GAME_CMD.GST_NTY_ROULETTE_PRIZEPOOL_NTF:
                RefreshRouletteAwardPond(data);
                break;
            case (int)GAME_CMD.ACK_ROLE_FORMS_INFO_ACK:
                RetrunAckDamangeRankDetail(data);
                break;
            case (int)GAME_CMD.ACK_RESET_PVEBOSS_ACK:
                RetrunAckResetLPVEBoss(data);
                break;
            case (int)GAME_CMD.NTY_LEAGUE_LEADER_RESET_PVEBOSS_NTF:
                RetrunNtyLeagueLeaderResetPVEBOSS(data);
                break;
            case (int)GAME_CMD.NTY_LEAGUE_LEADER_OPEN_PVEBOSS_NTF:
                RetrunNtyLeagueLeaderOpenPVEBOSS(data);
                break;
            case (int)GAME_CMD.REQ_FIGHT_BOSS_ACK:
                // The error number is stored in fightErrorCode before forwarding, so listeners can
                // read either the static field or data.head.
                if (data != null)
                {
                    fightErrorCode = data.head.uMsgErrno;
                    RetrunAckFightBoss(data);
                }
                break;
            case (int)GAME_CMD.ACK_GET_BACK_GIFT_INFO_ACK:
                RetrunAckBackGift(data);
                break;
            case (int)GAME_CMD.ACK_OP_BACK_ALL_ACK:
                RetrunAckOPBackAll(data);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 军团副本基础数据信息 
    /// </summary>
    private NGAckPvebossBaseInfo mNGAckPvebossBaseInfo;

    /// <summary>
    /// Null until the first successful base-info reply. Each later successful reply replaces it.
    /// </summary>
    public NGAckPvebossBaseInfo GetNGAckPvebossBaseInfo()
    {
        return this.mNGAckPvebossBaseInfo;
    }

    /// <summary>
    /// Spot list for the current difficulty, built by RetrunAckPvebossBaseInfo. It is cleared and
    /// refilled on every successful base-info reply, so callers holding this reference see the new
    /// contents.
    /// </summary>
    private List<TPVEBossSpot> mTPVEBossSpotList = new List<TPVEBossSpot>();
    public List<TPVEBossSpot> GetTPVEBossSpotList()
    {
        return this.mTPVEBossSpotList;
    }

    public bool IsShowBossType = false;

    #region 军团战，军团副本显示红点和闪动
    private bool checkPrompt = false;
    /// <summary>
    /// 军团战，军团副本显示红点和闪动
    /// </summary>
    public bool LegionCheckPrompt
    {
        get { return this.checkPrompt; }
        set { this.checkPrompt = value; }
    }

    /// <summary>
    /// Recomputes the red-dot flag from the cached base info and stores it in checkPrompt as well
    /// as returning it. It returns false when no base info has arrived, when the player's level is
    /// below the configured threshold, or when pvebosslv is 0. Otherwise it returns true if pass
    /// attempts remain, or if a live boss (nonzero id, hp above 0) has challenge attempts left.
    /// </summary>
    public bool JudgeLegionCheckPrompt()
    {
        if (mNGAckPvebossBaseInfo != null)
        {
            PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
            // The KICK_CD_TIME guild-config value is parsed as an int and used as a minimum player
            // level. For example, a value of 30 with a level-25 player returns false before any
            // dungeon data is checked. A config value that is not numeric makes int.Parse throw.
            if (int.Parse(DBStore.instance.getGuildBase((int)LeagueGlobaConfigID.KICK_CD_TIME).Value) > playerProxy.playerBaseInfo.level)
            {
                return checkPrompt = false;
            }

            // Remaining pass attempts are TASK_PASSCOUNT minus savecount. For example, a
            // configured 3 with savecount 1 leaves 2, which is above 0, so the result is true.
            // With 3 and 3, control falls through to the boss check, which uses TASK_BOSSCOUNT
            // minus bosscount in the same way.
            if (mNGAckPvebossBaseInfo.pvebosslv > 0)
            {
                //若是拥有通关次数，则为true
                if (int.Parse(DBStore.instance.getGuildBase((int)LeagueGlobaConfigID.TASK_PASSCOUNT).Value) - GetNGAckPvebossBaseInfo().savecount
                    > 0)
                {
                    return checkPrompt = true;
                }
                //若是拥有挑战Boss的机会，则为true
                else if (mNGAckPvebossBaseInfo.bossid != 0
                    && mNGAckPvebossBaseInfo.bosshp > 0
                    && int.Parse(DBStore.instance.GuildBaseDic()[(int)LeagueGlobaConfigID.TASK_BOSSCOUNT].Value) - mNGAckPvebossBaseInfo.bosscount
                    > 0)
                {
                    return checkPrompt = true;
                }
            }
        }

        // Reached when base info is missing, pvebosslv is 0, or neither attempt count is positive.
        // checkPrompt is reset so a stale true does not linger.
        return checkPrompt = false;
    }
    #endregion


    /// <summary>
    /// 请求军团副本基础信息
    /// </summary>
    public void SendReqPvebossBaseInfo()
    {
        // The base-info query carries no body. Its reply is handled by RetrunAckPvebossBaseInfo.
        Game.GetNetManager().SendProtocolToGS(
            null,
            (int)GAME_CMD.QUERY_GUILD_PVEBOSS_BASE_INFO,
            (int)NCmdType.NCMD_GATE);
    }

    /// <summary>
    /// 处理军团副本基础数据数据
    /// </summary>
    private void RetrunAckPvebossBaseInfo(NetEventData data)
    {
        // On success, caches the reply and rebuilds mTPVEBossSpotList from the local GuildDungeon
        // config for the reported difficulty. On a server error, it closes the dungeon window,
        // clears the prompt and asks GuildProxy to refresh its prompt. On null data, it only
        // closes the window.
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckPvebossBaseInfo msg = new NGAckPvebossBaseInfo();
                CommonFunc.ReadMSGByStream<NGAckPvebossBaseInfo>(msg, data.buf);
                this.mNGAckPvebossBaseInfo = msg;

                // Cleared before the config lookup, so an unknown difficulty leaves the list empty
                // rather than holding the previous level's spots.
                mTPVEBossSpotList.Clear();
                // The config spot list defines which spots exist and in what order. Each spot
                // starts at 0 stars.
                if (DBStore.instance.GuildDungeonDic().ContainsKey((int)(mNGAckPvebossBaseInfo.pvebosslv)))
                {
                    List<int> spotList = DBStore.instance.GuildDungeonDic()[(int)(mNGAckPvebossBaseInfo.pvebosslv)].Spot;
                    for (int i = 0; i < spotList.Count; ++i)
                    {
                        TPVEBossSpot pvebossspot = new TPVEBossSpot();
                        pvebossspot.spotid = (uint)spotList[i];
                        pvebossspot.stars = 0;
                        mTPVEBossSpotList.Add(pvebossspot);
                    }

                    // Server stars are copied onto config spots with a matching spotid. A spot the
                    // server reports but the config lacks is dropped, and a config spot the server
                    // omits keeps 0 stars. For example, config spots [101, 102] with server [{102,
                    // 3}] give [{101, 0}, {102, 3}].
                    for (int i = 0; i < mNGAckPvebossBaseInfo.SpotList.Count; ++i)
                    {
                        for (int j = 0; j < mTPVEBossSpotList.Count; ++j)
                        {
                            if (mNGAckPvebossBaseInfo.SpotList[i].spotid == mTPVEBossSpotList[j].spotid)
                            {
                                mTPVEBossSpotList[j].stars = mNGAckPvebossBaseInfo.SpotList[i].stars;
                            }
                        }
                    }

                    // The prompt is recomputed only when the difficulty is found in config. When
                    // the difficulty is unknown, checkPrompt keeps its earlier value.
                    JudgeLegionCheckPrompt();
                }
                else
                {
                    Debug.LogWarning("军团副本难度等级异常：" + mNGAckPvebossBaseInfo.pvebosslv);
                }
           
                // Sent with no body, even when the difficulty was not found in config. Listeners
                // read GetNGAckPvebossBaseInfo and GetTPVEBossSpotList instead.
                this.SendNotification((int)GAME_CMD.QUERY_GUILD_PVEBOSS_BASE_INFO_ACK);
            }
            else
            {
                // A failed query closes PlayerLegionCheckpointWnd. The following lines then clear
                // the red dot and let GuildProxy redraw its own prompt from the new flag.
                Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME, false);

                LegionCheckPrompt = false;

                GuildProxy guildProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
                guildProxy.ShowGuildPrompt();
            }
        }
        else
        {
            // A null reply only closes the window and leaves the prompt flags untouched.
            Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME, false);
        }

    }

    /// <summary>
    /// 请求开启军团副本 
    /// </summary>
    public void SendReqOpenPveboss(uint pvebosslv)
    {
        // This is the pattern shared by the send methods: fill the request object, serialize it to
        // a MemoryStream, and send it to the gate with the request command ID. Nulling the locals
        // afterwards does not affect the stream already handed to SendProtocolToGS.
        NGReqOpenPveboss buf = new NGReqOpenPveboss();
        buf.pvebosslv = pvebosslv;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqOpenPveboss>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_OPEN_PVEBOSS,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }
    /// <summary>
    /// 处理打开副本章回数据
    /// </summary>
    private void RetrunAckOpenPveboss(NetEventData data)
    {
        // Only a successful reply is broadcast, with no body. A failed open produces no
        // notification.
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                this.SendNotification((int)GAME_CMD.REQ_OPEN_PVEBOSS_ACK);

            }
        }
    }

    /// <summary>
    /// 保存副本评星
    /// </summary>
    public void SendReqSaveSpotStars(uint spotid, uint stars,ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        // The reward-display collector is stored now because the reply handler has no other way to
        // reach it. A later SendReqOPBackAll call overwrites it.
        itemCoinCollect = itemCoinCollect1;
        NGReqSaveSpotStars buf = new NGReqSaveSpotStars();
        buf.spotid = spotid;
        buf.stars = stars;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSaveSpotStars>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_SAVE_SPOT_STARS,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }
    /// <summary>
    /// 处理军团副本数据
    /// </summary>
    private void RetrunAckSaveSpotStars(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckSaveSpotStars msg = new NGAckSaveSpotStars();
                CommonFunc.ReadMSGByStream<NGAckSaveSpotStars>(msg, data.buf);
                // The reward list is taken from the reply by reference and replaces the previous
                // list.
                mSaveGiftList = msg.items;
                this.SendNotification((int)GAME_CMD.ACK_SAVE_SPOT_STARS_ACK);

            }
        }
    }
    /// <summary>
    /// Rewards from the last successful star save, replaced on each successful
    /// RetrunAckSaveSpotStars.
    /// </summary>
    public List<IdCount> mSaveGiftList = new List<IdCount>();

    /// <summary>
    /// Set by both SendReqSaveSpotStars and SendReqOPBackAll, so the value from the most recent
    /// send is kept. Only RetrunAckOPBackAll reads it, passing it to RecyclingProxy.SetFlyGift.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect;


    /// <summary>
    /// 请求军团副本挑战记录
    /// </summary>
    public static void SendReqFigthSpotLog(uint pageindex)
    {
        // Static because it uses no instance state. The reply still lands in this instance's
        // m_fightSpotLog through HandleMSG.
        NGReqFigthSpotLog buf = new NGReqFigthSpotLog();
        buf.pageindex = pageindex;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqFigthSpotLog>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_FIGTH_SPOT_LOG,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }
    /// <summary>
    /// 返回副本战报记录
    /// </summary>
    private void RetrunAckFigthSpotLog(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckFigthSpotLog msg = new NGAckFigthSpotLog();
                CommonFunc.ReadMSGByStream<NGAckFigthSpotLog>(msg, data.buf);
                this.m_fightSpotLog = msg;
                this.SendNotification((int)GAME_CMD.ACK_FIGTH_SPOT_LOG_ACK);

            }
        }
    }
    /// <summary>
    ///副本战报
    /// </summary>
    public NGAckFigthSpotLog m_fightSpotLog = null;

    /// <summary>
    /// Damage-rank entries keyed by player uid. The dictionary is filled from the rank reply and
    /// completed with formation data by the later role-forms reply.
    /// </summary>
    private Dictionary<uint, GetStarRankInfo> mDamageRankinfoDic = new Dictionary<uint, GetStarRankInfo>();
    /// <summary>
    /// Pairs one player's rank row with the formation display data fetched for that player. Both
    /// fields start as empty objects, so a player whose forms never arrive still has a non-null
    /// roleform.
    /// </summary>
    public class GetStarRankInfo
    {
        public TGetStarRank roleRank = new TGetStarRank();
        public ShowInfoWithFormsList roleform = new ShowInfoWithFormsList();
    }
    /// <summary>
    /// 请求伤害排名
    /// </summary>
    public static void SendReqDamangeRank(uint pageindex)
    {
        // This is the first of two rounds. Its reply triggers a role-forms request, and listeners
        // are notified only after the second reply arrives.
        NGReqDamangeRank buf = new NGReqDamangeRank();
        buf.pageindex = pageindex;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqDamangeRank>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_DAMANGE_RANK,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }
    /// <summary>
    /// 获取武将缩略信息列表
    /// </summary>
    /// <param name="dwSessionId">会话ID, 用于标识请求</param>
    /// <param name="forms">用户ID列表</param>
    static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        // Every entry of forms is copied into the request, so forms must not be null. An empty
        // list sends a request with no user ids.
        NGReqRoleFormsInfo buf = new NGReqRoleFormsInfo();
        buf.dwSessionId = dwSessionId;
        buf.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            buf.vecUserId.Add(forms[i]);
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(buf);
        Game.GetNetManager().SendProtocolToGS(ms, (int)GAME_CMD.REQ_ROLE_FORMS_INFO, (int)NCmdType.NCMD_GATE);
        buf = null;
        ms = null;
    }

    public List<GetStarRankInfo> m_DamageinfoList = new List<GetStarRankInfo>();
    /// <summary>
    /// 返回伤害排名
    /// </summary>
    private void RetrunAckDamangeRank(NetEventData data)
    {
        // The rank reply is stored in m_DamageRank, but listeners are not notified yet. The
        // notification comes from RetrunAckDamangeRankDetail once formations have arrived.
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckDamangeRank msg = new NGAckDamangeRank();

            CommonFunc.ReadMSGByStream<NGAckDamangeRank>(msg, data.buf);
            this.m_DamageRank = msg;
            // The dictionary is rebuilt from scratch each time. If the reply lists the same uid
            // twice, the later row overwrites the earlier one.
            mDamageRankinfoDic.Clear();
            foreach (TDamageRank ranks in msg.getstarrank)
            {
                GetStarRankInfo info = new GetStarRankInfo();
                info.roleRank.rank = ranks.rank;
                info.roleRank.score = ranks.score;
                info.roleRank.uid = ranks.uid;

                mDamageRankinfoDic[ranks.uid] = info;
            }

            // Only nonzero uids are requested. A rank row with uid 0 stays in the dictionary but
            // never receives formation data.
            List<RoleFormReqForms> forms = new List<RoleFormReqForms>();
            for (int i = 0; i < msg.getstarrank.Count; i++)
            {
                RoleFormReqForms reqforms = new RoleFormReqForms();
                reqforms.dwUserId = msg.getstarrank[i].uid;
                if (reqforms.dwUserId != 0)
                {
                    forms.Add(reqforms);
                }
            }
            // The session id sent here is the same constant that RetrunAckDamangeRankDetail
            // checks, which lets that handler accept only role-forms replies belonging to this
            // ranking request. The final argument sets byShowInfoOnly to 1.
            SendReqFormsInfoList(852230, forms, 1);
        }
    }


    public NGAckDamangeRank m_DamageRank = null;
    /// <summary>
    /// 返回伤害排名
    /// </summary>
    private void RetrunAckDamangeRankDetail(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckRoleFormsInfo msg = new NGAckRoleFormsInfo();

            CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(msg, data.buf);
            

            // Role-forms replies with any other session id are ignored entirely, with no list
            // rebuild and no notification.
            if (852230 == msg.dwSessionId)
            {
                foreach (var v1 in msg.vecShowInfoWithForms)
                {
                     if (true == mDamageRankinfoDic.ContainsKey(v1.showInfo.roleId))
                     {
                         for (int k=0;k<v1.vecFormDetial.Count;k++)
                         {
                             for(int m=0;m<v1.vecFormDetial[k].heros.Count;m++)
                             {
                                 // A hero with no fashion id gets its tid copied into dwFashionId,
                                 // so display code can always read dwFashionId. For example, tid
                                 // 2005 with fashion 0 becomes fashion 2005, while fashion 3001
                                 // stays as it is.
                                 if(0 == v1.vecFormDetial[k].heros[m].dwFashionId)
                                 {
                                     v1.vecFormDetial[k].heros[m].dwFashionId = v1.vecFormDetial[k].heros[m].tid;
                                 }
                             }
                         }

                         // The roleform is attached only for role ids already present from the
                         // rank reply. Formation data for other players is discarded.
                         mDamageRankinfoDic[v1.showInfo.roleId].roleform = v1;
                     }
                }

                m_DamageinfoList.Clear();
                // A new list is built from the dictionary values, so m_DamageinfoList no longer
                // refers to the instance that was just cleared.
                m_DamageinfoList = new List<GetStarRankInfo>(mDamageRankinfoDic.Values);

                this.SendNotification((int)GAME_CMD.ACK_DAMANGE_RANK_ACK);
            }
        }
    }

    public static void SendReqGetCommPveBattleGround(uint spotid, ulong[] uid)
    {
        NGReqGetCommPveBattleGround buf = new NGReqGetCommPveBattleGround();
        buf.spotid = spotid;
        buf.heros = new EmbattleHeros();
        // uid must hold at least six entries, or indexing throws. Each ulong is cast to uint,
        // which keeps only the low 32 bits of each id.
        buf.heros.id1 = (uint)uid[0];
        buf.heros.id2 = (uint)uid[1];
        buf.heros.id3 = (uint)uid[2];
        buf.heros.id4 = (uint)uid[3];
        buf.heros.id5 = (uint)uid[4];
        buf.heros.id6 = (uint)uid[5];

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqGetCommPveBattleGround>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_GET_COMM_SPOT_BATTLE_GROUP_DATA,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }

    private void RetrunAckGetCommPveBattleGround(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetCommPveBattleGround msg = new NGAckGetCommPveBattleGround();
                CommonFunc.ReadMSGByStream<NGAckGetCommPveBattleGround>(msg, data.buf);
                this.SendNotification((int)GAME_CMD.ACK_GET_COMM_SPOT_BATTLE_GROUP_DATA);
            }
        }
    }

    public static void SendReqCommitCommPveBattle(uint spotid, byte[] buf)
    {
        NGReqCommitCommPveBattle sendBuf = new NGReqCommitCommPveBattle();
        sendBuf.spotid = spotid;
        // bufLen is the buffer length cast to ushort, so the length field can only represent
        // buffers of up to 65535 bytes. Passing a null buf throws here.
        sendBuf.bufLen = (ushort)buf.Length;
        sendBuf.buf = buf;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqCommitCommPveBattle>(sendBuf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_COMMIT_COMM_SPOT_BATTLE_REPORT,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        sendBuf = null;
    }

    public NGAckCommitCommPveBattle CommitCommPveBattleData = null;
    private void RetrunAckCommitCommPveBattle(NetEventData data)
    {
        if (data != null)
        {
            // A successful commit only stores the parsed reply in CommitCommPveBattleData and
            // sends no notification. A failed commit sends the notification with no body.
            if (data.head.uMsgErrno == 0)
            {
                NGAckCommitCommPveBattle msg = new NGAckCommitCommPveBattle();
                CommonFunc.ReadMSGByStream<NGAckCommitCommPveBattle>(msg, data.buf);
                this.CommitCommPveBattleData = msg;
            }
            else
            {
                this.SendNotification((int)GAME_CMD.ACK_COMMIT_COMM_SPOT_BATTLE_REPORT);
            }
        }
    }


    /// <summary>
    /// Uses the same six-slot hero layout and uint cast as SendReqGetCommPveBattleGround. The boss
    /// id takes the place of the spot id.
    /// </summary>
    public static void SendReqFightPvebossBattleGround(uint bossid, ulong[] uid)
    {
        NGReqFightPvebossBattleGround buf = new NGReqFightPvebossBattleGround();
        buf.bossid = bossid;
        buf.heros = new EmbattleHeros();
        buf.heros.id1 = (uint)uid[0];
        buf.heros.id2 = (uint)uid[1];
        buf.heros.id3 = (uint)uid[2];
        buf.heros.id4 = (uint)uid[3];
        buf.heros.id5 = (uint)uid[4];
        buf.heros.id6 = (uint)uid[5];

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqFightPvebossBattleGround>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_FIGHT_PVEBOSS_GROUND,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }

    private void RetrunAckFightPvebossBattleGround(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckFightPvebossBattleGround msg = new NGAckFightPvebossBattleGround();
                CommonFunc.ReadMSGByStream<NGAckFightPvebossBattleGround>(msg, data.buf);

                this.SendNotification((int)GAME_CMD.ACK_FIGHT_PVEBOSS_GROUND_ACK);
            }
        }
    }
    public static void SendReqFightPvebossBattleCommit(uint bossid, byte[] buf)
    {
        NGReqFightPvebossBattleCommit sendBuf = new NGReqFightPvebossBattleCommit();
        sendBuf.bossid = bossid;
        sendBuf.bufLen = (ushort)buf.Length;
        sendBuf.buf = buf;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqFightPvebossBattleCommit>(sendBuf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_FIGHT_PVEBOSS_COMMIT,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        sendBuf = null;
    }
    private void RetrunAckFightPvebossBattleCommit(NetEventData data)
    {
        if (data != null)
        {
            // Only a nonzero error number produces the notification, and it carries no body. A
            // successful commit reply is not parsed here.
            if (data.head.uMsgErrno != 0)
            {
                this.SendNotification((int)GAME_CMD.ACK_FIGHT_PVEBOSS_COMMIT_ACK);
            }
        }
    }

    /// <summary>
    /// 开启挑战军团boss信息
    /// </summary>
    /// <param name="bossid"></param>
    /// <param name="uid"></param>
    public static void SendReqFightBoss(uint bossid, ulong[] uid)
    {
        // The reply arrives as REQ_FIGHT_BOSS_ACK. HandleMSG stores its error code in
        // fightErrorCode and then calls RetrunAckFightBoss.
        NGReqFightBoss buf = new NGReqFightBoss();
        buf.bossid = bossid;
        buf.heros = new EmbattleHeros();
        buf.heros.id1 = (uint)uid[0];
        buf.heros.id2 = (uint)uid[1];
        buf.heros.id3 = (uint)uid[2];
        buf.heros.id4 = (uint)uid[3];
        buf.heros.id5 = (uint)uid[4];
        buf.heros.id6 = (uint)uid[5];

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqFightBoss>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_FIGHT_BOSS,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }
    /// <summary>
    /// 开启挑战军团boss信息
    /// </summary>
    /// <param name="data"></param>
    private void RetrunAckFightBoss(NetEventData data)
    {
        if (data != null)
        {
            // The raw NetEventData is forwarded whatever its error number, so listeners decide
            // what to do with a failure.
            this.SendNotification((int)GAME_CMD.REQ_FIGHT_BOSS_ACK, data);
        }
    }


    #region //军团玩法-跨服-跨服副本-军团三人副本领奖相关
    /// <summary>
    /// 请求倒计时
    /// </summary>
    public void SendReqRouletteBaseInfo()
    {
        // The roulette base-info query carries no body. Its reply fills mNGAckRouletteBaseInfo and
        // mRouletteBaseList.
        Game.GetNetManager().SendProtocolToGS(
            null,
            (int)GAME_CMD.GST_GET_ROULETTE_BASEINFO,
            (int)NCmdType.NCMD_GATE);
    }
    /// <summary>
    /// 记录倒计时每个格子的物品数据
    /// </summary>
    public Dictionary<uint, TRouletteBase> mRouletteBaseList = new Dictionary<uint, TRouletteBase>();

    /// <summary>
    /// 倒计时开启计时数
    /// </summary>
    public GSTAckRouletteBaseInfo mNGAckRouletteBaseInfo;

    /// <summary>
    /// 倒计时返回
    /// </summary>
    private void RetrunAckRouletteBaseInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckRouletteBaseInfo tes = new GSTAckRouletteBaseInfo();
                CommonFunc.ReadMSGByStream<GSTAckRouletteBaseInfo>(tes, data.buf);
                mNGAckRouletteBaseInfo = tes;
                // Entries are written by slotid without clearing the dictionary first. A slot
                // present in an earlier reply but missing from a later one keeps its old data, and
                // a duplicate slotid within one reply keeps the last entry.
                tes.prizelist.ForEach(x =>
                {
                    mRouletteBaseList[x.slotid] = x;
                }
                );
                this.SendNotification((int)GAME_CMD.GST_GET_ROULETTE_BASEINFO_ACK);
            }
        }
    }

    /// <summary>
    /// 请求转盘历史
    /// </summary>
    public void SendReqRouletteLog()
    {
        Game.GetNetManager().SendProtocolToGS(
            null,
            (int)GAME_CMD.GST_REQ_ROULETTE_LOG,
            (int)NCmdType.NCMD_GATE);
    }
    /// <summary>
    /// 转盘信息
    /// </summary>
    public List<TGlobalRouletteLog> mRouletteLogList = new List<TGlobalRouletteLog>();
  


    private void RetrunAckRouletteLog(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckRouletteLog tes = new GSTAckRouletteLog();
                CommonFunc.ReadMSGByStream<GSTAckRouletteLog>(tes, data.buf);
                // Unlike the base-info dictionary, the log is cleared first, so it always mirrors
                // the latest successful reply.
                mRouletteLogList.Clear();
                tes.listinfo.ForEach(x =>
                {
                    mRouletteLogList.Add(x);
                }
               );
                this.SendNotification((int)GAME_CMD.GST_ACK_ROULETTE_LOG_ACK);
            }
        }
    }

    /// <summary>
    /// 请求转盘操作
    /// </summary>
    public void SendReqRoulette(byte ten)
    {
        GSTReqRoulette m_NGReqRoulette = new GSTReqRoulette();
        m_NGReqRoulette.type = ten;
        MemoryStream ms = CommonFunc.GetMSGStream<GSTReqRoulette>(m_NGReqRoulette);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.GST_REQ_ROULETTE,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        m_NGReqRoulette = null;
    }

    /// <summary>
    /// 转盘操作列表
    /// </summary>
    public List<PIDCOUNT> mRouletteList = new List<PIDCOUNT>();

    private void RetrunAckRoulette(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckRoulette tes = new GSTAckRoulette();
                CommonFunc.ReadMSGByStream<GSTAckRoulette>(tes, data.buf);
                // Clear empties the list object currently held, which may be the rewardList of the
                // previous reply. The field then points at the new reply's list rather than
                // copying it.
                mRouletteList.Clear();
                mRouletteList = tes.rewardList;
                this.SendNotification((int)GAME_CMD.GST_ACK_ROULETTE_ACK);
            }
            else
            {
                // A failed or null reply still clears the list and notifies, so a listener waiting
                // on a spin result always hears back and finds an empty reward list.
                mRouletteList.Clear();
                this.SendNotification((int)GAME_CMD.GST_ACK_ROULETTE_ACK);
            }
        }
        else
        {
            mRouletteList.Clear();
            this.SendNotification((int)GAME_CMD.GST_ACK_ROULETTE_ACK);
        } 
    }

    /// <summary>
    /// 转盘奖池刷新
    /// </summary>
    public int mRouletteAwardPondValue = 0;


    private void RefreshRouletteAwardPond(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTNtyRoulettePrizePool tes = new GSTNtyRoulettePrizePool();
                CommonFunc.ReadMSGByStream<GSTNtyRoulettePrizePool>(tes, data.buf);
                // unPrizePool is cast to int. A value above int.MaxValue would become negative.
                mRouletteAwardPondValue = (int)tes.unPrizePool;
                this.SendNotification((int)GAME_CMD.GST_NTY_ROULETTE_PRIZEPOOL_NTF);
            }
        }
    }
    #endregion

    #region 回归活动
    /// <summary>
    /// A local mirror of the server's gift reply. The login and charge lists are rebuilt from
    /// config in RetrunAckBackGift, while bglistgift is taken straight from the server.
    /// </summary>
    public class NGAckBackGift1
    {
        public uint actlevel { get; set; }
        public uint endingtime { get; set; }
        public uint totalcharge { get; set; }

        /// <summary>
        /// 累计登录奖励领取状态
        /// </summary>
        public List<TBackGift> bglistlogin { get; set; }
        /// <summary>
        /// 累计充值奖励领取状态
        /// </summary>
        public List<TBackGift> bglistchrge { get; set; }
        /// <summary>
        /// 一次性奖励领取状态
        /// </summary>
        public List<TBackGift> bglistgift { get; set; }
    }
    /// <summary>
    /// 回归活动
    /// </summary>
    public NGAckBackGift1 mNGAckBackGift = null;

    /// <summary>
    /// 剩余时间
    /// </summary>
    public uint mLessTimeOver()
    {
        // Returns endingtime minus the current server time, or 0 when the event has ended or no
        // data has arrived. For example, endingtime 5000 with server time 4400 returns 600, and
        // server time 5200 returns 0.
        uint lesstime = 0;
        if (mNGAckBackGift != null)
        {
            if (mNGAckBackGift.endingtime >= Game.GetTimeManager().serverTime)
            {
                lesstime = mNGAckBackGift.endingtime - (uint)Game.GetTimeManager().serverTime;
            }
            else
            {
                if(PublicFunction.ShowLogSign)Debug.LogWarning("回归活动未开启");
            }
        }
        else
        {
            if (PublicFunction.ShowLogSign) Debug.LogWarning("回归活动数据未反馈");
        }
        return lesstime;
    }

    /// <summary>
    /// 是否有奖励可领取
    /// </summary>
    /// <returns></returns>
    public bool mCanGetSign()
    {
        // Returns true if any login or charge reward has status 1. Entries in bglistgift are not
        // checked, and no data at all yields false.
        if (mNGAckBackGift != null)
        {
            for(int i=0;i<mNGAckBackGift.bglistlogin.Count;i++)
            {
                if(1 == mNGAckBackGift.bglistlogin[i].status)
                {
                    return true;
                }
            }
            for (int i = 0; i < mNGAckBackGift.bglistchrge.Count; i++)
            {
                if (1 == mNGAckBackGift.bglistchrge[i].status)
                {
                    return true;
                }
            }
        }
        else
        {
            if (PublicFunction.ShowLogSign) Debug.LogWarning("回归活动数据未反馈");
        }
        return false;
    }

    /// <summary>
    /// 请求回归玩家活动信息
    /// </summary>
    public void SendReqBackGift()
    {

        Game.GetNetManager().SendProtocolToGS(
            null,
            (int)GAME_CMD.REQ_GET_BACK_GIFT,
            (int)NCmdType.NCMD_GATE);
    }
    /// <summary>
    /// 处理活动信息返回
    /// </summary>
    /// <param name="data"></param>
    private void RetrunAckBackGift(NetEventData data)
    {
        // Each list is built from local config rows whose level range contains actlevel, with
        // status set to 0. Statuses from the server are then copied over by matching ID. Server
        // entries with no matching config row are dropped.
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckBackGift tes = new NGAckBackGift();
            CommonFunc.ReadMSGByStream<NGAckBackGift>(tes, data.buf);

            mNGAckBackGift = new NGAckBackGift1();
            mNGAckBackGift.actlevel = tes.actlevel;
            mNGAckBackGift.endingtime = tes.endingtime;
            mNGAckBackGift.totalcharge = tes.totalcharge;

            mNGAckBackGift.bglistlogin = new List<TBackGift>();
            List<BackLogin> login=new List<BackLogin>(DBStore.instance.BackLoginDic().Values);

            for(int i=0;i<login.Count;i++)
            {
                // The range includes Level[0] and excludes Level[1]. With actlevel 10, a row [1,
                // 10] is skipped and a row [10, 20] is kept, so a level at a boundary matches only
                // the higher row. Each row's Level array must have at least two entries.
                if(mNGAckBackGift.actlevel >= login[i].Level[0] && mNGAckBackGift.actlevel < login[i].Level[1])
                {
                    TBackGift back = new TBackGift();
                    back.ID = (uint)login[i].Turn;
                    back.status = 0;
                    mNGAckBackGift.bglistlogin.Add(back);
                }
            }
            // The match is a nested scan, so with duplicate IDs every matching entry receives the
            // status, and the last server entry for an ID decides it.
            for(int i = 0; i < tes.bglistlogin.Count; i++)
            {
                for(int j = 0; j < mNGAckBackGift.bglistlogin.Count; j++)
                {
                    if(tes.bglistlogin[i].ID == mNGAckBackGift.bglistlogin[j].ID)
                    {
                        mNGAckBackGift.bglistlogin[j].status = tes.bglistlogin[i].status;
                    }
                }
            }

            // The charge list follows the same filter and overlay as the login list, but it is
            // keyed by the config's Cost instead of Turn.
            mNGAckBackGift.bglistchrge = new List<TBackGift>();
            List<BackPay> pay = new List<BackPay>(DBStore.instance.BackPayDic().Values);

            for (int i = 0; i < pay.Count; i++)
            {
                if (mNGAckBackGift.actlevel >= pay[i].Level[0] && mNGAckBackGift.actlevel < pay[i].Level[1])
                {
                    TBackGift back = new TBackGift();
                    back.ID = (uint)pay[i].Cost;
                    back.status = 0;
                    mNGAckBackGift.bglistchrge.Add(back);
                }
            }
            for (int i = 0; i < tes.bglistchrge.Count; i++)
            {
                for (int j = 0; j < mNGAckBackGift.bglistchrge.Count; j++)
                {
                    if (tes.bglistchrge[i].ID == mNGAckBackGift.bglistchrge[j].ID)
                    {
                        mNGAckBackGift.bglistchrge[j].status = tes.bglistchrge[i].status;
                    }
                }
            }

            // The one-time gift list is the server's own list, which RetrunAckOPBackAll later
            // appends to.
            mNGAckBackGift.bglistgift = tes.bglistgift;
            this.SendNotification((int)GAME_CMD.ACK_GET_BACK_GIFT_INFO_ACK);
        }

    }

    /// <summary>
    /// 领取回归玩家奖励
    /// </summary>
    public void SendReqOPBackAll(uint type, uint npram, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        // Stored so the reply handler can play the reward animation through RecyclingProxy. This
        // overwrites any collector left by SendReqSaveSpotStars.
        itemCoinCollect = itemCoinCollect1;
        NGReqOPBackAll buf = new NGReqOPBackAll();
        buf.type = type;
        buf.npram = npram;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqOPBackAll>(buf);
        Game.GetNetManager().SendProtocolToGS(
            ms,
            (int)GAME_CMD.REQ_OP_BACK_ALL,
            (int)NCmdType.NCMD_GATE);
        ms = null;
        buf = null;
    }
    /// <summary>
    /// 处理奖励领取返回
    /// </summary>
    /// <param name="data"></param>
    private void RetrunAckOPBackAll(NetEventData data)
    {
        if(data != null && data.head.uMsgErrno == 0)
        {
            NGAckOPBackAll msg = new NGAckOPBackAll();
            CommonFunc.ReadMSGByStream<NGAckOPBackAll>(msg, data.buf);
            // Status 2 marks a reward as claimed. Type 1 updates the matching login entry, type 3
            // the matching charge entry, and type 2 adds a new one-time gift entry. Any other type
            // changes no list but still plays the animation and notifies.
            if(msg.type == 1)
            {
                mNGAckBackGift.bglistlogin.Find(x => { return x.ID == msg.npram; }).status = 2;
            }else if(msg.type == 2)
            {
                TBackGift back = new TBackGift();
                back.ID = msg.npram;
                back.status = 2;
                mNGAckBackGift.bglistgift.Add(back);
            }else if(msg.type == 3)
            {
                mNGAckBackGift.bglistchrge.Find(x => { return x.ID == msg.npram; }).status = 2;
            }

            // The animation runs only when both RecyclingProxy and a stored collector exist. The
            // collector is not cleared afterwards, so it stays set until the next send replaces
            // it.
            RecyclingProxy recyclingProxy = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
            if (recyclingProxy != null && itemCoinCollect != null)
            {
                recyclingProxy.SetFlyGift(itemCoinCollect);
            }

            this.SendNotification((int)GAME_CMD.ACK_GET_BACK_GIFT_INFO_ACK);
        }
    }



    #endregion

    #region 军团玩法-跨服-跨服副本-副本重置相关
    /// <summary>
    /// 请求重置军团副本
    /// </summary>
    public void SendAckResetLPVEBoss()
    {
        // The reset request carries no body. Only a successful reply is broadcast, as
        // ACK_RESET_PVEBOSS_ACK.
        Game.GetNetManager().SendProtocolToGS(
            null,
            (int)GAME_CMD.ACK_RESET_PVEBOSS,
            (int)NCmdType.NCMD_GATE);
    }

    private void RetrunAckResetLPVEBoss(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
       
            // The reply has no payload to read, so the notification is sent without a body.
            this.SendNotification((int)GAME_CMD.ACK_RESET_PVEBOSS_ACK);
        }
    }

    private void RetrunNtyLeagueLeaderResetPVEBOSS(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
              
            // Listeners are told before the prompt flag is cleared. A handler that reads
            // LegionCheckPrompt during this notification still sees the old value.
            this.SendNotification((int)GAME_CMD.NTY_LEAGUE_LEADER_RESET_PVEBOSS_NTF);


            // After a reset the red dot is turned off, and GuildProxy then redraws its prompt from
            // the new flag.
            LegionCheckPrompt = false;

            GuildProxy guildProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
            guildProxy.ShowGuildPrompt();
        }
    }

    private void RetrunNtyLeagueLeaderOpenPVEBOSS(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
           
            // The open notice sets the flag directly, without calling JudgeLegionCheckPrompt, and
            // sends no notification of its own.
            LegionCheckPrompt = true;
            GuildProxy guildProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
            guildProxy.ShowGuildPrompt();
        }
    }


    #endregion

    /// <summary>
    /// Static and shared by every instance. It holds the error number of the last
    /// REQ_FIGHT_BOSS_ACK, or 0 after a successful ACK_GET_COMM_SPOT_BATTLE_GROUP_DATA. Failed
    /// battle-ground replies do not update it.
    /// </summary>
    public static uint fightErrorCode = 0;

    public static Vector3 nowMove = new Vector3(1572f, 0, 0);
}
