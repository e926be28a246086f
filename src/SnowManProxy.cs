/*
 * Client-side state for a question activity, a star ranking with lineups, an exp exchange shop and
 * a card-choosing reward activity is built from game-server replies by two NetProxy classes. Each
 * proxy lists the reply ids it handles, and HandleMSG switches on those ids. Most replies are
 * decoded only when present with error code zero; the decoded data is stored in fields, then a
 * notification with the same id is raised so views can read the public properties. Send methods
 * encode requests to the game server. Two flows take two round trips: an empty question list leads
 * to reporting a locally drawn list, and a ranking reply leads to a lineup request that completes
 * the ranking list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using System.Xml.Serialization;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;
using System.Linq;

/// <summary>
/// Holds the question, ranking and exp shop state. Replies update the fields, and the handlers
/// themselves chain follow-up requests: reporting questions after an empty base reply, and
/// requesting lineups after a ranking reply.
/// </summary>
public class SnowManProxy : NetProxy
{
    /// <summary>
    /// Key passed to the base constructor; other code looks proxies up by such keys, as
    /// RetrieveProxy(PlayerProxy.NAME) does below.
    /// </summary>
    public static string NAME = "SnowManProxy";

    public SnowManProxy() : base(NAME)
    {
    }

    /// <summary>
    /// Static and never assigned in this class; it is only compared with haveAns to decide whether
    /// MENU_SNOWMAN_UPDATE_STATE is raised.
    /// </summary>
    public static bool haveAnsMainScene = true;

    /// <summary>
    /// Static flag set from the derived status on a base reply, cleared when a fresh question list
    /// is drawn, and set again by a successful answer reply.
    /// </summary>
    public static bool haveAns = true;

    NGAckSnowBaseInfo m_snowBaseInfo = null;
    public NGAckSnowBaseInfo SnowBaseInfo { get { return this.m_snowBaseInfo; } }

    /// <summary>
    /// Ids drawn locally while the server's list is empty. It must stay unchanged until the report
    /// reply arrives, because that reply copies it into SnowBaseInfo.ques.
    /// </summary>
    List<uint> msnowQuesList = new List<uint>();

    NGAckSnowAwsQuestion m_curAnsResult = null;
    public NGAckSnowAwsQuestion CurAnsResult { get { return this.m_curAnsResult; } }

    /// <summary>
    /// Question id the views are working on. This class only reads it: start and answer replies for
    /// any other id are not published.
    /// </summary>
    public uint curAnsQuesID;

    public NGAckGetStarRank m_SnowRank;
    public NGAckGetStarRank SnowRank { get { return this.m_SnowRank; } }

    public List<GetStarRankInfo> m_SnowRankinfoList;
    public List<GetStarRankInfo> SnowRankinfoList { get { return this.m_SnowRankinfoList; } }
    /// <summary>
    /// Rank rows keyed by uid, so that lineup replies can be attached by roleId. It is rebuilt on
    /// every ranking reply.
    /// </summary>
    Dictionary<uint, GetStarRankInfo> mSnowRankinfoDic = new Dictionary<uint, GetStarRankInfo>();
    /// <summary>
    /// Pairs one rank row with its lineup. roleform keeps its default empty object if no lineup
    /// entry arrives for that uid.
    /// </summary>
    public class GetStarRankInfo
    {
        public TGetStarRank roleRank = new TGetStarRank();
        public ShowInfoWithFormsList roleform = new ShowInfoWithFormsList();
    }

    NGAckExpShopInfo m_expShopInfo;
    public NGAckExpShopInfo ExpShopInfo { get { return this.m_expShopInfo; } }

    /// <summary>
    /// Per-item copies of the exchange table with remaining counts, rebuilt on each shop info
    /// reply.
    /// </summary>
    public List<Exchange> m_expShopList = new List<Exchange>();

    /// <summary>
    /// Reply ids handled by HandleMSG below; the same list instance is returned on every call.
    /// </summary>
    List<int> mListMSGInterests = new List<int>
    {
        (int)MsgID.MSGID_GS2CLT_ACK_SNOW_BASE,
        (int)MsgID.MSGID_GS2CLT_ACK_SNOW_START_QUES,
        (int)MsgID.MSGID_GS2CLT_ACK_SNOW_REPORT_QUES,
        (int)MsgID.MSGID_GS2CLT_ACK_SNOW_AWS_QUES,
        (int)MsgID.MSGID_GS2CLT_ACK_GET_STARRANK,

        (int)RoleFormsMsgID.MSGID_GS2CLT_ACK_ROLE_FORMS_INFO,

        (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO,
        (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO_SUCCESS,
    };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    /// True when the player's level is at least the number held in config entry 1. For example,
    /// Value "20" and level 25 give true. It returns false if either object is missing, and
    /// int.Parse throws if Value is not an integer.
    /// </summary>
    public bool IsOpen()
    {
        var output = DBStore.instance.getSnowmanBase(1);
        var player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (output != null && player != null)
        {
            return player.level >= int.Parse(output.Value);
        }

        return false;
    }

    public override void HandleMSG(INotification notification)
    {
        NetEventData data = new NetEventData();
        data = notification.Body as NetEventData;

        switch (notification.ID)
        {
            case (int)MsgID.MSGID_GS2CLT_ACK_SNOW_BASE://获取雪人基础信息
                {
                    if (data != null && data.head.uMsgErrno == 0)
                    {
                        var msg = new NGAckSnowBaseInfo();
                        CommonFunc.ReadMSGByStream<NGAckSnowBaseInfo>(msg, data.buf);
                        m_snowBaseInfo = msg;
                        // Default draw size. TryParse below overwrites it, setting 0 when the
                        // config value is not an integer, in which case no ids are drawn.
                        int count = 10;
                        if (m_snowBaseInfo.ques == null || m_snowBaseInfo.ques.Count == 0)
                        {
                            // Status 4 marks a list that has been drawn but not yet reported. No
                            // notification is raised on this path; views refresh when the report
                            // reply arrives.
                            m_snowBaseInfo.status = 4;
                            haveAns = false;
                            msnowQuesList.Clear();
                            var guizeConfig = DBStore.instance.getSnowmanBase(5);
                            int.TryParse(guizeConfig.Value, out count);
                            for (int i = 0; i < count; i++)
                            {
                                // Unity's integer Random.Range excludes its upper bound, so with a
                                // 30-entry question table the ids range from the fixed offset plus
                                // 1 to the offset plus 29.
                                uint ques = (uint)(UnityEngine.Random.Range(1, DBStore.instance.mSnowmanQuestionDic.Count) + 11000000);
                                // A drawn id that is already in the list is drawn again, until it
                                // is new or the table has no unused ids left.
                                while (msnowQuesList.Contains(ques) && msnowQuesList.Count < DBStore.instance.mSnowmanQuestionDic.Count - 1)
                                {
                                    ques = (uint)(UnityEngine.Random.Range(1, DBStore.instance.mSnowmanQuestionDic.Count) + 11000000);
                                }
                                // Once every id is used, the while loop stops with a duplicate; it
                                // is dropped here, so the list can hold fewer than count ids.
                                if (!msnowQuesList.Contains(ques))
                                {
                                    msnowQuesList.Add(ques);
                                }
                            }
                            SendReqSnowReportQues((ushort)count, msnowQuesList);
                        }
                        else
                        {
                            // Sorting makes the position of curquestid its rank in ascending id
                            // order. For example, ques [12, 5, 8] with curquestid 8 becomes [5, 8,
                            // 12] and index 2; with server status 2 this gives status 2.
                            m_snowBaseInfo.ques.Sort();
                            int index = 0;
                            for (int i = 0; i < m_snowBaseInfo.ques.Count; i++)
                            {
                                if (m_snowBaseInfo.ques[i] == m_snowBaseInfo.curquestid)
                                {
                                    index = i + 1;
                                    break;
                                }
                            }
                            // Status is derived from that position and the server status. If the
                            // current id is not found, or only the first question is reached
                            // without status 2, the result is 1. The last position with status 2
                            // gives 3, and anything else gives 2.
                            if (index == 0)
                            {
                                m_snowBaseInfo.status = 1;
                            }
                            else if (index == 1 && m_snowBaseInfo.status != 2)
                            {
                                m_snowBaseInfo.status = 1;
                            }
                            else if (index == m_snowBaseInfo.ques.Count && m_snowBaseInfo.status == 2)
                            {
                                m_snowBaseInfo.status = 3;
                            }
                            else
                            {
                                m_snowBaseInfo.status = 2;
                            }
                            if (m_snowBaseInfo.status == 2 || m_snowBaseInfo.status == 3)
                            {
                                haveAns = true;
                            }
                            else
                            {
                                haveAns = false;
                            }
                            // Raises the menu update only when haveAns now differs from the
                            // main-scene flag.
                            if (SnowManProxy.haveAnsMainScene != SnowManProxy.haveAns)
                            {
                                SendNotification((int)NotifyID.MENU_SNOWMAN_UPDATE_STATE);
                            }
                            // Views are refreshed through this notification after the status has
                            // been rewritten.
                            SendNotification((int)MsgID.MSGID_GS2CLT_ACK_SNOW_BASE);
                        }    
                    }
                }
                break;

            case (int)MsgID.MSGID_GS2CLT_ACK_SNOW_REPORT_QUES://上报题目请求返回
                {
                    if (data != null && data.head.uMsgErrno == 0)
                    {
                        // Relies on m_snowBaseInfo from the earlier base reply that triggered the
                        // report. The local list replaces the server list, and status 1 is set
                        // before re-raising the base notification so views read the new state.
                        m_snowBaseInfo.status = 1;
                        m_snowBaseInfo.ques.Clear();
                        m_snowBaseInfo.ques.AddRange(msnowQuesList);
                        m_snowBaseInfo.ques.Sort();
                        SendNotification((int)MsgID.MSGID_GS2CLT_ACK_SNOW_BASE);
                    }
                }
                break;

            case (int)MsgID.MSGID_GS2CLT_ACK_SNOW_START_QUES://开始答题请求返回
                {
                    if (data != null && data.head.uMsgErrno == 0)
                    {
                        var msg = new NGTAckSnowStartQuestion();
                        CommonFunc.ReadMSGByStream<NGTAckSnowStartQuestion>(msg, data.buf);
                        // A start reply for a question other than curAnsQuesID is only logged, so
                        // views are not told to start it.
                        if (msg.questionid == curAnsQuesID)
                        {
                            SendNotification((int)MsgID.MSGID_GS2CLT_ACK_SNOW_START_QUES);
                        }
                        else
                        {
                            Debug.Log("-----题目ID不匹配-------");
                        }
                    }
                }
                break;

            case (int)MsgID.MSGID_GS2CLT_ACK_SNOW_AWS_QUES:
                {
                    if (data != null)
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            var msg = new NGAckSnowAwsQuestion();
                            CommonFunc.ReadMSGByStream<NGAckSnowAwsQuestion>(msg, data.buf);
                            // Any successful answer reply means at least one answer exists, so the
                            // flag is raised and the menu refreshed if it differs from the
                            // main-scene flag.
                            if (!haveAns)
                            {
                                haveAns = true;
                                if (SnowManProxy.haveAnsMainScene != SnowManProxy.haveAns)
                                {
                                    SendNotification((int)NotifyID.MENU_SNOWMAN_UPDATE_STATE);
                                }
                            }
                            if (msg.questionid == curAnsQuesID)
                            {
                                m_curAnsResult = msg;
                                SendNotification((int)MsgID.MSGID_GS2CLT_ACK_SNOW_AWS_QUES);
                            }
                        }
                        else
                        {
                            // On an error code the body is still decoded and stored when the id
                            // matches, and the answer notification is raised in either case, so
                            // views always hear back.
                            var msg = new NGAckSnowAwsQuestion();
                            CommonFunc.ReadMSGByStream<NGAckSnowAwsQuestion>(msg, data.buf);
                            if (msg.questionid == curAnsQuesID)
                            {
                                m_curAnsResult = msg;
                                SendNotification((int)MsgID.MSGID_GS2CLT_ACK_SNOW_AWS_QUES);
                            }
                            SendNotification((int)MsgID.MSGID_GS2CLT_ACK_SNOW_AWS_QUES);
                        }
                        
                    }
                }
                break;

            case (int)MsgID.MSGID_GS2CLT_ACK_GET_STARRANK://雪人之星排行榜返回
                {
                    if (data != null && data.head.uMsgErrno == 0)
                    {
                        var msg = new NGAckGetStarRank();
                        CommonFunc.ReadMSGByStream<NGAckGetStarRank>(msg, data.buf);
                        m_SnowRank = msg;
                        // Entries from the previous ranking are dropped. If a uid repeats in
                        // starrankList, the later row wins.
                        mSnowRankinfoDic.Clear();
                        foreach(var x in msg.starrankList) {
                            GetStarRankInfo _temp = new GetStarRankInfo();
                            _temp.roleRank = x;
                            mSnowRankinfoDic[x.uid] = _temp;
                        }
                        var forms = new List<RoleFormReqForms>();
                        for (int i = 0; i < msg.starrankList.Count; i++)
                        {
                            RoleFormReqForms form = new RoleFormReqForms();
                            form.dwUserId = msg.starrankList[i].uid;
                            // Uid 0 rows stay in the dictionary but are left out of the lineup
                            // request.
                            if (form.dwUserId != 0) forms.Add(form);
                        }
                        // The constant is sent as the session id and checked in the lineup reply,
                        // so lineup replies with another session id are ignored here. The last
                        // argument sets byShowInfoOnly to 1.
                        SendReqFormsInfoList(852226, forms, 1);
                    }
                }
                break;
            case (int)RoleFormsMsgID.MSGID_GS2CLT_ACK_ROLE_FORMS_INFO://排行榜阵容信息返回
                {
                    if (data != null && data.head.uMsgErrno == 0)
                    {
                        var msg = new NGAckRoleFormsInfo();
                        CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(msg, data.buf);
                        // The ranking list is only published from here, so a ranking reply without
                        // a matching lineup reply raises no ranking notification.
                        if (msg.dwSessionId == 852226)
                        {
                            foreach(var x in msg.vecShowInfoWithForms) {
                                // Lineups for roles not in the current ranking are skipped, which
                                // also keeps the indexer below from throwing.
                                if (!mSnowRankinfoDic.ContainsKey(x.showInfo.roleId)) continue;
                                for (int i = 0; i < x.vecFormDetial.Count; i++)
                                {
                                    for (int j = 0; j < x.vecFormDetial[i].heros.Count; j++)
                                    {
                                        // A hero with no fashion id gets its tid instead. This
                                        // edits the decoded reply object that is then stored.
                                        if (x.vecFormDetial[i].heros[j].dwFashionId == 0)
                                        {
                                            x.vecFormDetial[i].heros[j].dwFashionId = x.vecFormDetial[i].heros[j].tid;
                                        }
                                    }
                                }
                                mSnowRankinfoDic[x.showInfo.roleId].roleform = x;
                            }
                            // The old list instance is emptied before being replaced, so any
                            // holder of the previous reference sees it empty.
                            if (m_SnowRankinfoList != null)
                                m_SnowRankinfoList.Clear();
                            // The order comes from enumerating the dictionary values; no sort is
                            // applied here.
                            m_SnowRankinfoList = new List<GetStarRankInfo>(mSnowRankinfoDic.Values);
                            SendNotification((int)MsgID.MSGID_GS2CLT_ACK_GET_STARRANK);
                        }
                    }
                }
                break;

            case (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO:
                {
                    if (data != null && data.head.uMsgErrno == 0)
                    {
                        var msg = new NGAckExpShopInfo();
                        CommonFunc.ReadMSGByStream<NGAckExpShopInfo>(msg, data.buf);
                        m_expShopInfo = msg;
                        m_expShopList.Clear();
                        // Every table entry is copied into a new Exchange so that subtracting
                        // purchases leaves the table entries unchanged.
                        Dictionary<int, Exchange> _templist = DBStore.instance.ExchangeDic();
                        foreach(var x in _templist.Values)
                        {
                            Exchange _temp = new Exchange();
                            _temp.ID = x.ID;
                            _temp.CostValue = x.CostValue;
                            _temp.Count = x.Count;
                            _temp.ShopID = x.ShopID;
                            _temp.ShopItemID = x.ShopItemID;
                            for (int i = 0; i < m_expShopInfo.itemList.Count; i++)
                            {
                                if (_temp.ShopItemID == m_expShopInfo.itemList[i].shopitemid)
                                {
                                    // Remaining count is the table count minus what was bought,
                                    // clamped at zero. Count 5 with hadbuycount 3 gives 2; with
                                    // hadbuycount 7 it gives -2, which becomes 0.
                                    _temp.Count -= (int)m_expShopInfo.itemList[i].hadbuycount;
                                    if (_temp.Count <= 0)
                                    {
                                        _temp.Count = 0;
                                    }
                                }
                            }
                            m_expShopList.Add(_temp);
                        }

                        SendNotification((int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO);
                    }
                }
                break;

            // Only relays success; no shop state is changed, so views must request shop info again
            // to see new counts.
            case (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO_SUCCESS:
                {
                    if (data != null && data.head.uMsgErrno == 0)
                    {
                        SendNotification((int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO_SUCCESS);
                    }
                    break;
                }
        }
    }

    //发送雪人基础信息
    public static void SendReqSnowBaseInfo()
    {
        // Sends with no body; the reply is handled in the MSGID_GS2CLT_ACK_SNOW_BASE case.
        Game.GetNetManager().SendProtocolToGS(null,
            (int)MsgID.MSGID_CLT2GS_REQ_SNOW_BASE,
            GameNetManager.EncodeFlag_Net);
    }

    //上报冬日题目
    private static void SendReqSnowReportQues(ushort listSize, List<uint> ques)
    {
        // listSize is not written into the message; only the id list is sent.
        var msg = new NGReqSnowReportQues();
        msg.ques.AddRange(ques);

        var stream = CommonFunc.GetMSGStream<NGReqSnowReportQues>(msg);
        Game.GetNetManager().SendProtocolToGS(stream,
            (int)MsgID.MSGID_CLT2GS_REQ_SNOW_REPORT_QUES, GameNetManager.EncodeFlag_Net);

        stream = null;
        msg = null;
    }

    //开始答题
    public static void SendReqSnowStartQuestion(uint quesionId)
    {
        // Callers should set curAnsQuesID to the same id first, or the start reply is only logged.
        var msg = new NGReqSnowStartQuestion();
        msg.questionid = quesionId;

        var stream = CommonFunc.GetMSGStream<NGReqSnowStartQuestion>(msg);
        Game.GetNetManager().SendProtocolToGS(stream,
            (int)MsgID.MSGID_CLT2GS_REQ_SNOW_START_QUES, GameNetManager.EncodeFlag_Net);

        stream = null;
        msg = null;
    }

    //回答
    public static void SendReqSnowAwsQuestion(uint quesionId, uint answerId)
    {
        // The answer reply is stored only if curAnsQuesID still equals quesionId when it arrives.
        var msg = new NGReqSnowAwsQuestion();
        msg.questionid = quesionId;
        msg.anwsid = answerId;

        var stream = CommonFunc.GetMSGStream<NGReqSnowAwsQuestion>(msg);
        Game.GetNetManager().SendProtocolToGS(stream,
            (int)MsgID.MSGID_CLT2GS_REQ_SNOW_AWS_QUES, GameNetManager.EncodeFlag_Net);

        stream = null;
        msg = null;
    }

    //雪人之星排行榜
    public static void SendReqSnowRank(uint pageIndex)
    {
        // The reply triggers a lineup request, and the ranking notification is raised only after
        // that request's reply.
        var msg = new NGReqGetStarRank();
        msg.pageindex = pageIndex;

        var stream = CommonFunc.GetMSGStream<NGReqGetStarRank>(msg);
        Game.GetNetManager().SendProtocolToGS(stream,
            (int)MsgID.MSGID_CLT2GS_REQ_GET_STARRANK, GameNetManager.EncodeFlag_Net);

        stream = null;
        msg = null;
    }

    //排行榜阵容信息
    private static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        // The ids are copied one by one into vecUserId together with the session id that the reply
        // handler checks.
        var msg = new NGReqRoleFormsInfo();
        msg.dwSessionId = dwSessionId;
        msg.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            msg.vecUserId.Add(forms[i]);
        }
        
        var stream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(msg);
        Game.GetNetManager().SendProtocolToGS(stream,
            (int)RoleFormsMsgID.MSGID_CLT2GS_REQ_ROLE_FORMS_INFO, GameNetManager.EncodeFlag_Net);

        msg = null;
        stream = null;
    }

    //经验兑换商店信息
    public static void SendReqExpShopInfo()
    {
        // Sends with no body; the reply rebuilds m_expShopList.
        Game.GetNetManager().SendProtocolToGS(null,
            (int)MsgID.MSGID_CLT2GS_REQ_EXPSHOP_INFO,
            GameNetManager.EncodeFlag_Net);
    }

    //经验兑换
    public static void SendReqExpShoping(uint id, uint count)
    {
        // The success reply raises MSGID_GS2CLT_ACK_EXPSHOP_INFO_SUCCESS without refreshing shop
        // counts.
        var msg = new NGReqExpShoping();
        msg.unItemID = id;
        msg.count = count;
        var stream = CommonFunc.GetMSGStream<NGReqExpShoping>(msg);
        Game.GetNetManager().SendProtocolToGS(stream,
            (int)MsgID.MSGID_CLT2GS_REQ_EXPSHOP_INFO_SUCCESS, GameNetManager.EncodeFlag_Net);

        stream = null;
        msg = null;
    }
}

/// <summary>
/// Keeps base data and reward results for a card-choosing activity and relays its three replies to
/// views as notifications with matching ids.
/// </summary>
public class TalentChooseCardProxy : NetProxy
{
    public static string NAME = "TalentChooseCardProxy";

    public TalentChooseCardProxy() : base(NAME)
    {
    }

    List<int> mListMSGInterests = new List<int>
    {
        (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_DATA,
        (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift,
        (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_CLEANUP,
    };

    /// <summary>
    /// Last successful base reply; null until one arrives.
    /// </summary>
    public GSTAckExtractGiftBaseInfo mNGAckTalentChooseCardBaseInfo;//活动信息
    /// <summary>
    /// Merged by item id on each base reply. Ids missing from a later reply keep their old entries,
    /// since the dictionary is never cleared.
    /// </summary>
    public Dictionary<uint, TExtractGiftItem> mTalentChooseCardBaseList = new Dictionary<uint, TExtractGiftItem>();//卡牌基础信息列表
    public List<TExtGiftRwd> mChooseCardAwardList = new List<TExtGiftRwd>();//选牌领奖列表
    /// <summary>
    /// Type of the last successful choose reply; error replies leave it unchanged.
    /// </summary>
    public int curType;

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;

        switch (notification.ID)
        {
            case (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_DATA://选牌基础信息返回
                ReturnAckTalentChooseCardBaseInfo(data);
                break;
            case (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift:
                ReturnAckChooseCard(data);
                break;
            case (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_CLEANUP:
                ReturnAckReset(data);
                break;
        }
    }

    /// <summary>
    /// Stores the flag on the window class, asks the bag proxy for its lucky request when that
    /// proxy is registered, then requests the base data.
    /// </summary>
    public void SendReqTalentChooseCardBaseInfo(bool isReqTalentCoin = false)
    {
        TalentChooseCardWnd.isReqTalentCoin = isReqTalentCoin;
        //活动道具数
        var proxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (proxy != null)
        {
            proxy.SendReqLucky();
        }
        Game.GetNetManager().SendProtocolToGS(null,
           (int)MsgID.MSGID_CLT2GS_REQ_ExtractGift_DATA,
           GameNetManager.EncodeFlag_Net);
    }

    private void ReturnAckTalentChooseCardBaseInfo(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)//正常返回
        {
            var msg = new GSTAckExtractGiftBaseInfo();
            CommonFunc.ReadMSGByStream<GSTAckExtractGiftBaseInfo>(msg, data.buf);
            mNGAckTalentChooseCardBaseInfo = msg;

            var playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The server score overwrites the player's talentCoin, so other readers of
            // playerBaseInfo see the new value.
            playerProxy.playerBaseInfo.talentCoin = (int)msg.exgiftscore;

            msg.extractlist.ForEach(x =>
                {
                    mTalentChooseCardBaseList[x.id] = x;
                });

            SendNotification((int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_DATA);
        }
    }

    public void SendReqChooseCard(byte type, int specialitem)
    {
        var msg = new GSTReqExtractGift();
        msg.type = type;
        msg.specialitem = (uint)specialitem;

        var stream = CommonFunc.GetMSGStream<GSTReqExtractGift>(msg);
        Game.GetNetManager().SendProtocolToGS(stream,
            (int)MsgID.MSGID_CLT2GS_REQ_ExtractGift,
            GameNetManager.EncodeFlag_Net);

        stream = null;
        msg = null;
    }

    private void ReturnAckChooseCard(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)   //正常返回
            {
                var msg = new GSTAckExtractGift();
                CommonFunc.ReadMSGByStream<GSTAckExtractGift>(msg, data.buf);
                // The old reward list is emptied and then replaced by the decoded list, so holders
                // of the old reference see it empty.
                curType = (int)msg.type;
                mChooseCardAwardList.Clear();
                mChooseCardAwardList = msg.rewardlist;
                SendNotification((int)MsgID.MSGID_GS2CLT_ACK_ExtractGift);
            }
            else
            {
                // Error and missing-data replies still raise the notification, leaving an empty
                // reward list for views to read.
                mChooseCardAwardList.Clear();
                SendNotification((int)MsgID.MSGID_GS2CLT_ACK_ExtractGift);
            }
        }
        else
        {
            mChooseCardAwardList.Clear();
            SendNotification((int)MsgID.MSGID_GS2CLT_ACK_ExtractGift);
        }
    }

    public void SendReqReset()
    {
        Game.GetNetManager().SendProtocolToGS(null,
           (int)MsgID.MSGID_CLT2GS_REQ_ExtractGift_CLEANUP,
           GameNetManager.EncodeFlag_Net);
    }

    /// <summary>
    /// Only relays a successful reset; no local state is cleared here.
    /// </summary>
    private void ReturnAckReset(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)   //正常返回
        {
            SendNotification((int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_CLEANUP);
        }
    }
}
