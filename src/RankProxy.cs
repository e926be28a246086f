/*
 * Caches ranking boards on the client and fills them with role show info from the game server.
 * Rank, arena zone and guild list requests go out through the net manager, and their replies come
 * back through HandleMSG. HandleMSG parses each reply into mRankDatas or guildPages and then posts
 * a notification for views. Rank and arena replies store only role ids, then call
 * SendRolesShowInfo with the board kind as sessionId, and the show info reply is matched back by
 * that sessionId and role id. Arena zone replies write only into boards that a rank list reply has
 * already created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System.Collections;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;
public class RankProxy : NetProxy
{
    /// <summary>
    /// Hides the base NAME. It is the name passed to the base constructor, the same kind of key
    /// that Facade.RetrieveProxy takes.
    /// </summary>
    public new static string NAME = typeof(RankProxy).Name;
    public RankProxy() : base(NAME)
    {
        // The four reply ids returned by ListMSGInterests; HandleMSG dispatches on these alone.
        mListMSGInitersts = new List<Int32> { (Int32)ServiceEvent.NG_REQ_RANK_SUCCESS, (Int32)ServiceEvent.NG_REQ_ROLESSHOWINFO_SUCCESS,
            (Int32)ServiceEvent.NG_REQ_ARENAZONERANK_SUCCESS, (Int32)ServiceEvent.NG_REQ_LEGUELIST_SUCCESS };
    }
    public bool isRecvData = false;//修复排行榜界面奖励红点
    /// <summary>
    /// Boards keyed by rank kind (the reply's type byte, or a RANKACTION value for arena zones);
    /// each board maps a rank number to its row.
    /// </summary>
    public Dictionary<Int32, MainRankDatas> mRankDatas = new Dictionary<Int32, MainRankDatas>();
    /// <summary>
    /// One board: maxnum and mSelfScore come from the server's total and own score, and Dic maps a
    /// 1-based rank to its row.
    /// </summary>
    public class MainRankDatas
    {
        public uint actid;
        public uint maxnum;
        public uint mSelfScore;//己方积分
        public Dictionary<uint, RankDatas> Dic = new Dictionary<uint, RankDatas>();
    }
    /// <summary>
    /// One ranked row: rankid is the role id that show info replies are matched against, rankscord
    /// is the score, and data stays null until SetShowInfo attaches the role's show info.
    /// </summary>
    public class RankDatas
    {
        public uint rankid;
        public uint ranknum;
        public uint rankscord;
        public uint ud;
        public RoleShowInfo data;
    }
    #region 行会、公会

    //公会排行信息
    public Dictionary<uint, NGTLeagueSummary> guildPages;
    //自己当前行会的积分
    public uint mypower;

    #endregion

    #region 竞技场 排位赛


    //公会列表版本号
    private uint versi1 = 0;
    //排位赛版本号
    private uint versi = 0;
    //组建宠物等数据-聊天聊天用
    public RoleShowInfo mChatRoleShowInfo;

    /// <summary>
    /// Looks up one rank on a board. The board for actid must already exist, because the dictionary
    /// indexer throws KeyNotFoundException otherwise; a rank that is not on the board returns null.
    /// </summary>
    public RankDatas GetRankDatas(Int32 actid,uint ranknum)
    {
        RankDatas Temp = null;
        if (mRankDatas[actid].Dic.ContainsKey(ranknum))
        {
            Temp = mRankDatas[actid].Dic[ranknum];
        }
        return Temp;
    }
    #endregion

    private List<Int32> mListMSGInitersts;
    public override IList<Int32> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    /// <summary>
    /// Routes a server reply to its parser. The arena handler receives the whole notification and
    /// reads the body itself; ids not in the list are ignored.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case (Int32)ServiceEvent.NG_REQ_RANK_SUCCESS
              :
                RetrunAckRankList(data);
                break;
            case (Int32)ServiceEvent.NG_REQ_ROLESSHOWINFO_SUCCESS
                :
                RetrunRolesShowInfo(data);
                break;
            case (Int32)ServiceEvent.NG_REQ_ARENAZONERANK_SUCCESS:
                handleAckArenaRanks(notification);
                break;
            case (Int32)ServiceEvent.NG_REQ_LEGUELIST_SUCCESS:
                HandleGuildList(data);
                break;

            default:
                break;
        }
    }
    #region 公会/行会
    //请求公会
    public void SendReqGuildList(UInt32 page)
    {

        // Asks for one page of the guild ranking, sending a version one above versi1.
        NGReqLeagueList pro = new NGReqLeagueList();
        pro.page = page;
        pro.version = (ulong)(versi1 + 1);

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueList>(pro);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)ClientMsg.NG_REQ_LEGUELIST, (int)RpcChannel.RPC_FORWARDCLIENT);

        stream = null;
        pro = null;
    }
    //处理公会列表
    private void HandleGuildList(NetEventData data)
    {
        // A reply with a non-zero error code is dropped, with no cache change and no notification.
        if (data.head.uMsgErrno == 0)
        {
            NGAckLeagueList pro = new NGAckLeagueList();
            CommonFunc.ReadMSGByStream<NGAckLeagueList>(pro, data.buf);
            mypower = pro.mypower;

            // Entries are keyed by guild rank, so a later page overwrites a guild at the same
            // rank, while rows from other pages stay.
            for (int i = 0; i < pro.leagueList.Count; i++)
            {
                if (guildPages.ContainsKey(pro.leagueList[i].rank))
                {
                    guildPages[pro.leagueList[i].rank] = pro.leagueList[i];
                }
                else
                {
                    guildPages.Add(pro.leagueList[i].rank, pro.leagueList[i]);
                }
            }
            // Two notifications follow: first the success id for listeners of the list, then the
            // message that opens the guild or roster list.
            SendNotification((Int32)ServiceEvent.NG_REQ_LEGUELIST_SUCCESS);

            SendNotification(MessageID.OPEN_GUILD_OR_ROSTER_LIST);
        }
    }
    #endregion

    #region 竞技场 排位赛
    public void SendReqArenaZoneRanking(uint id)
    {
        NGReqNewArenaZoneRanks pro = new NGReqNewArenaZoneRanks();
        pro.zoneId = id;
        // Sends one above the version stored from the last reply; versi starts at 0, so the first
        // request sends 1.
        pro.version = versi + 1;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqNewArenaZoneRanks>(pro);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)ClientMsg.NG_REQ_ARENAZONERANK, (int)RpcChannel.RPC_FORWARDCLIENT);
        pro = null;
        stream = null;
    }

    private void handleAckArenaRanks(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
        {
            return;
        }
        NGAckNewZoneRanks msg = new NGAckNewZoneRanks();
        CommonFunc.ReadMSGByStream<NGAckNewZoneRanks>(msg, data.buf);
        // The version is stored before the role count is checked, so even an empty reply advances
        // the version of the next request.
        versi = msg.version;
        if (msg.roles.Count > 0)
        {

            // Each branch compares the zone id with an arena config value parsed as uint and fills
            // the matching board. A zone id that matches none of the five changes nothing and
            // posts no notification, and uint.Parse throws if the config value is not numeric.
            if (msg.zoneId == uint.Parse((DBStore.instance as DBStore).getArenaBase(37).Value))
            {
                // Ranks follow list order and start at 1, so roles [501, 777] give rank 1 with
                // rankid 501 and rank 2 with rankid 777. Rows are written only if the board
                // already exists, and rows above the new count are not removed.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas tempdatas = new RankDatas();
                    tempdatas.ranknum = (uint)i + 1;
                    tempdatas.rankid = msg.roles[i];

                    if (mRankDatas.ContainsKey((Int32)RANKACTION.TOP4FORCE_KIND))
                    {
                        if (mRankDatas[(Int32)RANKACTION.TOP4FORCE_KIND].Dic.ContainsKey(tempdatas.ranknum))
                        {
                            mRankDatas[(Int32)RANKACTION.TOP4FORCE_KIND].Dic[tempdatas.ranknum] = tempdatas;
                        }
                        else
                        {
                            mRankDatas[(Int32)RANKACTION.TOP4FORCE_KIND].Dic.Add(tempdatas.ranknum, tempdatas);
                        }
                    }
                }
                if (mRankDatas.ContainsKey((Int32)RANKACTION.TOP4FORCE_KIND))
                {
                    // maxnum becomes the length of this list, e.g. 2 for the list above.
                    mRankDatas[(Int32)RANKACTION.TOP4FORCE_KIND].maxnum = (uint)msg.roles.Count;
                }

                // Show info is requested under the board kind so that SetShowInfo fills this
                // board; listeners on this path are told later, through
                // NG_REQ_ROLESSHOWINFO_SUCCESS.
                SendRolesShowInfo(msg.roles, (uint)RANKACTION.TOP4FORCE_KIND);
            }
            else if (msg.zoneId == uint.Parse((DBStore.instance as DBStore).getArenaBase(33).Value))
            {
                // Same ranking and caching steps, for the TOPHISTORY_KIND board.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas tempdatas = new RankDatas();
                    tempdatas.ranknum = (uint)i + 1;
                    tempdatas.rankid = msg.roles[i];

                    if (mRankDatas.ContainsKey((Int32)RANKACTION.TOPHISTORY_KIND))
                    {
                        if (mRankDatas[(Int32)RANKACTION.TOPHISTORY_KIND].Dic.ContainsKey(tempdatas.ranknum))
                        {
                            mRankDatas[(Int32)RANKACTION.TOPHISTORY_KIND].Dic[tempdatas.ranknum] = tempdatas;
                        }
                        else
                        {
                            mRankDatas[(Int32)RANKACTION.TOPHISTORY_KIND].Dic.Add(tempdatas.ranknum, tempdatas);
                        }
                    }
                }
                if (mRankDatas.ContainsKey((Int32)RANKACTION.TOPHISTORY_KIND))
                {
                    mRankDatas[(Int32)RANKACTION.TOPHISTORY_KIND].maxnum = (uint)msg.roles.Count;
                }

                SendRolesShowInfo(msg.roles, (uint)RANKACTION.TOPHISTORY_KIND);
            }
            else if (msg.zoneId == uint.Parse((DBStore.instance as DBStore).getArenaBase(34).Value))
            {
                // Same steps, for the ACTIVITYJINGJICHANG board.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas tempdatas = new RankDatas();
                    tempdatas.ranknum = (uint)i + 1;
                    tempdatas.rankid = msg.roles[i];

                    if (mRankDatas.ContainsKey((Int32)RANKACTION.ACTIVITYJINGJICHANG))
                    {
                        if (mRankDatas[(Int32)RANKACTION.ACTIVITYJINGJICHANG].Dic.ContainsKey(tempdatas.ranknum))
                        {
                            mRankDatas[(Int32)RANKACTION.ACTIVITYJINGJICHANG].Dic[tempdatas.ranknum] = tempdatas;
                        }
                        else
                        {
                            mRankDatas[(Int32)RANKACTION.ACTIVITYJINGJICHANG].Dic.Add(tempdatas.ranknum, tempdatas);
                        }
                    }
                }
                if (mRankDatas.ContainsKey((Int32)RANKACTION.ACTIVITYJINGJICHANG))
                {
                    mRankDatas[(Int32)RANKACTION.ACTIVITYJINGJICHANG].maxnum = (uint)msg.roles.Count;
                }

                SendRolesShowInfo(msg.roles, (uint)RANKACTION.ACTIVITYJINGJICHANG);
            }
            else if (msg.zoneId == uint.Parse((DBStore.instance as DBStore).getArenaBase(35).Value))
            {
                // Same steps, for the ARENA_KIND board.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas tempdatas = new RankDatas();
                    tempdatas.ranknum = (uint)i + 1;
                    tempdatas.rankid = msg.roles[i];

                    if (mRankDatas.ContainsKey((Int32)RANKACTION.ARENA_KIND))
                    {
                        if (mRankDatas[(Int32)RANKACTION.ARENA_KIND].Dic.ContainsKey(tempdatas.ranknum))
                        {
                            mRankDatas[(Int32)RANKACTION.ARENA_KIND].Dic[tempdatas.ranknum] = tempdatas;
                        }
                        else
                        {
                            mRankDatas[(Int32)RANKACTION.ARENA_KIND].Dic.Add(tempdatas.ranknum, tempdatas);
                        }
                    }
                }
                if (mRankDatas.ContainsKey((Int32)RANKACTION.ARENA_KIND))
                {
                    mRankDatas[(Int32)RANKACTION.ARENA_KIND].maxnum = (uint)msg.roles.Count;
                }

                SendRolesShowInfo(msg.roles, (uint)RANKACTION.ARENA_KIND);
            }
            else if (msg.zoneId == uint.Parse((DBStore.instance as DBStore).getArenaBase(36).Value))
            {
                // Same steps, for the SINGLEARENA_RANK_KIND board.
                for (int i = 0; i < msg.roles.Count; i++)
                {
                    RankDatas tempdatas = new RankDatas();
                    tempdatas.ranknum = (uint)i + 1;
                    tempdatas.rankid = msg.roles[i];

                    if (mRankDatas.ContainsKey((Int32)RANKACTION.SINGLEARENA_RANK_KIND))
                    {
                        if (mRankDatas[(Int32)RANKACTION.SINGLEARENA_RANK_KIND].Dic.ContainsKey(tempdatas.ranknum))
                        {
                            mRankDatas[(Int32)RANKACTION.SINGLEARENA_RANK_KIND].Dic[tempdatas.ranknum] = tempdatas;
                        }
                        else
                        {
                            mRankDatas[(Int32)RANKACTION.SINGLEARENA_RANK_KIND].Dic.Add(tempdatas.ranknum, tempdatas);
                        }
                    }
                }
                if (mRankDatas.ContainsKey((Int32)RANKACTION.SINGLEARENA_RANK_KIND))
                {
                    mRankDatas[(Int32)RANKACTION.SINGLEARENA_RANK_KIND].maxnum = (uint)msg.roles.Count;
                }

                SendRolesShowInfo(msg.roles, (uint)RANKACTION.SINGLEARENA_RANK_KIND);
            }
        }
        else
        {
            // An empty role list caches nothing and requests no show info, so the arena success id
            // is posted here directly.
            SendNotification((Int32)ServiceEvent.NG_REQ_ARENAZONERANK_SUCCESS);
        }
    }
    #endregion
    /// <summary>
    /// Requests show info for the given role ids. RetrunRolesShowInfo compares the reply's
    /// sessionId against this value: board kinds route the roles to that board, and one constant
    /// routes them to the chat lookup. Being static, it uses no instance state.
    /// </summary>
    public static void SendRolesShowInfo(List<uint> list, uint sessionId)
    {
        NGReqRolesShowInfo mreq = new NGReqRolesShowInfo();
        for (int i = 0; i < list.Count; i++)
        {
            mreq.roleIds.Add(list[i]);
        }
        mreq.sessionId = sessionId;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRolesShowInfo>(mreq);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)ClientMsg.NG_REQ_ROLESSHOWINFO, (int)RpcChannel.RPC_FORWARDCLIENT);

        stream = null;
        mreq = null;
    }
    private void RetrunRolesShowInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRolesShowInfo msg = new NGAckRolesShowInfo();
                CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(msg, data.buf);

                // SetShowInfo returns false once it has filled the board whose kind equals
                // sessionId, so the && chain stops there. Kinds 1 to 16 are tried in order, and
                // the empty body has no effect.
                if (SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK1, 1)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK2, 2)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK3, 3)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK4, 4)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK5, 5)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK6, 6)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK7, 7)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK8, 8)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK9, 9)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK10, 10)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK11, 11)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK12, 12)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK13, 13)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK14, 14)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK14, 15)
                && SetShowInfo(msg, ModuleJumpManager.MODULE.ID_MODULE_RANK14, 16)

                                    )
                {

                }

                //收到聊天的组建
                if (msg.sessionId == 41217)
                {
                    // A reply under the chat session replaces the previous chat info with the
                    // first role, or with null when the reply lists no roles.
                    mChatRoleShowInfo = null;
                    if (msg.roles.Count > 0)
                    {
                        mChatRoleShowInfo = msg.roles[0];
                    }
                }
                // Posted for every successful reply, whether or not a board or the chat session
                // matched.
                SendNotification((Int32)ServiceEvent.NG_REQ_ROLESSHOWINFO_SUCCESS);
            }
        }
    }
    /// <summary>
    /// Attaches show info to board act when the reply's sessionId equals act and the board is
    /// cached. Every cached row whose rankid equals a returned role id gets that role's info, so a
    /// role listed at two ranks fills both rows; the cost is roles times rows. Returns false when
    /// it handled the reply and true when it did not, which drives the chain in
    /// RetrunRolesShowInfo.
    /// </summary>
    private bool SetShowInfo(NGAckRolesShowInfo msg, ModuleJumpManager.MODULE type, Int32 act)
    {
        if (msg.sessionId == act && mRankDatas.ContainsKey(act))
        {
            for (int j = 0; j < msg.roles.Count; j++)
            {
                foreach (RankDatas _d in mRankDatas[act].Dic.Values)
                {
                    if (msg.roles[j].roleId == _d.rankid)
                    {
                        // Indexing by _d.ranknum finds _d itself, because rows are stored under
                        // their ranknum; only a field changes, so enumerating Values stays valid.
                        mRankDatas[act].Dic[_d.ranknum].data = msg.roles[j];
                    }
                }
            }
            return false;
        }
        return true;
    }

    #region 排行榜功能
    /// <summary>
    /// 请求排行榜
    /// </summary>
    /// <param name="Camp">排行榜分类</param>
    /// <param name="star">开始名名数</param>
    /// <param name="end">结束排名数</param>
    public void SendReqRankList(Int32 Camp,Int32 star,Int32 end)
    {
        // Camp is narrowed to a byte, so only its low 8 bits are sent: 260 goes out as 4. star and
        // end become the from and to ranks.
        NGReqRankList req = new NGReqRankList();
        req.type = (byte)Camp;
        req.from = (uint)star;
        req.to = (uint)end;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRankList>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)ClientMsg.NG_REQ_RANK, (int)RpcChannel.RPC_FORWARDCLIENT);
        stream = null;
        req=null;
    }
    /// <summary>
    /// 请求排行榜完成后回调
    /// </summary>
    /// <param name="data"></param>
    private void RetrunAckRankList(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRankList req = new NGAckRankList();
                CommonFunc.ReadMSGByStream<NGAckRankList>(req, data.buf);
                List<uint> hids = new List<uint>();
                // The first reply for a type creates its board.
                if (!mRankDatas.ContainsKey((Int32)req.type))
                {
                    RankProxy.MainRankDatas one = new RankProxy.MainRankDatas();
                    // total and selfscore overwrite the cached values only when non-zero, so a
                    // reply carrying 0 keeps the earlier value; a maxnum of 50 stays 50.
                    if (req.total != 0)
                    {
                        one.maxnum = req.total;
                    }
                    if (req.selfscore != 0)
                    {
                        one.mSelfScore = req.selfscore;
                    }
                    mRankDatas.Add((Int32)req.type, one);
                }
                else
                {
                    if (req.total != 0)
                    {
                        mRankDatas[(Int32)req.type].maxnum = req.total;
                    }

                    if (req.selfscore != 0)
                    {
                        mRankDatas[(Int32)req.type].mSelfScore = req.selfscore;
                    }
                }
                // Ranks not yet cached, cached without show info, or now listed with another
                // role or score are replaced and requested again; the others keep their show info.
                for (int i = 0; i < req.listdata.Count;i++ )
                {
                    if (!mRankDatas[(Int32)req.type].Dic.ContainsKey(req.listdata[i].rank))
                    {
                        RankProxy.RankDatas one = new RankProxy.RankDatas();
                        one.data = null;
                        one.rankid = req.listdata[i].uid;
                        one.ranknum = req.listdata[i].rank;
                        one.rankscord = req.listdata[i].score;
                        hids.Add(req.listdata[i].uid);
                        mRankDatas[(Int32)req.type].Dic.Add(one.ranknum, one);
                    }
                    else if (mRankDatas[(Int32)req.type].Dic[req.listdata[i].rank].data == null
                        || mRankDatas[(Int32)req.type].Dic[req.listdata[i].rank].rankid != req.listdata[i].uid
                        || mRankDatas[(Int32)req.type].Dic[req.listdata[i].rank].rankscord != req.listdata[i].score)
                    {
                        // Example: rank 3 is cached with uid 10, score 500 and show info; a new
                        // listing of uid 10 at score 520 replaces it with an empty row and puts 10
                        // into hids.
                        RankProxy.RankDatas one = new RankProxy.RankDatas();
                        one.data = null;
                        one.rankid = req.listdata[i].uid;
                        one.ud = req.listdata[i].ud;
                        one.ranknum = req.listdata[i].rank;
                        one.rankscord = req.listdata[i].score;
                        hids.Add(req.listdata[i].uid);
                        mRankDatas[(Int32)req.type].Dic[req.listdata[i].rank] = one;
                    }
                }
                // Show info is requested only for rows that were added or replaced, with the type
                // as sessionId so that SetShowInfo fills this board.
                if (hids.Count > 0)
                {
                    SendRolesShowInfo(hids,req.type);
                }
                // Posted before show info arrives, so rows listed in hids still have null data at
                // this point.
                SendNotification((Int32)ServiceEvent.NG_REQ_RANK_SUCCESS);

            }
            else
            {
                // Error replies are only logged; the cache is left as it was and no notification
                // is posted.
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

}
