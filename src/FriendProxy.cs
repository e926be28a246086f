/*
 * Keeps the client's copy of friend state (the friend list, recommendations, incoming
 * applications, the last search result and the friend heroes that can be employed) in step with
 * the game server. HandleMSG sends each acknowledgment or server notification to a handler by
 * message code. Each handler decodes the buffer, updates the uid-keyed collections and usually
 * re-sends the same code as a notification for views. The static SendReq methods send requests,
 * and several record the target uid and a UIDType in static fields, which the matching
 * acknowledgment handler compares against before it applies the result. Friend data arrives as a
 * chain: the friend list, then employ data, then an observe request for friends still under the
 * fight limit, which fills the employable-hero list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SanGuo.Protocol;
using SanGuo.DB;

/// <summary>
/// NAME is passed to the base constructor and is the key that other code uses with
/// Facade.RetrieveProxy to find this proxy.
/// </summary>
public class FriendProxy : NetProxy
{
    public static string NAME = "FriendProxy";
    public FriendProxy() : base(NAME)
    {
        // ListMSGInterests returns these codes, and HandleMSG has a case for each of them, so a
        // new server message needs both an entry here and a case in the switch.
        mListMSGInterests = new List<int> { (int)EGameCode.AckFriendData, (int)EGameCode.AckFriendGetrefs, (int)EGameCode.AckFriendPayrefs,
            (int)EGameCode.AckFriendInvite, (int)EGameCode.AckFriendReply, (int)EGameCode.AckFriendDelete, (int)EGameCode.AckFriendRecvs,
            (int)EGameCode.AckFriendSearch, (int)EGameCode.AckEmployData, (int)EGameCode.AckEmployObserve, (int)EGameCode.AckEmployChange,
            (int)EGameCode.AckEmployForm, (int)EGameCode.AckFriendLoad, (int)EGameCode.FriendRefuseNtf, (int)EGameCode.FriendInviteNtf,
            (int)EGameCode.FriendNewNtf, (int)EGameCode.FriendStatusNtf, (int)EGameCode.FriendDeleteNtf, (int)EGameCode.FriendDataNtf,
            (int)EGameCode.FriendRefsNtf, (int)EGameCode.FriendResetNtf, (int)EGameCode.FriendRefreshEmployAutomatically };
    }
    #region PROPERTY
    /// <summary>
    /// These three flags are set to true when the first successful response of each kind is
    /// handled, and no code shown resets them. FriendWnd.OnOpen reads IsRecvFriendData to decide
    /// whether the window can be shown at once.
    /// </summary>
    private bool m_isRecvFriendData = false;
    private bool m_isRecvRefsData = false;
    private bool m_isRecvApplyData = false;
    /// <summary>
    /// Copied from resetrefscnt in friend-data and pay-refs acknowledgments, and set to zero by
    /// FriendResetNtf.
    /// </summary>
    public uint useRefsTimes = 0;
    /// <summary>
    /// All four dictionaries are keyed by the other player's uid, so a duplicate uid in a server
    /// list keeps only the last record.
    /// </summary>
    private Dictionary<uint, NGTFriend> m_friendDic = new Dictionary<uint, NGTFriend>();//key==uid
    private Dictionary<uint, NGTFriend> m_refDic = new Dictionary<uint, NGTFriend>();//key==uid
    private Dictionary<uint, NGTInviter> m_applyDic = new Dictionary<uint, NGTInviter>();//key==uid
    /// <summary>
    /// Filled only by FriendNewNtf, and only with the first record seen for each uid. The public
    /// setters let callers replace or empty it.
    /// </summary>
    private Dictionary<uint, NGTFriend> m_tempApplyDic = new Dictionary<uint, NGTFriend>();//key==uid
    private Dictionary<uint, NGTFriendIDName> m_tempApplyRefuseDic = new Dictionary<uint, NGTFriendIDName>();//key==uid
    /// <summary>
    /// The last search result whose uid matched the searched uid. Its flag is set to 1 after an
    /// acknowledged invite and back to 0 when that friend is deleted.
    /// </summary>
    private NGTFriend m_searchFri = null;
    /// <summary>
    /// Null until the first successful AckEmployData. handleAckEmployChange and ClearFriendHero
    /// dereference it without a null check.
    /// </summary>
    private NGAckEmployData m_empolyData = null;
    /// <summary>
    /// Holds one entry per uid, because observe results update an existing entry instead of adding
    /// a second one. use becomes true once that friend's fight count reaches the configured limit.
    /// </summary>
    private List<FriendEmployHero> m_frEmployHero = new List<FriendEmployHero>();
    /// <summary>
    /// The uids from the last successful employ-form acknowledgment. ClearFriendHero counts a fight
    /// for each of them and then empties the list.
    /// </summary>
    private List<ulong> fightPlayerList = new List<ulong>();
    /// <summary>
    /// Rebuilt on each employ-data acknowledgment from the friend uids, minus those at or over the
    /// fight limit.
    /// </summary>
    private List<uint> fightPlayerIDList = new List<uint>();
    /// <summary>
    /// These fields are static so that the static SendReq methods can record the pending request.
    /// handleReplyUID is kept apart from handleFriendUID, so a reply can be matched even while an
    /// invite, delete, search or employ change is outstanding.
    /// </summary>
    private static uint handleReplyUID;
    private static uint handleFriendUID;
    private static UIDType UIDtype = UIDType.Apply;
    /// <summary>
    /// Incremented by invite and new-friend notifications, each followed by an AddRemindMsg
    /// notification. Nothing shown here decrements it.
    /// </summary>
    public int notReadNtyCount = 0;
    #endregion

    #region GETER SETTER
    public Dictionary<uint, NGTFriend> FriendDic {
        get { return m_friendDic; }
    }
    public Dictionary<uint, NGTFriend> RefDic {
        get { return m_refDic; }
    }
    public Dictionary<uint, NGTInviter> ApplyDic {
        get { return m_applyDic; }
    }
    public Dictionary<uint, NGTFriend> TempApplyDic {
        get { return m_tempApplyDic; }
        set { m_tempApplyDic = value; }
    }
    public Dictionary<uint, NGTFriendIDName> TempApplyRefuseDic {
        get { return m_tempApplyRefuseDic; }
        set { m_tempApplyRefuseDic = value; }
    }
    public NGTFriend SearchFri {
        get { return m_searchFri; }
    }
    public NGAckEmployData EmpolyData {
        get { return m_empolyData; }
    }
    public List<FriendEmployHero> FrEmployHero {
        get { return m_frEmployHero; }
    }
    public bool IsRecvFriendData {
        get { return m_isRecvFriendData; }
    }
    public bool IsRecvRefsData {
        get { return m_isRecvRefsData; }
    }
    public bool IsRecvApplyData {
        get { return m_isRecvApplyData; }
    }
    #endregion
    #region FUNCTION
    private List<int> mListMSGInterests;
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool IsOpen()
    {
        // The feature opens once the player's level is at least the FriendOpenLevel config value,
        // parsed as an int. For example, with a value of "12", level 12 returns true and level 11
        // returns false. The method returns false when the config row or PlayerProxy is missing,
        // and int.Parse throws if Value is not numeric.
        RoleBase roleOpenLvData = DBStore.instance.getRoleBase((int)EMessageCode.FriendOpenLevel);
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (roleOpenLvData != null && playerProxy != null)
        {
            return playerProxy.level >= int.Parse(roleOpenLvData.Value);
        }
        return false;
    }
    /// <summary>
    //  通知处理
    /// </summary>
    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        // Bodies that are not NetEventData are ignored. Every handler reads head.uMsgErrno and buf
        // from this object.
        NetEventData data = notification.Body as NetEventData;
        if (data != null)
        {
            switch ((EGameCode)notification.ID)
            {
                case EGameCode.AckFriendData:
                    handleAckFriendData(data);
                    break;
                case EGameCode.AckFriendGetrefs:
                    handleAckFriendGetrefs(data);
                    break;
                case EGameCode.AckFriendPayrefs:
                    handleAckFriendPayrefs(data);
                    break;
                case EGameCode.AckFriendInvite:
                    handleAckFriendInvite(data);
                    break;
                case EGameCode.AckFriendReply:
                    handleAckFriendReply(data);
                    break;
                case EGameCode.AckFriendDelete:
                    handleAckFriendDelete(data);   
                    break;
                case EGameCode.AckFriendRecvs:
                    handleAckFriendRecvs(data);      
                    break;
                case EGameCode.AckFriendSearch:
                    handleAckFriendSearch(data);      
                    break;                                          
                case EGameCode.AckEmployData:
                    handleAckEmployData(data);      
                    break;
                case EGameCode.AckEmployObserve:
                    handleAckEmployObserve(data);      
                    break;
                case EGameCode.AckEmployChange:
                    handleAckEmployChange(data);      
                    break;
                case EGameCode.AckEmployForm:
                    HandleAckEmployForm(data);      
                    break;

                case EGameCode.AckFriendLoad:
                    // A successful load triggers two requests: the friend-list chain and the
                    // application list with latesttime 0. Each of their acknowledgments replaces
                    // the stored collection.
                    if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
                    {
                        SendReqFriendData();
                        SendReqFriendRecvs(0);
                    }
                    break;
                case EGameCode.FriendRefuseNtf:
                    handleFriendRefuseNtf(data);
                    break;
                case EGameCode.FriendInviteNtf:
                    handleFriendInviteNtf(data);
                    break;
                case EGameCode.FriendNewNtf:
                    handleFriendNewNtf(data);
                    break;
                case EGameCode.FriendStatusNtf:
                    handleFriendStatusNtf(data);
                    break;
                case EGameCode.FriendDeleteNtf:
                    handleFriendDeleteNtf(data);
                    break;
                case EGameCode.FriendDataNtf:
                    handleFriendDataNtf(data);
                    break;
                case EGameCode.FriendRefsNtf:
                    handleFriendRefsNtf(data);
                    break;
                case EGameCode.FriendResetNtf:
                    handleFriendResetNtf(data);
                    break;

                // This server push re-runs the same chain as the initial load: friend data, then
                // employ data, then observe.
                case EGameCode.FriendRefreshEmployAutomatically:
                    SendReqFriendData();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    //  处理好友数据
    /// </summary>
    private void handleAckFriendData(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            // The friend list is replaced as a whole, not merged. No AckFriendData notification is
            // sent here: handleAckEmployData sends it and sets IsRecvFriendData, so views are told
            // only after the employ data for these friends has arrived.
            NGAckFriendData dataInfo = new NGAckFriendData();
            CommonFunc.ReadMSGByStream<NGAckFriendData>(dataInfo, data.buf);
            m_friendDic.Clear();
            foreach (NGTFriend item in dataInfo.friendsList)
            {
                m_friendDic[item.idnm.uid] = item;
            }
            useRefsTimes = dataInfo.resetrefscnt;
            SendReqEmployData();
        }
    }
    /// <summary>
    //  处理好友推荐
    /// </summary>
    private void handleAckFriendGetrefs(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            // Replaces the recommendation list as a whole, marks recommendations as received and
            // tells views.
            NGAckFriendGetRefs dataInfo = new NGAckFriendGetRefs();
            CommonFunc.ReadMSGByStream<NGAckFriendGetRefs>(dataInfo, data.buf);
            m_refDic.Clear();
            foreach (NGTFriend item in dataInfo.refList)
            {
                m_refDic[item.idnm.uid] = item;
            }
            m_isRecvRefsData = true;
            this.SendNotification((int)EGameCode.AckFriendGetrefs);
        }
    }
    /// <summary>
    //  重置好友推荐
    /// </summary>
    private void handleAckFriendPayrefs(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            // Same replacement as handleAckFriendGetrefs, but it also takes the updated reset
            // count from the server.
            NGAckFirendRefs dataInfo = new NGAckFirendRefs();
            CommonFunc.ReadMSGByStream<NGAckFirendRefs>(dataInfo, data.buf);
            m_refDic.Clear();
            foreach (NGTFriend item in dataInfo.refsList)
            {
                m_refDic[item.idnm.uid] = item;
            }
            useRefsTimes = dataInfo.resetrefscnt;
            this.SendNotification((int)EGameCode.AckFriendPayrefs);
        }
    }
    /// <summary>
    //  处理添加申请
    /// </summary>
    private void handleAckFriendInvite(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGReqAckFriendInvite dataInfo = new NGReqAckFriendInvite();
            CommonFunc.ReadMSGByStream<NGReqAckFriendInvite>(dataInfo, data.buf);
            // The result is applied only when the most recent tracked request is an invite to this
            // same uid. Flag 1 is written to the recommendation entry and to the search result,
            // because both can show the same player.
            if (UIDtype == UIDType.Apply && dataInfo.uid == handleFriendUID)
            {
                if (m_refDic.ContainsKey(handleFriendUID))
                {
                    m_refDic[handleFriendUID].flag = 1;//添加成功
                }
                if (m_searchFri != null && m_searchFri.idnm.uid == handleFriendUID)
                {
                    m_searchFri.flag = 1;//添加成功
                }
                this.SendNotification((int)EGameCode.AckFriendInvite);
                Facade.SendNotification((int)EGameCode.TipToGuid, Game.GetLanguageByKey("Friend00015"));
            }
        }
    }
    /// <summary>
    //  处理回复（b重要）
    /// </summary>
    private void handleAckFriendReply(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGReqAckFriendReply dataInfo = new NGReqAckFriendReply();
            CommonFunc.ReadMSGByStream<NGReqAckFriendReply>(dataInfo, data.buf);

            // Matched against the uid of the last SendReqFriendReply. UIDtype is not consulted
            // here, so a reply is matched even after other requests have changed it.
            if (dataInfo.uid == handleReplyUID)
            {
                switch ((NG_OPREPLY)dataInfo.cmd)
                {
                    case NG_OPREPLY.NG_OPREPLY_OK:
                        // When the uid is not yet a friend, it must still be in m_applyDic,
                        // because the indexer on the next line throws KeyNotFoundException for a
                        // missing key. The inviter record is moved into the friend list.
                        if (!m_friendDic.ContainsKey(handleReplyUID))
                        {
                            m_friendDic[handleReplyUID] = m_applyDic[handleReplyUID].inviter;
                        }
                        if (m_applyDic.ContainsKey(handleReplyUID))
                        {
                            m_applyDic.Remove(dataInfo.uid);
                            Facade.SendNotification((int)EGameCode.TipToGuid, Game.GetLanguageByKey("Friend00031"));
                        }
                        // Asks for the new friend's heroes. This also sets UIDtype to Employ.
                        List<uint> uids = new List<uint>();
                        uids.Add(handleReplyUID);
                        SendReqEmployObserve(uids);
                        break;
                    case NG_OPREPLY.NG_OPREPLY_CANCEL:
                        if (m_applyDic.ContainsKey(dataInfo.uid))
                        {
                            m_applyDic.Remove(dataInfo.uid);
                            Facade.SendNotification((int)EGameCode.TipToGuid, Game.GetLanguageByKey("Friend00029"));
                        }
                        break;
                    // Clears every pending application, not only the one for handleReplyUID.
                    case NG_OPREPLY.NG_OPREPLY_CANCEL_ALL:
                        m_applyDic.Clear();
                        Facade.SendNotification((int)EGameCode.TipToGuid, Game.GetLanguageByKey("Friend00030"));
                        break;
                    default:
                        break;
                }
                // Sent for every matched reply, including command values that no case handles.
                this.SendNotification((int)EGameCode.AckFriendReply);
            }
        }
    }
    /// <summary>
    //  处理删除
    /// </summary>
    private void handleAckFriendDelete(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGReqAckFriendInvite dataInfo = new NGReqAckFriendInvite();
            CommonFunc.ReadMSGByStream<NGReqAckFriendInvite>(dataInfo, data.buf);
            // Deleting a friend resets the invite flags to 0 so the player can be invited again.
            // The friend's employable heroes stay in m_frEmployHero with use set to true, which
            // blocks them without removing them. FriendDeleteNtf removes them instead.
            if (UIDtype == UIDType.Delete && dataInfo.uid == handleFriendUID)
            {
                if (m_friendDic.ContainsKey(handleFriendUID))
                {
                    m_friendDic.Remove(handleFriendUID);
                }
                if (m_refDic.ContainsKey(handleFriendUID))
                {
                    m_refDic[handleFriendUID].flag = 0;
                }
                if (m_searchFri != null && m_searchFri.idnm.uid == handleFriendUID)
                {
                    m_searchFri.flag = 0;
                }
                if (m_frEmployHero.Count > 0)
                {
                    for (int i = m_frEmployHero.Count - 1; i >= 0; i--)
                    {
                        if (m_frEmployHero[i].heroData.uid == dataInfo.uid)
                        {
                            m_frEmployHero[i].use = true;
                        }
                    }
                }
                this.SendNotification((int)EGameCode.AckFriendDelete);
                Facade.SendNotification((int)EGameCode.TipToGuid, Game.GetLanguageByKey("Friend00016"));
            }
        }
    }
    /// <summary>
    //  处理查询
    /// </summary>
    private void handleAckFriendSearch(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGReqAckFriendSearch dataInfo = new NGReqAckFriendSearch();
            CommonFunc.ReadMSGByStream<NGReqAckFriendSearch>(dataInfo, data.buf);
            // The response is accepted only when it is for the uid last passed to
            // SendReqFriendSearch and no other tracked request has been sent since.
            if (UIDtype == UIDType.Searth && dataInfo.friend.idnm.uid == handleFriendUID)
            {
                m_searchFri = dataInfo.friend;
                this.SendNotification((int)EGameCode.AckFriendSearch);
            }
        }
    }
    /// <summary>
    //  处理请求回复
    /// </summary>
    private void handleAckFriendRecvs(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            // Replaces the application list as a whole, keyed by the inviter's uid.
            NGAckFriendRecvs dataInfo = new NGAckFriendRecvs();
            CommonFunc.ReadMSGByStream<NGAckFriendRecvs>(dataInfo, data.buf);
            m_applyDic.Clear();
            foreach (NGTInviter item in dataInfo.recvsList)
            {
                m_applyDic[item.inviter.idnm.uid] = item;
            }
            m_isRecvApplyData = true;
            this.SendNotification((int)EGameCode.AckFriendRecvs);
        }
    }
    //  处理雇用英雄信息
    private void handleAckEmployData(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGAckEmployData dataInfo = new NGAckEmployData();
            CommonFunc.ReadMSGByStream<NGAckEmployData>(dataInfo, data.buf);
            m_empolyData = dataInfo;
            // Example: with a FriendFightTimes value of 3, friends {10, 20} and employees [{uid
            // 10, fighttimes 3}], uid 10 is removed and only 20 is observed. The config value is
            // parsed again at each uid match, and a missing row throws. When every friend is at
            // the limit, no observe request is sent and m_frEmployHero is left as it was.
            fightPlayerIDList = new List<uint>(m_friendDic.Keys);
            if (dataInfo.employees.Count > 0)
            {
                for (int i = 0; i < dataInfo.employees.Count; ++i)
                {
                    if (fightPlayerIDList.Count > 0)
                    {
                        for (int j = fightPlayerIDList.Count - 1; j >= 0; j--)
                        {
                            if (fightPlayerIDList[j] == dataInfo.employees[i].uid)
                            {
                                if (dataInfo.employees[i].fighttimes >= uint.Parse(((DBStore)DBStore.instance).getRoleBase((int)EMessageCode.FriendFightTimes).Value))
                                {
                                    fightPlayerIDList.RemoveAt(j);
                                }
                            }
                        }
                    }
                }
            }
            if (fightPlayerIDList.Count > 0)
            {
                SendReqEmployObserve(fightPlayerIDList);
            }
            // Set before the notification, so FriendWnd sees the flag already true when it handles
            // AckFriendData.
            m_isRecvFriendData = true;
            this.SendNotification((int)EGameCode.AckFriendData);
        }
    }
    //  处理获得英雄数据
    private void handleAckEmployObserve(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGAckEmployObserve dataInfo = new NGAckEmployObserve();
            CommonFunc.ReadMSGByStream<NGAckEmployObserve>(dataInfo, data.buf);
            // The result is applied only while the latest tracked request is an observe. Any
            // invite, delete, search or employ-change request sent after the observe causes its
            // result to be dropped.
            if (UIDtype == UIDType.Employ)
            {
                if (dataInfo.hero.Count > 0)
                {
                    for (int i = 0; i < dataInfo.hero.Count; ++i)
                    {
                        bool isHave = false;
                        if (m_frEmployHero.Count > 0)
                        {
                            for (int j = 0; j < m_frEmployHero.Count; ++j)
                            {
                                if (m_frEmployHero[j].heroData.uid == dataInfo.hero[i].uid)
                                {
                                    isHave = true;
                                    // An existing entry gets fresh hero data, but its use flag is
                                    // not recomputed here. ClearFriendHero and the delete paths
                                    // are what change it.
                                    m_frEmployHero[j].heroData = dataInfo.hero[i];
                                    break;
                                }
                            }
                        }
                        if (!isHave)
                        {
                            FriendEmployHero frHero = new FriendEmployHero();
                            frHero.heroData = dataInfo.hero[i];
                         
                            frHero.use = false;
                            // Depends on m_empolyData set by an earlier employ-data ack; if none
                            // has arrived, the hero stays unused.
                            if (m_empolyData != null && m_empolyData.employees.Count > 0)
                            {
                                for (int k = 0; k < m_empolyData.employees.Count; ++k)
                                {
                                    // With several employee records for one uid, the hero is
                                    // marked used if any of them is at the limit.
                                    if (m_empolyData.employees[k].uid == dataInfo.hero[i].uid && m_empolyData.employees[k].fighttimes >= uint.Parse(((DBStore)DBStore.instance).getRoleBase((int)EMessageCode.FriendFightTimes).Value))
                                    {
                                        frHero.use = true;
                                    }
                                }
                            }
                            m_frEmployHero.Add(frHero);
                        }
                    }
                }
                this.SendNotification((int)EGameCode.AckEmployObserve);
            }
        }
    }
    //  处理雇用英雄信息
    private void handleAckEmployChange(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGReqAckEmployChange dataInfo = new NGReqAckEmployChange();
            CommonFunc.ReadMSGByStream<NGReqAckEmployChange>(dataInfo, data.buf);
            // The change is applied only when it answers the last SendReqEmployChange. heroid is
            // set to the uid that was requested.
            if (UIDtype == UIDType.EmployChange && dataInfo.uid == handleFriendUID)
            {
                m_empolyData.heroid = handleFriendUID;
                this.SendNotification((int)EGameCode.AckEmployChange);
            }
        }
    }
    //  处理修改阵型
    private void HandleAckEmployForm(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGAckEmployForm dataInfo = new NGAckEmployForm();
            CommonFunc.ReadMSGByStream<NGAckEmployForm>(dataInfo, data.buf);
            // Records which friends fought in the submitted formation, for ClearFriendHero to
            // count later.
            fightPlayerList.Clear();
            if (dataInfo.mefs.Count > 0)
            {
                for (int i = 0; i < dataInfo.mefs.Count; i++)
                {
                    fightPlayerList.Add(dataInfo.mefs[i].uid);
                }
            }
            this.SendNotification((int)EGameCode.AckEmployForm);
        }
        else if (data.head.uMsgErrno == (int)EMessageCode.NGMsgInvalidHero ||
            data.head.uMsgErrno == (int)EMessageCode.NGMsgSetEmployHero ||
            data.head.uMsgErrno == (int)EMessageCode.HeroHasInArmy)
        {
            // For these rejection codes the whole friend and employ chain is requested again, to
            // resync local state with the server.
            SendReqFriendData();
        }
    }
    private void handleFriendRefuseNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGFriendRefuseNtf dataInfo = new NGFriendRefuseNtf();
            CommonFunc.ReadMSGByStream<NGFriendRefuseNtf>(dataInfo, data.buf);
            // Only the recommendation flag is reset. The search result keeps its flag.
            uint refusesUid = dataInfo.refuse.uid;
            if (m_refDic.ContainsKey(refusesUid))
            {
                m_refDic[refusesUid].flag = 0;
            }
            this.SendNotification((int)EGameCode.FriendRefuseNtf);
        }
    }
    private void handleFriendInviteNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            // Re-requests applications with latesttime 0 instead of decoding the notification
            // body, then raises the unread count and a reminder.
            uint latesttime = 0;
            SendReqFriendRecvs(latesttime);
            this.SendNotification((int)EGameCode.FriendInviteNtf);
            notReadNtyCount++;
            this.SendNotification((int)EGameCode.AddRemindMsg);
        }
    }
    //接受好友
    private void handleFriendNewNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGFriendNewNtf dataInfo = new NGFriendNewNtf();
            CommonFunc.ReadMSGByStream<NGFriendNewNtf>(dataInfo, data.buf);
            uint newFriendUid = dataInfo.newFriend.idnm.uid;
            // The first record wins in both the temporary list and the friend list. The player is
            // removed from applications, and the observe request switches UIDtype to Employ.
            if (!m_tempApplyDic.ContainsKey(newFriendUid))
            {
                m_tempApplyDic[newFriendUid] = dataInfo.newFriend;
            }
            if (!m_friendDic.ContainsKey(newFriendUid))
            {
                m_friendDic[newFriendUid] = dataInfo.newFriend;
            }
            if (m_applyDic.ContainsKey(newFriendUid))
            {
                m_applyDic.Remove(newFriendUid);
            }
            List<uint> uids = new List<uint>();
            uids.Add(newFriendUid);
            SendReqEmployObserve(uids);

            notReadNtyCount++;
            this.SendNotification((int)EGameCode.AddRemindMsg);
            this.SendNotification((int)EGameCode.FriendNewNtf);
        }
    }
    private void handleFriendStatusNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGFriendStatusNtf dataInfo = new NGFriendStatusNtf();
            CommonFunc.ReadMSGByStream<NGFriendStatusNtf>(dataInfo, data.buf);
            if (m_friendDic.ContainsKey(dataInfo.uid))
            {
                NGTFriend friend = m_friendDic[dataInfo.uid];
                // cmd 0 sets offline to 0. cmd 1 stores the current server time cast to uint as
                // the offline time. Any other cmd, or an unknown uid, leaves the data as it is,
                // but views are still notified.
                if (dataInfo.cmd == 0)
                {
                    friend.offline = 0;
                }
                if (dataInfo.cmd == 1)
                {
                    friend.offline = (uint)Game.GetTimeManager().serverTime;
                }
            }
            this.SendNotification((int)EGameCode.FriendStatusNtf);
        }
    }
    private void handleFriendDeleteNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGFriendDeleteNtf dataInfo = new NGFriendDeleteNtf();
            CommonFunc.ReadMSGByStream<NGFriendDeleteNtf>(dataInfo, data.buf);
            uint deleteUid = dataInfo.uid;
            // Unlike the delete acknowledgment, this removes the friend's heroes from
            // m_frEmployHero entirely. The backward loop keeps the indexes valid while removing.
            if (m_friendDic.ContainsKey(deleteUid))
            {
                m_friendDic.Remove(deleteUid);
            }
            if (m_refDic.ContainsKey(deleteUid))
            {
                m_refDic[deleteUid].flag = 0;
            }
            if (m_searchFri != null && m_searchFri.idnm.uid == deleteUid)
            {
                m_searchFri.flag = 0;
            }
            if (m_frEmployHero.Count > 0)
            {
                for(int i= m_frEmployHero.Count - 1; i >= 0; i--)
                {
                    if (m_frEmployHero[i].heroData.uid == dataInfo.uid)
                    {
                        m_frEmployHero.RemoveAt(i);
                    }
                }
            }
            this.SendNotification((int)EGameCode.FriendDeleteNtf);
        }
    }
    private void handleFriendDataNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGFrienddataNtf dataInfo = new NGFrienddataNtf();
            CommonFunc.ReadMSGByStream<NGFrienddataNtf>(dataInfo, data.buf);
            uint update = dataInfo.mf.idnm.uid;
            // Only adds unknown friends. The record of an existing friend is not replaced by this
            // notification.
            if (!m_friendDic.ContainsKey(update))
            {
                m_friendDic[update] = dataInfo.mf;
            }
            this.SendNotification((int)EGameCode.FriendDataNtf);
        }
    }
    private void handleFriendRefsNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            NGFriendRefsNtf dataInfo = new NGFriendRefsNtf();
            CommonFunc.ReadMSGByStream<NGFriendRefsNtf>(dataInfo, data.buf);
            uint refsUid = dataInfo.idnm.idnm.uid;
            // Only adds unknown recommendations. Existing entries and their invite flags are kept.
            if (!m_refDic.ContainsKey(refsUid))
            {
                m_refDic[refsUid] = dataInfo.idnm;
            }
            this.SendNotification((int)EGameCode.FriendRefsNtf);
        }
    }
    private void handleFriendResetNtf(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)EMessageCode.NGMsgOK)
        {
            useRefsTimes = 0;
            this.SendNotification((int)EGameCode.FriendResetNtf);
        }
    }
    #region send
    /// <summary>
    /// Each of these three requests has no body, hence the null stream.
    /// </summary>
    public static void SendReqFriendData()
    {
        Game.GetNetManager().SendProtocolToGS(null, (uint)EGameCode.ReqFriendData);
    }
    public static void SendReqFriendGetrefs()
    {
        Game.GetNetManager().SendProtocolToGS(null, (uint)EGameCode.ReqFriendGetrefs);
    }
    public static void SendReqFriendPayrefs()
    {
        Game.GetNetManager().SendProtocolToGS(null, (uint)EGameCode.ReqFriendPayrefs);
    }
    //好友界面出现后的刷新消息
    public static void SendReqFriendLoad()
    {
        Game.GetNetManager().SendProtocolToGS(null, (uint)EGameCode.ReqFriendLoad);
    }
    public static void SendReqFriendInvite(uint uid)
    {
        NGReqAckFriendInvite reqInfo = new NGReqAckFriendInvite();
        reqInfo.uid = uid;
        // The target is recorded before sending, so that handleAckFriendInvite can match the
        // acknowledgment. A second invite sent before the first is acknowledged makes the first
        // acknowledgment be ignored.
        handleFriendUID = uid;
        UIDtype = UIDType.Apply;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendInvite>(reqInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqFriendInvite);
        stream = null;
        reqInfo = null;
    }
    public static void SendReqFriendReply(uint uid, int statu)
    {
        NGReqAckFriendReply reqInfo = new NGReqAckFriendReply();
        reqInfo.uid = uid;
        // statu is truncated to a byte, and handleAckFriendReply reads it back as an NG_OPREPLY
        // value.
        reqInfo.cmd = (byte)statu;
        handleReplyUID = uid;
        Debug.Log("----------------------------------send id-----------=" + handleReplyUID);
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendReply>(reqInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqFriendReply);
        stream = null;
        reqInfo = null;
    }
    public static void SendReqFriendDelete(uint uid)
    {
        // The body uses the same message type as an invite, and handleAckFriendDelete decodes its
        // acknowledgment with that type.
        NGReqAckFriendInvite reqInfo = new NGReqAckFriendInvite();
        reqInfo.uid = uid;
        handleFriendUID = uid;
        UIDtype = UIDType.Delete;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendInvite>(reqInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqFriendDelete);
        reqInfo = null;
    }
    public static void SendReqFriendSearch(uint uid)
    {
        // The request body reuses the invite message type. The acknowledgment is decoded as
        // NGReqAckFriendSearch.
        NGReqAckFriendInvite reqInfo = new NGReqAckFriendInvite();
        reqInfo.uid = uid;
        handleFriendUID = uid;
        UIDtype = UIDType.Searth;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendInvite>(reqInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqFriendSearch);
        stream = null;
        reqInfo = null;
    }
    public static void SendReqFriendRecvs(uint latesttime)
    {
        NGReqFriendRecvs reqInfo = new NGReqFriendRecvs();
        // latesttime is passed through unchanged, and every caller shown passes 0.
        reqInfo.latesttime = latesttime;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqFriendRecvs>(reqInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqFriendRecvs);
        stream = null;
        reqInfo = null;
    }
    private static void SendReqEmployData()
    {
        Game.GetNetManager().SendProtocolToGS(null, (uint)EGameCode.ReqEmployData);
    }
    public static void SendReqEmployObserve(List<uint> uids)
    {
        NGReqEmployObserve reqInfo = new NGReqEmployObserve();
        for (int i = 0; i < uids.Count; ++i)
        {
            reqInfo.uids.Add(uids[i]);
        }
        // Setting Employ here overwrites any pending Apply, Delete, Searth or EmployChange type.
        // The acknowledgment of that earlier request then fails its UIDtype check.
        // handleAckFriendReply is the only one not affected.
        UIDtype = UIDType.Employ;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEmployObserve>(reqInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqEmployObserve);
        stream = null;
        reqInfo = null;
    }
    public static void SendReqEmployChange(uint uid)
    {
        NGReqAckEmployChange reqInfo = new NGReqAckEmployChange();
        reqInfo.uid = uid;
        // The uid is recorded so that handleAckEmployChange can match the acknowledgment and store
        // it as heroid.
        handleFriendUID = uid;
        UIDtype = UIDType.EmployChange;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckEmployChange>(reqInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqEmployChange);
        stream = null;
        reqInfo = null;
    }
    public static void SendReqEmployForm(List<MsgEmployForm> form, byte type)
    {
        NGReqEmployForm reqinfo = new NGReqEmployForm();
        reqinfo.type = type;
        // An empty form is sent as one entry with heroID, pos and uid all 0, so the request always
        // has at least one entry.
        if (form.Count > 0)
        {
            for (int i = 0; i < form.Count; ++i)
            {
                reqinfo.mefs.Add(form[i]);     
            }
        }
        else
        {
            MsgEmployForm temp = new MsgEmployForm();
            temp.heroID = 0;
            temp.pos = 0;
            temp.uid = 0;
            reqinfo.mefs.Add(temp);     
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEmployForm>(reqinfo);
        Game.GetNetManager().SendProtocolToGS(stream, (uint)EGameCode.ReqEmployForm);
        stream = null;
        reqinfo = null;
    }
    #endregion
    public void ClearFriendHero()
    {
        // For each uid that fought, the fight count in m_empolyData is incremented, or a record
        // with fighttimes 1 is added. Counting happens only while m_frEmployHero is non-empty, but
        // the list is cleared either way. If several records share the uid, each is incremented.
        // m_empolyData must be set whenever fightPlayerList is non-empty.
        if (fightPlayerList.Count > 0)
        {
            for (int i = 0; i < fightPlayerList.Count; ++i)
            {
                if (m_frEmployHero.Count > 0)
                {
                    if (m_empolyData.employees.Count > 0)
                    {
                        bool isHave = false;
                        for (int j = 0; j < m_empolyData.employees.Count; ++j)
                        {
                            if (m_empolyData.employees[j].uid == fightPlayerList[i])
                            {
                                isHave = true;
                                m_empolyData.employees[j].fighttimes += 1;
                            }
                        }
                        if (!isHave)
                        {
                            NGTEmployee _temp = new NGTEmployee();
                            _temp.uid = (uint)fightPlayerList[i];
                            _temp.fighttimes = 1;
                            m_empolyData.employees.Add(_temp);
                        }
                    }
                    else
                    {
                        NGTEmployee _temp = new NGTEmployee();
                        _temp.uid = (uint)fightPlayerList[i];
                        _temp.fighttimes = 1;
                        m_empolyData.employees.Add(_temp);
                    }
                }
            }
            fightPlayerList.Clear();

            // Example: with a limit of 3, a record {uid 10, fighttimes 2} and uid 10 in the fight
            // list, the count becomes 3 and hero uid 10 is marked used. The config value is parsed
            // at each uid match.
            if (m_empolyData.employees.Count > 0)
            {
                for (int i = 0; i < m_empolyData.employees.Count; ++i)
                {
                    for (int j = m_frEmployHero.Count - 1; j >= 0; j--)
                    {
                        if (m_frEmployHero[j].heroData.uid == m_empolyData.employees[i].uid)
                        {
                            if (m_empolyData.employees[i].fighttimes >= uint.Parse(((DBStore)DBStore.instance).getRoleBase((int)EMessageCode.FriendFightTimes).Value))
                            {
                                m_frEmployHero[j].use = true;
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Pairs a friend's hero data with whether it can still be used. use is true once the fight
    /// limit is reached or after an acknowledged delete.
    /// </summary>
    public class FriendEmployHero
    {
        public NGTEmployHero heroData = new NGTEmployHero();
        public bool use = false;
    }
    /// <summary>
    /// Tells which request handleFriendUID belongs to. Each acknowledgment handler checks it before
    /// applying a result.
    /// </summary>
    public enum UIDType
    {
        Delete = 0,
        Apply = 1,
        Employ = 2,
        EmployChange = 3,
        Reply = 4,
        Searth = 5,
    }
}
