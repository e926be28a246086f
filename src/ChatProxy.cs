/*
 * Keeps the client's chat state. It sends chat, blacklist and chat-log requests to the game server
 * and turns the replies into TChatMsgLK entries, along with pushed chat, system notices and rumour
 * notices. Every incoming entry is inserted at the front of one shared list,
 * mGSTNotifyChatListAll, which the log handlers re-sort newest first. UI code reads filtered
 * copies of that list through the GetGSTNotifyChatListAll overloads. HandleMSG routes each message
 * ID in mListMSGInitersts to one handler, and handlers announce their changes by sending
 * notifications. A send records its channel, and for private chat a pending entry, in fields that
 * the acknowledgement handler reads afterwards.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;
using SanGuo.Protocol;
using System.IO;
using SanGuo.DB;
using CALNEREN;

/// <summary>
/// Registered under NAME. The ListMSGInterests and HandleMSG overrides below decide which server
/// messages reach this proxy and where each one goes.
/// </summary>
public class ChatProxy : NetProxy
{
    public bool isRecvData = false;

    #region
    /// <summary>
    /// Newest entries sit at index 0, because every handler uses Insert(0, ...) and the log
    /// handlers sort by descending stime. All channels are held together here, including type 4 and
    /// the synthetic types 997, 998 and 999, so every reader must filter by Type.
    /// </summary>
    private List<TChatMsgLK> mGSTNotifyChatListAll;      // 普通：综合"全部聊天记录"--因为在左侧要循环读取，不能用到其他地方去
    /// <summary>
    /// Holds the most recent rumour, channel 4 or system-notice entry, and each new one overwrites
    /// it. System notices whose configured Channel is 9 are the exception and leave it unchanged.
    /// </summary>
    public TChatMsgLK mGSTNotifyChatListFu;				// 传闻
    #endregion

    #region
    /// <summary>
    /// Set true when a pushed message arrives on channels 1, 2, 3, 7 and 8 respectively. GunMain3
    /// is also set by notice types 10 and 11. Nothing in this class sets these flags back to false.
    /// </summary>
    public bool GunMain1 = false;
    public bool GunMain2 = false;
    public bool GunMain3 = false;
    public bool GunMain4 = false;
    public bool GunMain5 = false;
    #endregion
    #region
    /// <summary>
    /// Set true by system notice type 34 and false by type 35.
    /// </summary>
    public bool BarbarianIsOpen;
    /// <summary>
    /// Filled from the rumour notice's dwTime when notice ID 14 arrives. mLeagueFightLessTime is
    /// set at the same moment to the number parsed from that notice's first name field, which is 0
    /// if the field is not a number.
    /// </summary>
    public uint mLeagueFightOpenMainLessTime;					// 军团战播报的时间
    public int mLeagueFightLessTime;
    #endregion

    public GSTAckChatInfo mRPGData;
    /// <summary>
    /// Holds the first role of the last role reply with session 53509. It is left unchanged when
    /// that reply has no roles.
    /// </summary>
    public NGTRoleFormInfo mNewRPGData;
    /// <summary>
    /// Hero details from every role in that reply, keyed by hero tid. A later hero with the same
    /// tid overwrites the earlier one, and the dictionary is never cleared here.
    /// </summary>
    public Dictionary<uint, HeroShowInfo> ChatApponent = new Dictionary<uint, HeroShowInfo>();

    /// <summary>
    /// Channel of the latest SendReqChat call. RetrunAckChat uses it to decide which sent-count to
    /// increase, so only the most recent send is tracked.
    /// </summary>
    ushort SendReqChatType = 0;			// 为了兼容--临时保存

    /// <summary>
    /// Pending private-chat entry built by the three-argument SendReqChat and inserted into the
    /// list on acknowledgement. The two-argument overload sets it to null, so the acknowledgement
    /// of a public send adds nothing.
    /// </summary>
    TChatMsgLK SendReqChatDat = null;	// 为了兼容--临时保存

    /// <summary>
    /// HaveChatTime counts messages sent on channel 1 and HavecChatTime those on channel 7. Both
    /// are seeded from chat_times and cchat_times in the chat-log reply and increased by one per
    /// acknowledged send.
    /// </summary>
    public uint HaveChatTime = 0;
    public uint HavecChatTime = 0;

    /// <summary>
    /// Blocked users, filled from the blacklist reply and kept in step by the add and remove
    /// acknowledgements. Pushed messages from these users are dropped.
    /// </summary>
    List<TChatUser> mBlackNameList;
    public static string NAME = "ChatProxy";
    public ChatProxy() : base(NAME)
    {
        mGSTNotifyChatListAll = new List<TChatMsgLK>();
        mBlackNameList = new List<TChatUser>();
        mHaveRequestList = new Dictionary<long, string[]>();
        // Must list exactly the IDs that HandleMSG tests; an ID missing here never reaches its
        // handler.
        mListMSGInitersts = new List<int> { 53507, 53514, 53518, 53519, 53509, 53515, 53511, 53513, 53517, 45576, 53523 };
    }
    public  static bool mChatSign1 = true;
    public  static bool mChatSign2 = true;
    public  static bool mChatSign3 = true;
    public  static bool mChatSign4 = true;
    List<int> mListMSGInitersts;

    public List<string[]> mChatRequestList;		// 请求排队列表
    public Dictionary<long, string[]> mHaveRequestList;		// 当前请求列表

    public bool isPlaying = false;					// 当前是否在播放声音
    public string Playingbuyid = null;			// 正在播放声音的换购ID 组合- guid#.strPath路径
    
    public bool IsOpenVoice = true;					// 系统开启语音

    public bool nowPlayues = false;    // 强制暂停声音播放
    public GameObject Playrequestobj = null;

    /// <summary>
    /// Server time of the last world-channel stronghold share. Starting at 0 lets the first share
    /// through.
    /// </summary>
    double Teamlasttime = 0;			// 上一次发送世界公告时间
    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Each ID is checked with its own if, and the IDs are distinct, so a notification runs at most
    /// one handler. data is null when the body is not a NetEventData; most handlers test for that
    /// before use.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        if (PublicFunction.ShowLogSign == true)
        {
            Debug.Log("Return.ID = " + notification.ID);
        }
        NetEventData data = notification.Body as NetEventData;

        if (notification.ID == 53507)
        {
            RetrunAckChatLog(data);
        }

        if (notification.ID == 53514)
        {
            //显示世界、阵营 聊天
            RetrunChatDataZt(data);
        }
        if (notification.ID == 53518)
        {
            //显示通知
            RetrunChatDataZt1(data);
        }
        if (notification.ID == 53519)
        {
            //显示传闻
            RetrunChatDataZt2(data);
        }
        if (notification.ID == 53509)
        {
            RetrunAckChatInfo(data);
        }
        if (notification.ID == 53515)
        {
            RetrunAckChat(data);
        }
        if (notification.ID == 53511)
        {
            RetrunAckAddBlack(data);
        }
        if (notification.ID == 53513)
        {
            RetrunAckDelBlack(data);
        }
        if (notification.ID == 53517)
        {
            RetrunAckBlackList(data);
        }
        if (notification.ID == 45576)
        {
            HandleAckRolesFormInfo(data);
        }
        if (notification.ID == 53523)
        {
            RetrunAckLeagueChatLog(data);
        }

    }

    #region **服务器****军团全部聊天——改 ******
    /// <summary>
    /// 发送 军团公告
    /// </summary>
    /// <param name="text">公告编辑框输入信息</param>
    public void SendLegionAnnouncementModify(string text)
    {
        // ChatBaseDic entry 1 gives the chat length limit, and 60 is taken off it. With a limit of
        // 100, the announcement text keeps at most 40 characters. The limit must stay at least 60,
        // otherwise any non-empty text exceeds the negative limit and Substring gets a negative
        // length and throws.
        int maxLenth = DBStore.instance.ChatBaseDic()[1].Value;//聊天发言长度
        maxLenth -= 60;
        int lenth = text.Length;//发言内容长度

        if (lenth > maxLenth)
        {
            lenth = maxLenth;
        }

        // Truncation counts characters, but the ellipsis check below counts bytes in
        // Encoding.Default. A text shorter than the limit in characters can therefore still get
        // "..." when its multibyte characters bring the byte count up to the limit.
        text = text.Substring(0, lenth);
        string sayStr = string.Format(Game.GetLanguageByKey("LingKai1015002"), text);

        byte[] myStr = System.Text.Encoding.Default.GetBytes(text);
        if (myStr.Length >= maxLenth)
        {
            sayStr = sayStr + "...";
        }

        // Sent on channel 3 through the public SendReqChat, which also echoes the announcement
        // into the local list.
        SendReqChat(sayStr, 3);
    }
    #endregion

    /// <summary>
    /// Clears channel 3 entries together with types 997, 998 and 999, the same set
    /// GetGSTNotifyChatListAll(3) returns, then sends 53518 so the view refreshes.
    /// </summary>
    public void RemovemGSTNotifyChatListAll()
    {
        // Walking from the end keeps indexes valid after a removal. A forward loop would skip the
        // element that follows each removed one.
        for (int i = mGSTNotifyChatListAll.Count - 1; i >= 0; i--)
        {
            if (mGSTNotifyChatListAll[i].Type == 3 || mGSTNotifyChatListAll[i].Type == 997
                || mGSTNotifyChatListAll[i].Type == 998 || mGSTNotifyChatListAll[i].Type == 999)
            {
                mGSTNotifyChatListAll.Remove(mGSTNotifyChatListAll[i]);
            }
        }
        this.SendNotification(53518);
    }
    /// <summary>
    /// Applies the same backward removal to a single Type value. It sends 53518 even when nothing
    /// matched.
    /// </summary>
    public void RemovemGSTNotifyChatListAll(int type)//除去指定类型的聊天记录
    {
        for (int i = mGSTNotifyChatListAll.Count - 1; i >= 0; i--)
        {
            if (mGSTNotifyChatListAll[i].Type == type)
            {
                mGSTNotifyChatListAll.Remove(mGSTNotifyChatListAll[i]);
            }
        }
        this.SendNotification(53518);
    }

    /// <summary>
    /// Returns entries of one channel in list order, newest first, stopping at a per-channel cap
    /// from ChatBaseDic. Entry 2 caps types 1 and 7, entry 3 caps type 2, and entry 5 caps 3, 8, 9
    /// and 997 to 999. Type 8 also collects type 9 entries. For any other type the first matching
    /// entry reaches the break, so the result is empty. Example: with entry 5 at 50 and 80
    /// channel-3 entries, the 50 newest come back.
    /// </summary>
    public List<TChatMsgLK> GetGSTNotifyChatListAll(int type)//根据选择的聊天类型获得聊天记录
    {
        List<TChatMsgLK> ListChat = new List<TChatMsgLK>();

        for (int i = 0; i < mGSTNotifyChatListAll.Count; i++)
        {
            // For type 3, entries of types 997, 998 and 999 are collected too. Only the entry-5
            // cap can apply on this path, because type is 3.
            if (type == 3)
            {
                if (type == mGSTNotifyChatListAll[i].Type ||
                    mGSTNotifyChatListAll[i].Type == 998 ||
                    mGSTNotifyChatListAll[i].Type == 999 ||
                    mGSTNotifyChatListAll[i].Type == 997)
                {
                    if (ListChat.Count < DBStore.instance.ChatBaseDic()[2].Value && type == 1)
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (ListChat.Count < DBStore.instance.ChatBaseDic()[3].Value && type == 2)
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (ListChat.Count < DBStore.instance.ChatBaseDic()[5].Value && (type == 3 || type == 998 || type == 999 || type == 997))
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else
                    {
                        // The list is newest first, so breaking once the cap is reached keeps the
                        // newest entries.
                        break;
                    }
                }
            }
            else
            {
                if (type == mGSTNotifyChatListAll[i].Type || ((type == 8) && (mGSTNotifyChatListAll[i].Type == 9)))
                {
                    if (ListChat.Count < DBStore.instance.ChatBaseDic()[2].Value && type == 1)
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (ListChat.Count < DBStore.instance.ChatBaseDic()[3].Value && type == 2)
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (ListChat.Count < DBStore.instance.ChatBaseDic()[2].Value && type == 7)
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (ListChat.Count < DBStore.instance.ChatBaseDic()[5].Value && (type == 3 || type == 998 || type == 999 || type == 997))
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (ListChat.Count < DBStore.instance.ChatBaseDic()[5].Value && type == 8)
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (ListChat.Count < DBStore.instance.ChatBaseDic()[5].Value && type == 9)
                    {
                        ListChat.Add(mGSTNotifyChatListAll[i]);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        // ListChat is copied again, so callers get a fresh list, but the entries themselves are
        // shared with the store.
        return new List<ChatProxy.TChatMsgLK>(ListChat);
    }
    /// <summary>
    /// The result does not depend on type or id. It gathers entries of Type 1 or 4 up to the
    /// ChatBaseDic entry 2 cap, and keeps scanning the whole list after the cap is reached.
    /// </summary>
    public List<TChatMsgLK> GetGSTNotifyChatListAll(int type, int id)
    {
        List<TChatMsgLK> ListChat = new List<TChatMsgLK>();
        for (int i = 0; i < mGSTNotifyChatListAll.Count; i++)
        {
            if (ListChat.Count < DBStore.instance.ChatBaseDic()[2].Value)
            {
                if (mGSTNotifyChatListAll[i].Type == 1
                    || mGSTNotifyChatListAll[i].Type == 4)
                {
                    ListChat.Add(mGSTNotifyChatListAll[i]);
                }
            }
        }
        return new List<ChatProxy.TChatMsgLK>(ListChat);
    }
    /// <summary>
    /// Returns every entry except Type 4 entries and entries whose bol is true, with no cap.
    /// </summary>
    public List<TChatMsgLK> GetGSTNotifyChatListAll()
    {
        List<TChatMsgLK> ListChat = new List<TChatMsgLK>();
        for (int i = 0; i < mGSTNotifyChatListAll.Count; i++)
        {
            if (mGSTNotifyChatListAll[i].Type != 4 && mGSTNotifyChatListAll[i].bol == false)
            {
                ListChat.Add(mGSTNotifyChatListAll[i]);
            }
        }
        return new List<ChatProxy.TChatMsgLK>(ListChat);
    }
    /// <summary>
    /// Handles pushed channel chat. A message from the local player ends the handler at once,
    /// because SendReqChat has already echoed it locally. A message from a blacklisted user or on
    /// channel 6 also returns. In each of these cases the later messages of the same batch are not
    /// stored and 53514 is not sent.
    /// </summary>
    private void RetrunChatDataZt(NetEventData data)  // 聊天显示
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                //公告命令读取数据
                GSTNotifyChat msg = new GSTNotifyChat();
                CommonFunc.ReadMSGByStream<GSTNotifyChat>(msg, data.buf);
                bool isTrue = false;
                for (int i = 0; i < msg.msg.Count; i++)
                {
                    PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    PlayerBaseInfo baseInfo = player.playerBaseInfo;
                    if (msg.msg[i].user.id == baseInfo.userID)
                    {
                        return; //发言者是我，则不处理
                    }

                    int key = msg.msg[i].text.IndexOf("[lyky");
                    if (key > -1)
                    {
                        string[] st = msg.msg[i].text.Split('%'); // 分割字符串
                        if (st.Length == 4)
                        {
                        }
                    }
                }

                if (isTrue == false)
                {
                    for (int i = 0; i < msg.msg.Count; i++)
                    {
                        TChatMsgLK temp = new TChatMsgLK();
                        //屏蔽聊天用户
                        for (int j = 0; j < mBlackNameList.Count; j++)
                        {
                            if (mBlackNameList[j].id == msg.msg[i].user.id)
                            {
                                return;
                            }
                        }
                        temp.data = msg.msg[i];
                        // The server channel becomes the entry's Type, which
                        // GetGSTNotifyChatListAll filters on.
                        temp.Type = msg.channel;		// 频道
                        temp.bol = false;
                        // 系统公告
                        if (temp.Type == 6)
                        {
                            ((INotifier)Facade).SendNotification(NotifyEnum.ShowTextTips, string.Format(temp.data.text));
                            return;
                        }
                        //vip专享
                        if (temp.Type == 4)
                        {
                            // Channel 4 text is prefixed with a colour tag, and the entry also
                            // becomes the latest entry in mGSTNotifyChatListFu.
                            temp.data.text = string.Format("[FFC600]{0}", temp.data.text);
                            mGSTNotifyChatListFu = temp;
                        }

                        //管理播报
                        if (temp.Type == 1)
                        {
                            GunMain1 = true;
                        }
                        else if (temp.Type == 2)
                        {
                            GunMain2 = true;
                        }
                        else if (temp.Type == 3)
                        {
                            GunMain3 = true;
                        }
                        else if (temp.Type == 7)
                        {
                            GunMain4 = true;
                        }
                        else if (temp.Type == 8)
                        {
                            GunMain5 = true;
                        }
                        Debug.Log("Type = " + temp.Type + "//text = " + temp.data.text);
                        mGSTNotifyChatListAll.Insert(0, temp);//插到最前面
                    }
                    // One notification is sent for the whole batch, after all entries are
                    // inserted.
                    this.SendNotification(53514);//重新赋值所有
                }
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }



    /// <summary>
    /// Turns pushed system notices into entries by converting each numeric parameter to text
    /// according to the notice type. A parameter of 0 becomes an empty string. For type 11, values
    /// 1 to 6 found in GuildChapterDic become fixed language strings. Types 5 and 6 look up hero
    /// and equipment names. Types 7 and 9 become coloured item links. Types 30 and 31 become
    /// monster names formatted with AvailableHeroNum. Anything else stays as the number. Example: a
    /// type 5 notice with params [0, id] yields ["", hero name] when id is in HeroDic.
    /// </summary>
    void RetrunChatDataZt1(NetEventData data) // 公告显示；
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTNotifySystem msg = new GSTNotifySystem();
                CommonFunc.ReadMSGByStream<GSTNotifySystem>(msg, data.buf); ;
                for (int i = 0; i < msg.mTChatNotice.Count; i++)
                {
                    ChatProxy.TChatMsgLK temp = new TChatMsgLK();
                    temp.data = new TChatMsg();
                    temp.data.stime = msg.mTChatNotice[i].time;
                    List<string> noticeArgs = new List<string>();
                    for (int j = 0; j < msg.mTChatNotice[i].@params.Count; j++)
                    {
                        if (msg.mTChatNotice[i].@params[j] == 0)
                        {
                            noticeArgs.Add(System.String.Empty);
                        }
                        else if (msg.mTChatNotice[i].type == 11 && DBStore.instance.GuildChapterDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                        {
                            if (msg.mTChatNotice[i].@params[j] == 1)
                            {
                                noticeArgs.Add(Game.GetLanguageByKey("Code1000007"));
                            }
                            else if (msg.mTChatNotice[i].@params[j] == 2)
                            {
                                noticeArgs.Add(Game.GetLanguageByKey("Code1000008"));
                            }
                            else if (msg.mTChatNotice[i].@params[j] == 3)
                            {
                                noticeArgs.Add(Game.GetLanguageByKey("Code1000009"));
                            }
                            else if (msg.mTChatNotice[i].@params[j] == 4)
                            {
                                noticeArgs.Add(Game.GetLanguageByKey("Code1000010"));
                            }
                            else if (msg.mTChatNotice[i].@params[j] == 5)
                            {
                                noticeArgs.Add(Game.GetLanguageByKey("Code1000011"));
                            }
                            else if (msg.mTChatNotice[i].@params[j] == 6)
                            {
                                noticeArgs.Add(Game.GetLanguageByKey("Code1000012"));
                            }
                        }
                        else if (msg.mTChatNotice[i].type == 5 && DBStore.instance.HeroDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                        {
                            noticeArgs.Add(Game.GetLanguageByKey(DBStore.instance.HeroDic()[(int)msg.mTChatNotice[i].@params[j]].NameID));
                        }
                        else if (msg.mTChatNotice[i].type == 6 && DBStore.instance.EquipDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                        {
                            noticeArgs.Add(Game.GetLanguageByKey(DBStore.instance.EquipDic()[(int)msg.mTChatNotice[i].@params[j]].NameID));
                        }
                        else
                        {
                            if ((msg.mTChatNotice[i].type == 7 || msg.mTChatNotice[i].type == 9) && DBStore.instance.ItemDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                            {
                                // The item name is wrapped as 【name】 and coloured by
                                // PlayerShopWnd.AddColourWithLabel for that item ID. The result is
                                // then placed inside a url tag that carries the item ID.
                                string itemname = string.Format("【{0}】", Game.GetLanguageByKey(DBStore.instance.ItemDic()[(int)msg.mTChatNotice[i].@params[j]].ItemName));
                                itemname = PlayerShopWnd.AddColourWithLabel(itemname, (int)msg.mTChatNotice[i].@params[j]);
                                noticeArgs.Add(string.Format("[url={0}]{1}[/url]", msg.mTChatNotice[i].@params[j], itemname));
                            }
                            else if (msg.mTChatNotice[i].type == 30 && DBStore.instance.TeamChallengeMonsterDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                            {
                                noticeArgs.Add(string.Format(Game.GetLanguageByKey(DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].NameLanguageId), (object)DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].AvailableHeroNum));
                            }
                            else if (msg.mTChatNotice[i].type == 31 && DBStore.instance.TeamChallengeMonsterDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                            {
                                noticeArgs.Add(string.Format(Game.GetLanguageByKey(DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].NameLanguageId), (object)DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].AvailableHeroNum));
                            }
                            else
                            {
                                noticeArgs.Add(msg.mTChatNotice[i].@params[j].ToString());
                            }
                        }
                    }
                    // Types 10 and 11 map to the synthetic Types 998 and 999, which the channel-3
                    // filter and removal methods treat as part of channel 3. These two types are
                    // looked up in ChatNoticeDic without a ContainsKey check, so their
                    // configuration entries must exist.
                    string st = null;
                    if (msg.mTChatNotice[i].type == 10)
                    {
                        GunMain3 = true;
                        temp.Type = 998;
                        // The template is given the name plus noticeArgs[0] to noticeArgs[3], so a notice needs
                        // at least four parameters or this throws.
                        st = string.Format(Game.GetLanguageByKey(DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Content), msg.mTChatNotice[i].name, noticeArgs[0], noticeArgs[1], noticeArgs[2], noticeArgs[3]);
                    }
                    else if (msg.mTChatNotice[i].type == 11)
                    {
                        GunMain3 = true;
                        temp.Type = 999;
                        st = string.Format(Game.GetLanguageByKey(DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Content), msg.mTChatNotice[i].name, noticeArgs[0], noticeArgs[1], noticeArgs[2], noticeArgs[3]);
                    }
                    else
                    {
                        // Types 34 and 35 switch BarbarianIsOpen before the configuration lookup,
                        // so they take effect even when the type has no ChatNoticeDic entry.
                        if (msg.mTChatNotice[i].type == 34)
                        {
                            BarbarianIsOpen = true;
                        }
                        else if (msg.mTChatNotice[i].type == 35)
                        {
                            BarbarianIsOpen = false;
                        }

                        // An unknown type logs a warning and returns. That drops the remaining
                        // notices of this batch and skips the 53518 notification.
                        if (DBStore.instance.ChatNoticeDic().ContainsKey((int)msg.mTChatNotice[i].type) == false)
                        {
                            Debug.LogWarning("收到异常的系统公告，type = " + msg.mTChatNotice[i].type);
                            return;
                        }
                        // All other types take their entry Type from the configured Channel.
                        temp.Type = DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Channel;		// 频道
                        st = string.Format(Game.GetLanguageByKey(DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Content), msg.mTChatNotice[i].name, noticeArgs[0], noticeArgs[1], noticeArgs[2], noticeArgs[3]);
                    }
                    temp.data.text = st;
                    temp.bol = false;
                    // Notices whose configured Channel is 9 are added to the list but do not
                    // replace mGSTNotifyChatListFu.
                    if (DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Channel != 9)
                    {
                        mGSTNotifyChatListFu = temp;
                    }
                    mGSTNotifyChatListAll.Insert(0, temp);
                }
                this.SendNotification(53518); //发送 系统公告
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// Handles one pushed rumour notice, whose name field carries colon-separated values that fill
    /// the language template. dwType 22 becomes Type 997, shown with channel 3; every other type
    /// becomes Type 4. ChatNoticeDic must contain dwType, because it is indexed directly.
    /// </summary>
    void RetrunChatDataZt2(NetEventData data)  //传闻类公告读取
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                STMsgNotice msg = new STMsgNotice();
                CommonFunc.ReadMSGByStream<STMsgNotice>(msg, data.buf);
                // Four empty strings are appended so that name[0] to name[3] always exist. For
                // example, "12:abc" gives ["12", "abc", "", "", "", ""].
                string[] fields = msg.name.Split(':');
                List<string> name = new List<string>(fields);
                name.Add(System.String.Empty);
                name.Add(System.String.Empty);
                name.Add(System.String.Empty);
                name.Add(System.String.Empty);
                TChatMsgLK temp = new TChatMsgLK();
                temp.data = new TChatMsg();
                temp.data.stime = msg.dwTime;
                if (msg.dwType == 22)
                {
                    temp.Type = 997;
                }
                else
                {
                    temp.Type = 4;		// 自动扩展到 传闻类公告，防止了公会聊天类型冲突
                }
                ChatNotice notice = DBStore.instance.ChatNoticeDic()[(int)msg.dwType];
                if (notice.Type.Count > 0)
                {
                    for (int i = 0; i < notice.Type.Count; i++)
                    {
                        // A Type entry with count 1 marks the field at index id as an item ID to
                        // be replaced with the item name. A non-numeric field parses to 0 and is
                        // left as it is. A nonzero ID must exist in ItemDic, and id must fall
                        // within the name list.
                        if (notice.Type[i].count == 1)
                        {
                            int id = 0;
                            int.TryParse(name[notice.Type[i].id], out id);
                            if (id != 0)
                            {
                                name[notice.Type[i].id] = Game.GetLanguageByKey(DBStore.instance.ItemDic()[id].ItemName);
                            }
                        }
                    }
                    // int.TryParse sets time to 0 when name[0] is not a number, so the starting
                    // value of -1 never survives. time is read after the item substitution above,
                    // so it sees name[0] as replaced.
                    int time = -1;
                    int.TryParse(name[0], out time);
                    // Notice 14 records the countdown and the notice time. When the main scene
                    // window and its component exist, it passes dwTime to handleGuildCallBtn; both
                    // branches of the time test make that same call.
                    if (notice.ID == 14)
                    {
                        mLeagueFightLessTime = time;
                        Debug.LogWarning("军团战即将开启，倒计时剩余 ：" + time + "//时间戳是：" + msg.dwTime);
                        mLeagueFightOpenMainLessTime = msg.dwTime;
                        if ((Game.GetUIManager().GetWnd(MainSceneWnd.NAME) != null) &&
                                    (null != Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject)
                                    && (null != Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>()))
                        {
                            if (time > 0)
                            {
                                Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                            }
                            else
                            {
                                Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                            }
                        }
                    }

                    // Notice 19 makes the same handleGuildCallBtn call under the same window
                    // checks. This block and notice 14 are only reached when the notice has Type
                    // entries.
                    if (notice.ID == 19 && Game.GetUIManager().GetWnd(MainSceneWnd.NAME) != null && (null != Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject)
                            && (null != Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>()))
                    {
                        if (time > 0)
                        {
                            Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                        }
                        else
                        {
                            Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                        }
                    }

                }
                // Notices 18 and 19 carry a guild-battle city ID in name[1], and notice 21 carries
                // one in name[0]. A known ID is replaced by the city name before formatting; an
                // unknown one is shown as the number.
                if (notice.ID == 18 || notice.ID == 19)
                {
                    int cityId = 0;
                    int.TryParse(name[1], out cityId);
                    if (cityId != 0 && DBStore.instance.GuildBattleCityDic().ContainsKey(cityId))
                    {
                        name[1] = Game.GetLanguageByKey(DBStore.instance.GuildBattleCityDic()[cityId].CityNameLangId);
                    }
                }
                if (notice.ID == 21)
                {
                    int cityId = 0;
                    int.TryParse(name[0], out cityId);
                    if (cityId != 0 && DBStore.instance.GuildBattleCityDic().ContainsKey(cityId))
                    {
                        name[0] = Game.GetLanguageByKey(DBStore.instance.GuildBattleCityDic()[cityId].CityNameLangId);
                    }
                }
                // Only the first four fields reach the template, so any extra colon-separated
                // fields are dropped.
                string st = string.Format(Game.GetLanguageByKey(notice.Content), name[0], name[1], name[2], name[3]);
                temp.data.text = st;
                temp.bol = false;
                mGSTNotifyChatListFu = temp;
                // Type 15 refreshes league-fight self info, but only while GuildWarMainWnd is
                // open.
                if (msg.dwType == 15)
                {
                    if (Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
                    {
                        LeagueFightProxy.SendReqSelfInfo();
                    }
                }
                mGSTNotifyChatListAll.Insert(0, temp);
                this.SendNotification(53518);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #region **查看玩家信息重写--开始** 102
    /// <summary>
    /// 发送查看玩家信息函数
    /// </summary>
    /// <param name="id">玩家ID</param>

    public void SendReqChatInfo(uint id)
    {
        // The session ID 53509 comes back in the role reply, where HandleAckRolesFormInfo uses it
        // to pick out replies to this request.
        List<uint> lf = new List<uint>();
        lf.Add(id);
        ArenaProxy.SendRolesFormInfo(lf, 53509, 11);
    }
    /// <summary>
    /// Only logs a failed reply; the role data itself arrives through HandleAckRolesFormInfo.
    /// </summary>
    void RetrunAckChatInfo(NetEventData data)// 返回查看玩家信息
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0)
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// Ignores role replies with any other session ID. For a 53509 reply it stores the first role,
    /// fills ChatApponent, and sends 53509 even when the role list is empty.
    /// </summary>
    private void HandleAckRolesFormInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;

        NGAckRolesFormInfo info = new NGAckRolesFormInfo();
        CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(info, data.buf);
        if (info.sessionId == 53509)
        {
            if (info.roles.Count > 0)
            {
                this.mNewRPGData = info.roles[0];
                for (int i = 0; i < info.roles.Count; i++)
                {
                    for (int j = 0; j < info.roles[i].heros.Count; j++)
                    {
                        // A hero with no fashion ID gets its own tid as dwFashionId. This changes
                        // the object that is then stored in ChatApponent.
                        if (info.roles[i].heros[j].dwFashionId == 0)
                        {
                            info.roles[i].heros[j].dwFashionId = info.roles[i].heros[j].tid;
                        }
                        this.ChatApponent[info.roles[i].heros[j].tid] = info.roles[i].heros[j];
                    }
                }
            }
            else
            {
                Debug.LogWarning("msg.roles.Count <= 0!!!!!!!");
            }
            this.SendNotification(53509);
        }
    }
    #endregion**查看玩家信息重写--结束**
    #region **聊天数据请求和显示--开始** 52
    /// <summary>
    /// Builds the local player's own message for the list right after sending. The entry is stamped
    /// with the current server time, level, name, portrait, VIP level and camp rank. The VIP level
    /// is shown as 0 when pushDic entry 12 has count 1.
    /// </summary>
    void MyselfChatData(int channel, string str)
    {
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo baseInfo = player.playerBaseInfo;
        bool isTrue = false;
        TChatMsg temp = new TChatMsg();
        temp.stime = (uint)Game.GetTimeManager().serverTime;
        temp.text = str;
        temp.user = new TChatUser();
        temp.user.id = baseInfo.userID;
        temp.user.level = (ushort)baseInfo.level;
        temp.user.name = baseInfo.name;
        temp.user.tetile = (uint)CampProxy.mLastSelfRank;
        temp.user.tid = baseInfo.playerPicID;
        temp.user.vipLevel = (ushort)baseInfo.vipLevel;
        if (player.pushDic[12].count == 1)
        {
            temp.user.vipLevel = 0;
        }

        // Text containing "[lyky" that splits on '%' into exactly four parts is stored with bol
        // true, which keeps it out of GetGSTNotifyChatListAll(). All other text is stored with bol
        // false. In both cases one entry is inserted and 53514 is sent.
        int key = temp.text.IndexOf("[lyky");
        if (key > -1)
        {
            string[] st = temp.text.Split('%'); // 分割字符串
            if (st.Length == 4)
            {
                isTrue = true;
                TChatMsgLK tm = new TChatMsgLK();
                tm.data = temp;
                tm.Type = channel;
                tm.bol = true;
                mGSTNotifyChatListAll.Insert(0, tm);
                this.SendNotification(53514);
            }
        }
        if (isTrue == false)
        {
            TChatMsgLK entry = new TChatMsgLK();
            entry.data = temp;
            entry.Type = channel;
            entry.bol = false;
            mGSTNotifyChatListAll.Insert(0, entry);
            this.SendNotification(53514);
        }
    }
    /// <summary>
    /// 发送聊天协议
    /// </summary>
    /// <param name="str"></param>要发送的字符串
    /// <param name="type"></param>类型 1世界 2私聊 3军队
    public void SendReqChat(string str, ushort type)
    {
        // Shield words are removed in place, so both the sent text and the local echo use the
        // filtered string.
        PublicFunction.RemoveShieldWord(ref str);
        GSTReqChat msg = new GSTReqChat();
        msg.text = str;
        msg.channel = type;
        msg.uid = 0;
        // Clearing the pending private entry stops RetrunAckChat from adding a private copy for
        // this public send. The channel is still recorded for the sent-count.
        SendReqChatDat = null;
        SendReqChatType = type;
        MemoryStream tream = CommonFunc.GetMSGStream<GSTReqChat>(msg);
        // Message 53505 is sent, and the entry is echoed locally at once rather than on
        // acknowledgement.
        Game.GetNetManager().SendProtocolToGS(tream, 53505, 4);
        this.MyselfChatData(type, str);
        Debug.Log("Send.ms = " + tream);
        tream = null;
        msg = null;
    }
    /// <summary>
    /// Private variant: the target's user ID goes into uid, and the entry is not shown until
    /// RetrunAckChat stores SendReqChatDat on acknowledgement. The pending entry is always Type 2,
    /// whatever the type argument. Its user is the target's user object from DataMsg, not the
    /// sender.
    /// </summary>
    public void SendReqChat(string str, ushort type, TChatMsgLK DataMsg)
    {
        PublicFunction.RemoveShieldWord(ref str);
        GSTReqChat msg = new GSTReqChat();
        SendReqChatType = type;
        msg.text = str;
        msg.channel = type;
        msg.uid = DataMsg.data.user.id;
        SendReqChatDat = new TChatMsgLK();
        SendReqChatDat.data = new TChatMsg();
        SendReqChatDat.data.text = str;
        SendReqChatDat.data.stime = 0;
        SendReqChatDat.data.user = DataMsg.data.user;
        SendReqChatDat.Type = 2;
        SendReqChatDat.bol = true;
        MemoryStream tream = CommonFunc.GetMSGStream<GSTReqChat>(msg);
        Game.GetNetManager().SendProtocolToGS(tream, 53505, 4);
        Debug.Log("Send.ms = " + tream);
        tream = null;
        msg = null;
    }

    /// <summary>
    /// On success, increases the sent-count for the channel of the latest send. For a private send,
    /// it also inserts the pending entry with the current server time and the local camp rank.
    /// Failed replies are ignored without logging. Finally 53515 and then 53514 are sent.
    /// </summary>
    private void RetrunAckChat(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                if (SendReqChatType == 1)
                {
                    HaveChatTime++;
                }
                else if (SendReqChatType == 7)
                {
                    HavecChatTime++;
                }
                if (SendReqChatDat != null)
                {
                    TChatMsgLK temp = new TChatMsgLK();
                    // The stored entry reuses SendReqChatDat.data. The stime and tetile written
                    // below therefore change that pending object and the DataMsg user it points
                    // to.
                    temp.data = SendReqChatDat.data;
                    temp.Type = 2;
                    temp.bol = true;
                    long time = Game.GetTimeManager().serverTime;
                    temp.data.stime = (uint)time;
                    temp.data.user.tetile = (uint)CampProxy.mLastSelfRank;
                    mGSTNotifyChatListAll.Insert(0, temp);

                }
                this.SendNotification(53515);
                this.SendNotification(53514);
            }
        }
    }
    #endregion
    #region **请求聊天记录--开始** 56
    /// <summary>
    /// Requests the chat log (53506, no body) and then the blacklist, so both lists are refreshed
    /// together.
    /// </summary>
    public static void SendReqChatLog()
    {
        Game.GetNetManager().SendProtocolToGS(null, 53506, 4);
        SendReqBlackList();
    }
    /// <summary>
    /// Replaces the sent-counts with the server's values and adds each logged private message as a
    /// Type 2 entry, with bol true when its type is 0. Entries are added to whatever the list
    /// already holds; the whole list is then sorted newest first and 53507 is sent.
    /// </summary>
    private void RetrunAckChatLog(NetEventData data)		// 返回玩家聊天记录
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckGetChatPrivate msg = new GSTAckGetChatPrivate();
                CommonFunc.ReadMSGByStream<GSTAckGetChatPrivate>(msg, data.buf);
                HaveChatTime = msg.chat_times;
                HavecChatTime = msg.cchat_times;
                for (int i = 0; i < msg.msg.Count; i++)
                {
                    TChatMsgLK temp = new TChatMsgLK();
                    temp.data = new TChatMsg();
                    temp.data.user = msg.msg[i].user;
                    temp.data.stime = msg.msg[i].stime;
                    temp.data.text = msg.msg[i].text;
                    temp.Type = 2;
                    if (msg.msg[i].type == 0)
                    {
                        temp.bol = true;
                    }
                    else
                    {
                        temp.bol = false;
                    }
                    if (temp.Type == 4)
                    {
                        mGSTNotifyChatListFu = temp;
                    }
                    mGSTNotifyChatListAll.Insert(0, temp);
                }
                mGSTNotifyChatListAll.Sort(CompareList);   //取得数据后排序
                this.SendNotification(53507); //发送聊天记录登录请求完成
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// The arguments are taken in reverse order, so Sort puts the larger stime first: stimes 100
    /// and 200 sort as 200, 100. List.Sort is not stable, so entries with equal stime may change
    /// order.
    /// </summary>
    int CompareList(TChatMsgLK b, TChatMsgLK a)
    {
        return a.data.stime.CompareTo(b.data.stime);
    }
    #endregion

    #region **请求拉入黑名单列表--开始** 58
    /// <summary>
    /// Asks the server (53510) to block a user. The local list changes only when RetrunAckAddBlack
    /// runs.
    /// </summary>
    public void SendReqAddBlack(uint id)
    {
        GSTReqAddBlack msg = new GSTReqAddBlack();
        msg.uid = id;
        MemoryStream tream = CommonFunc.GetMSGStream<GSTReqAddBlack>(msg);
        Game.GetNetManager().SendProtocolToGS(tream, 53510, 4);
        Debug.Log("Send.ms = " + tream);
        tream = null;
        msg = null;
    }

    /// <summary>
    /// Appends the user returned by the server, sends 53511 and shows a tip. Existing entries are
    /// not checked for the same ID.
    /// </summary>
    private void RetrunAckAddBlack(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckAddBlack msg = new GSTAckAddBlack();
                CommonFunc.ReadMSGByStream<GSTAckAddBlack>(msg, data.buf);
                Debug.Log("拉黑成功，id = " + msg.user.id + "  name = " + msg.user.name);
                mBlackNameList.Add(msg.user);
                this.SendNotification(53511);
                ((INotifier)Facade).SendNotification(NotifyEnum.ShowTextTips, (object)Game.GetLanguageByKey("CharUI1000018")); // 屏蔽成功
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }

    }
    #endregion

    #region **请求移除黑名单--开始** 60
    /// <summary>
    /// 发送 移除黑名单
    /// </summary>
    /// <param name="id">user id</param>
    public void SendReqDelBlack(uint id)
    {
        // The local list is updated only on acknowledgement, through RetrunAckDelBlack.
        GSTReqDelBlack msg = new GSTReqDelBlack();
        msg.uid = id;
        MemoryStream tream = CommonFunc.GetMSGStream<GSTReqDelBlack>(msg);
        Game.GetNetManager().SendProtocolToGS(tream, 53512, 4);
        Debug.Log("Send.ms = " + tream);
        tream = null;
        msg = null;
    }

    private void RetrunAckDelBlack(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckDelBlack msg = new GSTAckDelBlack();
                CommonFunc.ReadMSGByStream<GSTAckDelBlack>(msg, data.buf);
                // Removes only the first entry with the acknowledged ID. 53513 is sent whether or
                // not a match was found.
                for (int i = 0; i < mBlackNameList.Count; i++)
                {
                    if (mBlackNameList[i].id == msg.uid)
                    {
                        Debug.Log("移除成功，id = " + msg.uid + "  name = " + mBlackNameList[i].name);
                        mBlackNameList.Remove(mBlackNameList[i]);
                        break;
                    }
                }
                this.SendNotification(53513);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }

    }
    #endregion

    #region **请求黑名单列表--开始** 62
    /// <summary>
    /// 发送 请求黑名单列表请求
    /// </summary>

    public static void SendReqBlackList()
    {
        // Request 53516 has no body. The reply replaces the whole list in RetrunAckBlackList.
        Game.GetNetManager().SendProtocolToGS(null, 53516, 4);
    }
    private void RetrunAckBlackList(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                GSTAckBlackList msg = new GSTAckBlackList();
                CommonFunc.ReadMSGByStream<GSTAckBlackList>(msg, data.buf);
                // Clearing first makes the reply the full blacklist rather than an addition to it.
                mBlackNameList.Clear();
                for (int i = 0; i < msg.users.Count; i++)
                {
                    mBlackNameList.Add(msg.users[i]);
                }
                this.SendNotification(53517);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion
    /// <summary>
    /// 发送 请求军团聊天记录
    /// </summary>

    public static void SendReqLeagueChatLog()
    {
        // Request 53522 has no body; the reply is handled by RetrunAckLeagueChatLog.
        Game.GetNetManager().SendProtocolToGS(null, 53522, 4);

    }
    /// <summary>
    /// Adds each logged league message as a Type 3 entry with bol false, merges it into the shared
    /// list and re-sorts newest first. Entries already in the list are not removed first.
    /// </summary>
    private void RetrunAckLeagueChatLog(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckLeagueChatLog msg = new NGAckLeagueChatLog();
                CommonFunc.ReadMSGByStream<NGAckLeagueChatLog>(msg, data.buf);
                for (int i = 0; i < msg.msg.Count; i++)
                {
                    TChatMsgLK temp = new TChatMsgLK();
                    temp.data = new TChatMsg();
                    temp.data.user = msg.msg[i].user;
                    temp.data.stime = msg.msg[i].stime;
                    temp.data.text = msg.msg[i].text;
                    temp.Type = 3;
                    temp.bol = false;
                    mGSTNotifyChatListAll.Insert(0, temp);
                }
                mGSTNotifyChatListAll.Sort(CompareList);   //取得数据后排序
                this.SendNotification(53523);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    /// <summary>
    /// Returns a new list, so callers can change it without touching mBlackNameList. The TChatUser
    /// objects inside are shared.
    /// </summary>
    public List<TChatUser> GetBlackNameList()
    {
        return new List<TChatUser>(mBlackNameList);
    }

    public void PlayChatRequest()
    {

    }
    /// <summary>
    /// The values are the chat channel numbers passed to SendReqChat after a cast to ushort.
    /// </summary>
    public enum HeroState
    {
        World = 1,
        Private = 2,
        Legion = 3,
        Camp = 7,
    }

    /// <summary>
    /// Shares a stronghold as a url markup message, with world shares throttled. With parameter
    /// 11's first value at 60, a last share at 1000 and server time 1030, 1000 + 60 &gt; 1030. In
    /// that case only the tip TeamChallenge00071 is shown and nothing is sent.
    /// </summary>
    public void SendTeamStronghold(HeroState type,int houseId, int DifId,int TreasureiD,int Lv, int uid = 0,string name = null)
    {
        if (type == HeroState.World && Teamlasttime + DBStore.instance.getParameters(11).Value[0] > Game.GetTimeManager().serverTime)
        {
            ((INotifier)Facade).SendNotification(NotifyEnum.ShowTextTips, (object)Game.GetLanguageByKey("TeamChallenge00071"));
        }
        else
        {

            // Fields follow the fixed order 101, houseId, DifId, Lv, TreasureiD, separated by '%'.
            // Lv comes before TreasureiD.
            string str = string.Format("[url=101%{0}%{1}%{2}%{3}][/url]!", houseId, DifId, Lv, TreasureiD);

            // A nonzero uid sends privately, to a user built from only uid and name. This path
            // does not update Teamlasttime.
            if (uid != 0)
            {
                TChatMsgLK Data = new TChatMsgLK();
                Data.data = new TChatMsg();
                Data.data.user = new TChatUser();
                Data.data.user.id = (uint)uid;
                Data.data.user.name = name;
                SendReqChat(str, (ushort)type, Data);
            }
            else
            {
                SendReqChat(str, (ushort)type);

                if (type == HeroState.World)
                {
                    // The throttle clock is updated only by world sends made without a uid.
                    Teamlasttime = Game.GetTimeManager().serverTime;
                }

            }
        }
    }

    /// <summary>
    /// One list entry. data is the chat message, and Type is the channel or a synthetic type (4,
    /// 997, 998, 999). bol is true for acknowledged private sends, marked own messages and logged
    /// messages of type 0. GetGSTNotifyChatListAll() leaves out entries with bol true.
    /// </summary>
    public class TChatMsgLK
    {
        public TChatMsg data;
        public int Type;
        public bool bol;
    }
}
