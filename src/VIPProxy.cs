/*
 * Keeps client state for VIP gifts, sign-in rewards, level and top-up gifts, funds, online-time
 * rewards, daily top-up and pending payment orders, and wires it to the game server. HandleMSG
 * routes each subscribed command ID to a Retrun handler, which decodes the reply, updates fields
 * and re-sends the same ID as a notification for listening windows. Send methods build a protobuf
 * packet and post it to the game server. Many of them first store data in a field, such as the
 * chosen level or the fly-item data, that the matching reply handler reads later. The static
 * confirmation helpers park texts and callbacks in static fields that dialog windows read back
 * through WhenClickYes and WhenClickNo. Unfinished orders live in a JSON file that is checked over
 * HTTP and pruned by the verification reply.
 */
using UnityEngine;
using Callback = ErrorCodeWnd.Callback;
using Callbackhook = ErrorCodeWnd.Callbackhook;
using CALNEREN.Interfaces;
using MiniJSON = SanGuo.MiniJSON;
using MiniJsonExtensions = SanGuo.MiniJsonExtensions;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using ProtoBuf;
//玩家VIP特权和翻牌信息
public class VIPProxy : NetProxy
{
    /// <summary>
    /// Key under which Facade.RetrieveProxy finds this proxy, the same lookup this class uses for
    /// PlayerProxy and RecyclingProxy.
    /// </summary>
    public static string NAME = "VIPProxy";
    /// <summary>
    /// Creates every list up front, so handlers and UI reading them before the first reply get an
    /// empty list instead of null.
    /// </summary>
    public VIPProxy() : base(NAME)
    {
        mListOnlineRewardBaseInfo = new List<TOnlineRewardRecord>();
        mListRewardRecord = new List<TRewardRecord>();
        mlevelgift = new List<levelgift>();
        mlevelgift1 = new List<levelgift>();
        mListFundStatus = new List<STFundReward>();
        // Interest list returned by ListMSGInterests. HandleMSG switches over these same IDs, so a
        // new reply handler needs an entry both here and in the switch. The Launcher.LoginCmd IDs
        // carry a string body, not NetEventData.
        mListMSGInitersts = new List<int> { (int)uCmdID.ReqGetVipGiftID, (int)uCmdID.ReqGetVipDayGiftID, (int)uCmdID.ReqGetVipGiftListID,
            (int)uCmdID.ReqShopingID, (int)uCmdID.ReqActGetGift, (int)uCmdID.ReqActGiftRecord, (int)uCmdID.ReqPayOpen, (int)uCmdID.ReqPayStatus,
            (int)uCmdID.ReqActPreSign, (int)Launcher.LoginCmd.PayBillIdSuccess, (int)Launcher.LoginCmd.PayBillIdFail,
            (int)Launcher.LoginCmd.VerificationBillIdSuccess, (int)Launcher.LoginCmd.VerificationBillIdFail, (int)uCmdID.ReqActLevelGiftRecord,
            (int)uCmdID.ReqActGetLevelGift, (int)uCmdID.ReqLoginPaySum, (int)uCmdID.ReqGetLoginPaySumReward, (int)uCmdID.ReqFundStatus,
            (int)uCmdID.ReqBuyFund, (int)uCmdID.ReqFundReward, (int)uCmdID.ReqOnlineRewardBaseInfo, (int)uCmdID.ReqGetOnlineReward,
            (int)uCmdID.ProtocolUser_ntyChargeSuccess };
    }
    /// <summary>
    /// Record type sent with every sign-in request. The reply handler overwrites it from the
    /// server. Type 1 drives act1 and the extra level-gift and fund requests, and any other type
    /// fills the month fields.
    /// </summary>
    public static byte mRewardRecordType = 0;
    public bool isRecvData = false;
    /// <summary>
    /// mMon and mMonDays are filled only from replies whose type is not 1. mDay is taken from every
    /// successful sign-in reply.
    /// </summary>
    public static int mMon = 0;
    public static int mDay = 0;
    public static int mMonDays = 0;
    public static bool mPanelRechargeSign = false;
    /// <summary>
    /// Taken from the server for non-type-1 replies and raised by one locally in SendReqActPreSign
    /// before any reply arrives.
    /// </summary>
    public int mQian = 0;
    /// <summary>
    /// Days already claimed. The server list replaces it on each record reply, and both
    /// SendReqActGetGift overloads add or bump entries locally before their reply comes back.
    /// </summary>
    public List<TRewardRecord> mListRewardRecord;
    /// <summary>
    /// Sign count from the server. Act1CanGet compares it against LoginActReward.Days.
    /// </summary>
    public uint mRewardRecordNum;
    /// <summary>
    /// Fly-item data shared by the gift, level-gift, fund, online and daily-pay claim requests.
    /// Whichever successful claim reply comes next hands it to RecyclingProxy.SetFlyGift, so a
    /// newer send replaces data that has not flown yet.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = null;
    /// <summary>
    /// Summary flag recomputed by SetActShow: true while any of act1 to act4 is true.
    /// </summary>
    public bool mHaveOpenAct = false;
    public bool act1 = false;
    public bool act2 = false;
    public bool act3 = false;
    public bool act4 = false;
    /// <summary>
    /// Item shown by the tip windows. OpenTipById sets it before opening PlayerTIPWnd or
    /// PlayerTIPEQWnd.
    /// </summary>
    public int mMainShowId = 0;
    public int mMainShowIdNum = 0;
    /// <summary>
    /// Static dialog state. Each Open call overwrites these fields, so only one confirmation's
    /// texts and callbacks are held at a time.
    /// </summary>
    public static string mConfirmationtip = null;
    public static string mConfirmationtext = null;
    public static string mYesText = null;
    public static string mNoText = null;
    public static Callback updateItemCallback1 = null;
    public static Callback updateItemCallback2 = null;
    public static Callbackhook updateItemCallbackhook1 = null;
    public static Callbackhook updateItemCallbackhook2 = null;
    /// <summary>
    /// False after the plain Callback overload and the parameter's value after the Callbackhook
    /// overload, recording which callback pair was set last.
    /// </summary>
    public static bool pIsHook = false;
    /// <summary>
    /// VIP level of the last SendShopingFrag request. RetrunAckVIPShopBuyGet uses it to find the
    /// entry to update.
    /// </summary>
    private int mSendGetVIPShopDatas = 0;
    /// <summary>
    /// Daily VIP gift value from the gift list reply. It is reset to 0 once the daily gift reply
    /// succeeds.
    /// </summary>
    public byte mDayGift = 0;
    public List<NGTGift> mVIPDataList = new List<NGTGift>();//生成的数据源s
    /// <summary>
    /// VIP level of the last claim request. The gift reply matches entries against it and puts it
    /// into the success message.
    /// </summary>
    public int mSendGetVIPDatas = 0;
    public GameObject mSendGetVIPObj;
    /// <summary>
    /// Single top-up status keyed by tid. It is cleared and rebuilt from every successful status
    /// reply.
    /// </summary>
    public Dictionary<uint, TChargeStatus> PayStatusDic = new Dictionary<uint, TChargeStatus>();

    /// <summary>
    /// Close flag and countdown value handed to the secondary confirmation window.
    /// </summary>
    public static bool BolCallBackClose = true;
    public static int mConfirmationLessTime = 0;

    /// <summary>
    /// Red-dot flag: true when any VIP gift at or below PlayerVIPWnd.mVIPType has status 0 or 3.
    /// </summary>
    public static bool VipGiftHaveSign = false;

    /// <summary>
    /// True only when the pay-open reply reports status 1. Any other value turns it off.
    /// </summary>
    public static bool IsOpenPay = false;

    public static bool IsOpenCDKey = false;

    //等级礼包
    public int mIsFirst1 = 0;
    /// <summary>
    /// Status of the level-gift entries 1025 and 1026, copied out of the server list, with status 2
    /// stored as -1.
    /// </summary>
    public int mIsFirst2 = 0;
    public int mIsFirst3 = 0;
    /// <summary>
    /// The same reply object is stored twice. mlevelgift points at its lgrecord list and
    /// mlevelgift1 at its lgrecord1 list.
    /// </summary>
    public NGAckActLevelGiftRecord mNGAckActLevelGiftRecord = null;
    public List<levelgift> mlevelgift;

    public NGAckActLevelGiftRecord mNGAckActLevelGiftRecord1 = null;
    public List<levelgift> mlevelgift1;

    //等级礼包
    public int mIsFirst3Data = 0;

    //单笔充值
    public static int mOpenAct = 1;

    //充值基金
    private int gif = 0;
    private int gif1 = 0;
    /// <summary>
    /// Set from the fund status reply: true only when status is 1.
    /// </summary>
    public bool isBuyFund = false;
    public List<STFundReward> mListFundStatus;

    /// <summary>
    /// 当前时间礼包次数
    /// </summary>
    public int nowOnlineRewardD = 0;

    /// <summary>
    /// 累计在线奖励基础信息
    /// </summary>
    public NGAckOnlineRewardBaseInfo mNGAckOnlineRewardBaseInfo;

    /// <summary>
    /// 累计在线奖励领取记录
    /// </summary>
    public List<TOnlineRewardRecord> mListOnlineRewardBaseInfo;

    /// <summary>
    /// 每日充值
    /// </summary>
    public NGAckLoginPaySum mListTPPaySum = null;

    /// <summary>
    /// 订单完成名
    /// </summary>
    public string PayBillIdSuccessName;

    /// <summary>
    /// 订单完成ID
    /// </summary>
    public string PayBillIdSuccessId;

    /// <summary>
    /// Built once in the constructor. ListMSGInterests returns this same instance.
    /// </summary>
    private List<int> mListMSGInitersts = null;

    /// <summary>
    /// JSON object on disk mapping order IDs to order data. Each pay-bill helper reads or rewrites
    /// the whole file.
    /// </summary>
    public static string mGuideFilePath = Application.persistentDataPath + "/PayListData";

    #region IProxy接口函数

    public override IList<int> ListMSGInterests()
    {
        // Returns the shared list itself, so callers that change it also change what this proxy
        // reports.
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {
        // The `as` cast yields null for string bodies. The Launcher.LoginCmd cases below cast Body
        // to string instead and never touch data.
        NetEventData data = notification.Body as NetEventData;

        switch (notification.ID)
        {
            case (int)uCmdID.ReqGetVipGiftID:
                {
                    RetrunAckGetVipGift(data);
                }
                break;
            case (int)uCmdID.ReqGetVipDayGiftID:
                {
                    RetrunAckGetVipDayGift(data);
                }
                break;
            case (int)uCmdID.ReqGetVipGiftListID:
                {
                    RetrunAckVipGiftList(data);
                }
                break;
            case (int)uCmdID.ReqShopingID:
                {
                    RetrunAckVIPShopBuyGet(data);
                }
                break;
            case (int)uCmdID.ReqActGetGift:
                {
                    RetrunAckActGetGift(data);
                }
                break;
            case (int)uCmdID.ReqActGiftRecord:
                {
                    RetrunAckActGiftRecord(data);
                }
                break;
            case (int)uCmdID.ReqPayOpen:
                {
                    RetrunAckPayOpen(data);
                }
                break;
            case (int)uCmdID.ReqPayStatus:
                {
                    RetrunAckPayStatus(data);
                }
                break;
            case (int)uCmdID.ReqActPreSign:
                {
                    RetrunAckActPreSign(data);
                    break;
                }
            case (int)Launcher.LoginCmd.PayBillIdSuccess:
                {
                    // Direct cast: the body must be the JSON string from the pay launcher, or an
                    // InvalidCastException is thrown.
                    RetrunPayBillIdSuccess((string)notification.Body);
                    break;
                }
            case (int)Launcher.LoginCmd.PayBillIdFail:
                {
                    RetrunPayBillIdFail((string)notification.Body);
                    break;
                }
            case (int)Launcher.LoginCmd.VerificationBillIdSuccess:
                {
                    RetrunVerificationBillIdSuccess((string)notification.Body);
                    break;
                }
            case (int)Launcher.LoginCmd.VerificationBillIdFail:
                {
                    RetrunVerificationBillIdFail((string)notification.Body);
                    break;
                }
            case (int)uCmdID.ReqActLevelGiftRecord:
                {
                    RetrunAckLevelGiftRecord(data);
                    break;
                }
            case (int)uCmdID.ReqActGetLevelGift:
                {
                    RetrunAckGetLevelGift(data);
                    break;
                }
            case (int)uCmdID.ReqLoginPaySum:
                {
                    RetrunAckLoginPaySum(data);
                    break;
                }
            case (int)uCmdID.ReqGetLoginPaySumReward:
                {
                    RetrunAckGetLoginPaySumReward(data);
                    break;
                }
            case (int)uCmdID.ReqFundStatus:
                {
                    RetrunAckFundStatus(data);
                    break;
                }
            case (int)uCmdID.ReqBuyFund:
                {
                    RetrunAckBuyFund(data);
                    break;
                }
            case (int)uCmdID.ReqFundReward:
                {
                    RetrunAckFundReward(data);
                    break;
                }
            case (int)uCmdID.ReqOnlineRewardBaseInfo:
                {
                    RetrunAckOnlineRewardBaseInfo(data);
                    break;
                }
            case (int)uCmdID.ReqGetOnlineReward:
                {
                    RetrunAckGetOnlineReward(data);
                    break;
                }
            case (int)uCmdID.ProtocolUser_ntyChargeSuccess:
                {
                    //充值成功
                    if (data != null)
                    {
                        // Only error-free charge notices refresh VIP data and report the charge.
                        if (data.head.uMsgErrno == 0)
                        {
                            PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                            // Asks the server again for ware fare status so the VIP value reflects
                            // the new charge.
                            playerProxy.SendReqWareFareStatus();//检测vip数值

                            NGNtyChargeSuccess pack = new NGNtyChargeSuccess();
                            CommonFunc.ReadMSGByStream<NGNtyChargeSuccess>(pack, data.buf);

                            //统计
                            if (Address.HRXmlVip.allProvinceName.ContainsKey((int)pack.itemID))
                            {
                                // Item IDs missing from this Pay table skip all reporting below.
                                Pay payData = Address.HRXmlVip.allProvinceName[(int)pack.itemID];
                                // The platform picks the channel string for the charge request. On
                                // any other platform that request is skipped, but OnChargeSuccess
                                // below still runs.
                                if (Application.platform == RuntimePlatform.Android)
                                {
                                    // payCount is a string in the config. double.Parse throws
                                    // FormatException if it is not numeric, and then the success
                                    // call below is not reached.
                                    TDGAVirtualCurrency.OnChargeRequest(
                                        pack.orderID, //订单ID，SDK返回的ID  
                                        payData.ItemID.ToString(),  //游戏内付费道具的id   
                                        double.Parse(payData.payCount),  //充值金额
                                        "USD",  //充值金额对应的币种
                                        0,  //充值获得游戏币
                                        "android");//充值渠道
                                }
                                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                                {
                                    TDGAVirtualCurrency.OnChargeRequest(
                                        pack.orderID, //订单ID，SDK返回的ID  
                                        payData.ItemID.ToString(),  //游戏内付费道具的id   
                                        double.Parse(payData.payCount),  //充值金额
                                        "USD",  //充值金额对应的币种
                                        0,  //充值获得游戏币
                                        "appstore");//充值渠道
                                }
                                // Closes the analytics charge opened above, using the same order
                                // ID.
                                TDGAVirtualCurrency.OnChargeSuccess(pack.orderID);

                                //终极统计
                                Game.GetSDKProxy().TJUserInfo_Pay(payData.payCount.ToString(), pack.orderID, pack.itemID.ToString());
                            }
                        }
                    }
                    break;
                }
        }
    }
    #endregion

    #region 玩家充值活动
    /// <summary>
    /// 领取活动
    /// </summary>
    public void SendReqActGetGift(byte day)
    {
        // Plain claim without fly data: itemCoinCollect is cleared so the reply does not fly data
        // left by an earlier claim.
        NGReqActGetGift pack = new NGReqActGetGift();
        pack.type = VIPProxy.mRewardRecordType;
        pack.day = day;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActGetGift>(pack);
        //准备飘装备的数据
        itemCoinCollect = null;
        // Records the day locally before the server answers, so Act1CanGet already counts it. An
        // entry is added even when the day is already in the list.
        TRewardRecord tmptRewardRecord = new TRewardRecord();
        tmptRewardRecord.day = day;
        mListRewardRecord.Add(tmptRewardRecord);
        
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqActGetGift, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    /// <summary>
    /// 领取活动
    /// </summary>
    public void SendReqActGetGift(byte day, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        //准备飘装备的数据
        itemCoinCollect = itemCoinCollect1;
        
        // Claim with fly data. Unlike the plain overload, the local record gets status 1 and an
        // existing day may be bumped instead of added.
        NGReqActGetGift pack = new NGReqActGetGift();
        pack.type = VIPProxy.mRewardRecordType;
        pack.day = day;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActGetGift>(pack);
        TRewardRecord tmptRewardRecord = new TRewardRecord();
        tmptRewardRecord.day = day;
        tmptRewardRecord.status = 1;
        // Type 0 with a day already recorded raises that entry's status and sends without adding a
        // record. For example, day 3 at status 1 becomes status 2 and the count stays the same.
        // Type 1 or an unseen day falls through and adds a new record.
        for(int i=0;i<mListRewardRecord.Count;i++)
        {
            if (mListRewardRecord[i].day == tmptRewardRecord.day && mRewardRecordType == 0)//选择0时 日签背包有 status加一  
            {
                mListRewardRecord[i].status++;
                Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqActGetGift, (int)uCmdFromType.CmdFromTypeGamePlay);
                stream = null;
                pack = null;
                return;
            }
        }
        //此时需要服务端处理
        mListRewardRecord.Add(tmptRewardRecord);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqActGetGift, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    /// <summary>
    /// On success, re-broadcasts the ID and flies the stored items. On error it only logs, so a
    /// local record added by the send stays until the next record reply replaces the list.
    /// </summary>
    private void RetrunAckActGetGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                this.SendNotification((int)uCmdID.ReqActGetGift);

                //飘装备
                RecyclingProxy recyclingProxy = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
                // RetrieveProxy may return null. Nothing flies when no RecyclingProxy is
                // registered or no fly data was stored.
                if (recyclingProxy != null)
                {
                    if (itemCoinCollect != null)
                    {
                        recyclingProxy.SetFlyGift(itemCoinCollect);
                    }
                }
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// 领取签到记录
    /// </summary>
    public static void SendReqActGiftRecord(byte sign)
    {
        // Stores the type in the static field that both the packet and later claim requests read.
        mRewardRecordType = sign;
        NGReqActGiftRecord pack = new NGReqActGiftRecord();
        pack.type = VIPProxy.mRewardRecordType;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActGiftRecord>(pack);
        // For type 1, the level-gift record requests for types 2 and 3 go out before this record
        // request.
        if (sign == 1)
        {
            VIPProxy.SendReqLevelGiftRecord(2);
            VIPProxy.SendReqLevelGiftRecord(3);
        }
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqActGiftRecord, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    /// <summary>
    /// 领取签到记录
    /// </summary>
    public void SendReqActGiftRecord()
    {
        // Resends with the last stored type. For type 1 it also requests level-gift records and
        // fund status, which the static overload does not.
        NGReqActGiftRecord pack = new NGReqActGiftRecord();
        pack.type = VIPProxy.mRewardRecordType;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActGiftRecord>(pack);
        if (mRewardRecordType == 1)
        {
            VIPProxy.SendReqLevelGiftRecord(2);
            VIPProxy.SendReqLevelGiftRecord(3);
            VIPProxy.SendReqFundStatus();
        }
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqActGiftRecord, (int)uCmdFromType.CmdFromTypeGamePlay);
        pack = null;
    }
    /// <summary>
    /// Act1大图标提示
    /// </summary>
    /// <returns>The can get.</returns>
    public bool Act1CanGet()
    {
        // Indexes records by day. A duplicate day keeps the last record.
        Dictionary<int, TRewardRecord> tmpdic = new Dictionary<int, TRewardRecord>();
        for (int i = 0; i < mListRewardRecord.Count; ++i)
        {
            tmpdic[(int)mListRewardRecord[i].day] = mListRewardRecord[i];
        }
        // True as soon as any configured day is within the sign count and has no record. For
        // example, sign_times 3 with records for days 1 and 2 makes day 3 claimable, so it returns
        // true.
        foreach (LoginActReward item in DBStore.instance.LoginActRewardDic().Values)
        {
            if(item.Days <= mRewardRecordNum && !tmpdic.ContainsKey(item.Days))
            {
                //一个今日有可领取奖励则可以显示小红点
                return true;
            }
        }
        return false;
    }
    private void RetrunAckActGiftRecord(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckActGiftRecord pack = new NGAckActGiftRecord();
                CommonFunc.ReadMSGByStream<NGAckActGiftRecord>(pack, data.buf);

                // The server list replaces the local one, which drops any optimistic records added
                // by the send methods.
                mRewardRecordType = pack.type;
                mRewardRecordNum = pack.sign_times;
                mListRewardRecord.Clear();
                mListRewardRecord = pack.sign;

                // Zero means the player has not signed in, and any other value means they have.
                mDay = (int)pack.Day;//为0玩家没有签到过 否则已签到
                if (mRewardRecordType == 1)
                {

                    // Copies the config values only to count them.
                    List<LoginActReward> tmpList = new List<LoginActReward>();
                    foreach (LoginActReward item in DBStore.instance.LoginActRewardDic().Values)
                    {
                        tmpList.Add(item);
                    }
                    // act1 stays on while fewer records exist than config entries, or while the
                    // sign count does not exceed the entry count. For example, 7 entries, 7
                    // records and sign_times 8 fail both tests, so act1 turns off.
                    if (mListRewardRecord.Count < tmpList.Count || (ulong)mRewardRecordNum <= (ulong)tmpList.Count)
                    {
                        act1 = true;
                    }
                    else
                    {
                        act1 = false;
                    }
                    // Recomputes the summary flag after act1 changes. Non-type-1 replies skip
                    // this.
                    SetActShow();
                }
                else
                {
                    mMon = (int)pack.Mon;
                    mMonDays = (int)pack.Days;
                    mQian = (int)pack.qian;
                }
                // Broadcast for either type once fields are updated, so listeners see the new
                // record.
                this.SendNotification((int)uCmdID.ReqActGiftRecord);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// 红点
    /// </summary>
    private void SetActShow()
    {
        // Any single active flag is enough to mark activities as open.
        if (act1 == false && act2 == false && act3 == false && act4 == false)
        {
            mHaveOpenAct = false;
        }
        else
        {
            mHaveOpenAct = true;
        }
    }

    #endregion

    #region 二级弹出提示界面 其他地方需要使用的地方

    public void OpenTipById(int id)
    {
        // The single-argument overload leaves mMainShowIdNum at whatever the last two-argument
        // call set.
        mMainShowId = id;
        // IDs found in the artifact table open the equipment tip window, and all others open the
        // general tip window.
        if (DBStore.instance.ArtifactDic().ContainsKey(id))
        {
            Game.GetUIManager().OpenWnd(PlayerTIPEQWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        else
        {
            Game.GetUIManager().OpenWnd(PlayerTIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }
    public void OpenTipById(int id,int num)
    {
        mMainShowId = id;
        // Count shown with the item. It stays set for later single-argument calls.
        mMainShowIdNum = num;
        if (DBStore.instance.ArtifactDic().ContainsKey(id))
        {
            Game.GetUIManager().OpenWnd(PlayerTIPEQWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        else
        {
            Game.GetUIManager().OpenWnd(PlayerTIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    /// <summary>
    /// 电台 触点界面
    /// </summary>
    /// <param name="str">String.</param>
    /// <param name="yesClick">Yes click.</param>
    /// <param name="NoClick">No click.</param>
    /// <param name="yesText">Yes text.</param>
    /// <param name="noText">No text.</param>
    public static void OpenSecondaryConfirmation(string tip, string text, Callback yesClick, Callback NoClick,bool bol,int lesstime, string yesText = null, string noText = null)
    {
        // Null button texts fall back to the language keys TrialUI00000006 for yes and
        // TrialUI00000007 for no.
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        // All dialog state must be in place before OpenWnd, since the window gets no argument and
        // reads these static fields.
        mYesText = yesText;
        mNoText = noText;
        mConfirmationtip = tip;
        mConfirmationtext = text;
        updateItemCallback1 = yesClick;
        updateItemCallback2 = NoClick;
        BolCallBackClose = bol;
        mConfirmationLessTime = lesstime;
        // Marks the plain Callback pair as current. The Callbackhook pair from an earlier call is
        // left as it was.
        pIsHook = false;
        Game.GetUIManager().OpenWnd(PlayerTIPConfirmationWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// 电台 触点界面
    /// </summary>
    /// <param name="str">String.</param>
    /// <param name="yesClick">Yes click.</param>
    /// <param name="NoClick">No click.</param>
    /// <param name="yesText">Yes text.</param>
    /// <param name="noText">No text.</param>
    public static void OpenSecondaryConfirmation(string tip, string text, Callbackhook yesClick, Callbackhook NoClick, bool bol, int lesstime,bool hook = false, string yesText = null, string noText = null)
    {
        // Callbackhook variant: it stores the bool-taking callbacks, sets pIsHook from the
        // parameter, and leaves the plain Callback pair untouched.
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        mYesText = yesText;
        mNoText = noText;
        mConfirmationtip = tip;
        mConfirmationtext = text;
        updateItemCallbackhook1 = yesClick;
        updateItemCallbackhook2 = NoClick;
        BolCallBackClose = bol;
        mConfirmationLessTime = lesstime;
        // hook defaults to false unless the caller passes it.
        pIsHook = hook;
        Game.GetUIManager().OpenWnd(PlayerTIPConfirmationWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// 电台 触点界面
    /// </summary>
    /// <param name="str">String.</param>
    /// <param name="yesClick">Yes click.</param>
    /// <param name="NoClick">No click.</param>
    /// <param name="yesText">Yes text.</param>
    /// <param name="noText">No text.</param>
    public static void OpenSecondaryConfirmation(string tip, string text, Callback yesClick, Callback NoClick, bool bol, string yesText = null, string noText = null)
    {
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        mYesText = yesText;
        mNoText = noText;
        // Delegates to the plain-callback overload with countdown 0.
        OpenSecondaryConfirmation(tip, text, yesClick, NoClick,bol,0, null,null);
    }

    /// <summary>
    /// 开启二级界面
    /// </summary>
    /// <param name="str">String.</param>
    /// <param name="yesClick">Yes click.</param>
    /// <param name="NoClick">No click.</param>
    /// <param name="yesText">Yes text.</param>
    /// <param name="noText">No text.</param>
    public static void OpenConsumConfirmation(TipsConsumWnd.TipsConsumData data, Callback yesClick, Callback NoClick, string yesText = null, string noText = null)
    {
        // Consumption dialog: the data object goes to the window as its argument. Tip, text, close
        // flag and countdown are left from earlier dialogs.
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        mYesText = yesText;
        mNoText = noText;
        updateItemCallback1 = yesClick;
        updateItemCallback2 = NoClick;
        Game.GetUIManager().OpenWnd(TipsConsumWnd.NAME, true, true, data, EUILayer.MaxLayer);
    }

    /// <summary>
    /// 开启二级界面
    /// </summary>
    /// <param name="str">String.</param>
    /// <param name="yesClick">Yes click.</param>
    /// <param name="NoClick">No click.</param>
    /// <param name="yesText">Yes text.</param>
    /// <param name="noText">No text.</param>
    public static void OpenOneConsumConfirmation(TipsConsumWnd.TipsConsumData data, Callback yesClick, string yesText = null, string noText = null)
    {
        // Only the yes callback is set. updateItemCallback2 keeps whatever an earlier dialog
        // stored, so WhenClickNo may still call it.
        if (yesText == null)
        {
            yesText = Game.GetLanguageByKey("TrialUI00000006");
        }
        if (noText == null)
        {
            noText = Game.GetLanguageByKey("TrialUI00000007");
        }
        mYesText = yesText;
        mNoText = noText;
        updateItemCallback1 = yesClick;
        Game.GetUIManager().OpenWnd(TipsConsumWnd.NAME, true, true, data, EUILayer.MaxLayer);
    }
    public void WhenClickYes()
    {
        // Null-guarded. The callback is not cleared after it runs, so a second click calls it
        // again.
        if (updateItemCallback1 != null)
        {
            updateItemCallback1();
        }
    }
    public void WhenClickNo()
    {
        if (updateItemCallback2 != null)
        {
            updateItemCallback2();
        }
    }
    public void WhenClickYes(bool bol)
    {
        // Bool variant for Callbackhook dialogs. The dialog's bool is passed straight through.
        if (updateItemCallbackhook1 != null)
        {
            updateItemCallbackhook1(bol);
        }
    }
    public void WhenClickNo(bool bol)
    {
        if (updateItemCallbackhook2 != null)
        {
            updateItemCallbackhook2(bol);
        }
    }
    #endregion

    #region vip等级礼盒
    public void RetrunAckGetVipGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {

                // Updates only the first entry whose level equals the requested one: status 0
                // becomes 1 and any other status becomes 2.
                for (int i = 0; i < mVIPDataList.Count; ++i)
                {
                    if ((long)mVIPDataList[i].level == mSendGetVIPDatas)
                    {
                        if (mVIPDataList[i].status == 0)
                        {
                            mVIPDataList[i].status = 1;
                        }
                        else
                        {
                            mVIPDataList[i].status = 2;
                        }
                        break;
                    }
                }
                // Recomputed from scratch over every unlocked level. For example, with mVIPType 5,
                // a level-3 entry at status 3 turns the red dot on.
                VipGiftHaveSign = false;
                for (int i = 0; i < mVIPDataList.Count; ++i)
                {
                    if (PlayerVIPWnd.mVIPType >= (long)mVIPDataList[i].level)
                    {
                        if (mVIPDataList[i].status == 3 || mVIPDataList[i].status == 0)
                        {
                            VipGiftHaveSign = true;
                        }
                    }
                }

                // Shows the success message with the requested level filled into the language
                // string.
                Facade.SendNotification(GameCommand.UI_MESSAGE_SHOW_INFO, string.Format(Game.GetLanguageByKey("VipError10000001"), mSendGetVIPDatas));
                this.SendNotification((int)uCmdID.ReqGetVipGiftID);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    public void RetrunAckGetVipDayGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                //成功领取每日vip礼包 必须重置为0
                Facade.SendNotification(GameCommand.UI_MESSAGE_SHOW_INFO, string.Format(Game.GetLanguageByKey("VipError10000003"), PlayerVIPWnd.mVIPType));
                // Clearing the daily gift value marks today's VIP gift as taken for the UI.
                mDayGift = 0;
                this.SendNotification((int)uCmdID.ReqGetVipDayGiftID);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    private void RetrunAckVipGiftList(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetVitGiftListAck pack = new NGAckGetVitGiftListAck();
                CommonFunc.ReadMSGByStream<NGAckGetVitGiftListAck>(pack, data.buf);
                // Clears the old list, then swaps in the server's list reference.
                mVIPDataList.Clear();
                mVIPDataList = pack.len;
                mDayGift = pack.daygift;
                InitMsgData();

                // Same red-dot rule as the claim reply, now applied to the freshly received list.
                VipGiftHaveSign = false;
                for (int i = 0; i < mVIPDataList.Count; ++i)
                {
                    if (PlayerVIPWnd.mVIPType >= (long)mVIPDataList[i].level)
                    {
                        if (mVIPDataList[i].status == 3 || mVIPDataList[i].status == 0)
                        {
                            VipGiftHaveSign = true;
                        }
                    }
                }
                this.SendNotification((int)uCmdID.ReqGetVipGiftListID);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    #endregion

    #region VIP礼包购买

    public void RetrunAckVIPShopBuyGet(NetEventData data)
    {
        // Error replies and null data are ignored silently here, with no log.
        if (data != null && data.head.uMsgErrno == 0)
        {
            for (int i = 0; i < mVIPDataList.Count; ++i)
            {
                // Every entry at the bought level is updated, not just the first: status 0 becomes
                // 3 and any other status becomes 2.
                if ((long)mVIPDataList[i].level == mSendGetVIPShopDatas)
                {
                    if (mVIPDataList[i].status == 0)
                    {
                        mVIPDataList[i].status = 3;
                    }
                    else
                    {
                        mVIPDataList[i].status = 2;
                    }
                }
            }
            this.SendNotification((int)uCmdID.ReqShopingID);
        }
    }
    #endregion

    #region VIP界面购买

    /// <summary>
    /// 发送购买碎片
    /// </summary>
    /// <param name="obj">Object.</param>
    public void SendShopingFrag(int lv, GameObject obj)
    {
        // The level goes into both the claim field and the shop field, so either reply can find
        // the entry.
        mSendGetVIPDatas = lv;
        mSendGetVIPObj = obj;
        NGReqShoping pack = new NGReqShoping();
        mSendGetVIPShopDatas = lv;
        pack.nShopType = (ushort)1;
        Dictionary<int, Shopitem> tmpdic = DBStore.instance.ShopitemDic();

        List<Shopitem> tmplist = new List<Shopitem>();
        tmplist.Clear();

        List<VipGift> VipGiftTmp = new List<VipGift>();
        // Copies VIP gift config rows into a list for the nested search below.
        foreach (VipGift item in DBStore.instance.VipGiftDic().Values)
        {
            VipGiftTmp.Add(item);
        }

        // Keeps items in shop 1 whose ID is referenced by some VipGift row's ShopID.
        foreach (Shopitem item in tmpdic.Values)
        {
            for (int i = 0; i < VipGiftTmp.Count; i++)
            {
                if (item.ShopID == 1 && VipGiftTmp[i].ShopID == (item.ID))
                {
                    tmplist.Add(item);
                    break;
                }
            }
        }

        // Takes the first kept item whose Limit[1] equals the level. If none matches, unItemID and
        // nBuyCount keep their defaults when the packet is sent. Limit needs at least two
        // elements, or indexing throws.
        for (int i = 0; i < tmplist.Count; ++i)
        {
            if (tmplist[i].Limit[1] == lv )
            {
                pack.unItemID = (uint)tmplist[i].ShopItemID;
                
                pack.nBuyCount = (ushort)1;
                break;
            }
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqShoping>(pack);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqShoping, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    //初始化获取数据
    void InitMsgData()
    {
    }

    public void SetFlyGift(ErrorCodeWnd.ItemCoinCollect dat)
    {
        // Plays UI sound 700009, then broadcasts the fly-icon command with the data.
        Game.GetAudioManager().PlayUIAudio(700009, 0f);
        this.SendNotification(GameCommand.UI_FLY_PROP_ICON, dat);
    }

    #endregion

    #region 绑定领取礼包vip版
    /// <summary>
    /// 发送领取礼包
    /// </summary>
    /// <param name="obj">Object.</param>
    public void SendGetVIPDatas(int lv, GameObject obj)
    {
        // The reply handler finds the entry and builds its message from this stored level.
        mSendGetVIPDatas = lv;
        mSendGetVIPObj = obj;
        NGReqGetVipGift pack = new NGReqGetVipGift();
        pack.level = (uint)lv;


        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetVipGift>(pack);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqGetVipGift, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }

    /// <summary>
    /// 发送领取每日礼包
    /// </summary>
    /// <param name="obj">Object.</param>
    public void SendGetDayVIPDatas(int lv, GameObject obj)
    {
        // The level is only stored locally. The packet carries no level field.
        mSendGetVIPDatas = lv;
        mSendGetVIPObj = obj;
        NGAckGetVipDayGiftAck pack = new NGAckGetVipDayGiftAck();
        MemoryStream stream = CommonFunc.GetMSGStream<NGAckGetVipDayGiftAck>(pack);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqGetVipDayGift, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }

    /// <summary>
    /// 发送领取礼包
    /// </summary>
    /// <param name="obj">Object.</param>
    public void SendVIPDatas()
    {
        //记录特权红点消息
        PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        PlayerBaseInfo tmpPlayerInfo = playerProxy.playerBaseInfo;
        // Copies the player's current VIP level into PlayerVIPWnd.mVIPType before requesting the
        // list, so the list reply's red-dot check uses an up-to-date level.
        PlayerVIPWnd.mVIPType = tmpPlayerInfo.vipLevel;

        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqGetVipGiftList, (int)uCmdFromType.CmdFromTypeGamePlay);
    }

    #endregion

    #region 充值开关

    #region 充值开关检测

    /// <summary>
    /// 检测充值状态
    /// </summary>
    public static void SendReqPayOpen()
    {
        // Sends any unfinished orders from disk for verification before asking whether payment is
        // open.
        VerificationPayBill();
        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqPayOpen, (int)uCmdFromType.CmdFromTypeGamePlay);
    }

    private void RetrunAckPayOpen(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckPayOpen pack = new NGAckPayOpen();
                CommonFunc.ReadMSGByStream<NGAckPayOpen>(pack, data.buf);
                if (pack.status == 1)
                {
                    IsOpenPay = true;
                }
                else
                {
                    IsOpenPay = false;
                }

                if (pack.cdkystatus == 1)
                {
                    IsOpenCDKey = true;
                }
                else
                {
                    IsOpenCDKey = false;
                }

                this.SendNotification((int)uCmdID.ReqPayOpen);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    #endregion

    #region vip单笔充值

    /// <summary>
    /// 检测VIP单笔充值数量
    /// </summary>
    public void SendReqPayStatus()
    {
        // Requests single top-up status with no payload. The reply rebuilds PayStatusDic.
        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqPayStatus, (int)uCmdFromType.CmdFromTypeGamePlay);
    }
    private void RetrunAckPayStatus(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckPayStatus pack = new NGAckPayStatus();
                CommonFunc.ReadMSGByStream<NGAckPayStatus>(pack, data.buf);
                // Rebuilt on every reply. A repeated tid keeps the later entry.
                PayStatusDic.Clear();
                for (int i = 0; i < pack.data.Count; i++)
                {
                    PayStatusDic[pack.data[i].tid] = pack.data[i];
                }

                this.SendNotification((int)uCmdID.ReqPayStatus);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }
    #endregion

    #region 签到以及手签
    /// <summary>
    /// 获取手签次数
    /// </summary>
    /// <returns>The act act1 pre sign.</returns>
    public int mGetActPreSign()
    {
        PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        PlayerBaseInfo tmpPlayerInfo = playerProxy.playerBaseInfo;
        int mVipLv = tmpPlayerInfo.vipLevel;
        // Indexes the VIP table directly, so a VIP level missing from it throws
        // KeyNotFoundException.
        List<IDCount> tmplist = DBStore.instance.VipCountDic()[mVipLv].Privilege;
        for (int i = 0; i < tmplist.Count; ++i)
        {
            // Returns the count of privilege 18. If the row lacks it, a warning is logged and 0 is
            // returned.
            if (tmplist[i].id == 18)
            {
                return tmplist[i].count;
            }
        }
        Debug.LogWarning("配表异常！");
        return 0;
    }
    /// <summary>
    /// 手动签到
    /// </summary>
    public void SendReqActPreSign()
    {
        // Counted locally before the server confirms. Only the next non-type-1 record reply
        // replaces it with the server value.
        mQian++;
        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqActPreSign, (int)uCmdFromType.CmdFromTypeGamePlay);
    }
    private void RetrunAckActPreSign(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {

            }
        }
    }

    #endregion

    #region 充值

    /// <summary>
    /// 充值返回ID成功
    /// </summary>
    /// <param name="str">String.</param>
    void RetrunPayBillIdSuccess(string str)
    {
        // The body is the JSON string delivered under PayBillIdSuccess. Anything that does not
        // decode to a table returns silently, with no message.
        Hashtable jd = (Hashtable)MiniJSON.jsonDecode(str);
        int dtatus = 0;
        string orderId = null;
        string amount = null;
        if (jd == null)
        {
            return;
        }

        if (jd.ContainsKey("ret"))
        {
            if (int.Parse(jd["ret"].ToString()) == 0)
            {
                dtatus = int.Parse(jd["ret"].ToString());
            }
        }
        // orderid and amount are cast to string, so non-string JSON values throw
        // InvalidCastException.
        if (jd.ContainsKey("orderid"))
        {
            orderId = (string)jd["orderid"];
        }
        if (jd.ContainsKey("amount"))
        {
            amount = (string)jd["amount"];
        }
        // A missing or empty order ID or amount shows message TelmeLio1015034 and stops before the
        // SDK is called.
        if (string.IsNullOrEmpty(orderId) || string.IsNullOrEmpty(amount))
        {
            Facade.SendNotification(GameCommand.UI_MESSAGE_SHOW_INFO, Game.GetLanguageByKey("TelmeLio1015034"));
            return;
        }
        PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        PlayerBaseInfo tmpPlayerInfo = playerProxy.playerBaseInfo;
        if (dtatus == 0)
        {
            // Hands the order to the SDK with PayBillIdSuccessName and PayBillIdSuccessId as they
            // stand, plus the player ID, the selected server and the raw reply string.
            Game.GetSDKProxy().PayWithAmount(amount, orderId, PayBillIdSuccessName, tmpPlayerInfo.userID.ToString(), LoginWnd.selectedServer.ToString(), PayBillIdSuccessId, str);

        }
        else
        {
            Facade.SendNotification(GameCommand.UI_MESSAGE_SHOW_INFO, Game.GetLanguageByKey("TelmeLio1015034"));
        }
    }
    /// <summary>
    /// 订单失败
    /// </summary>
    /// <param name="str">String.</param>
    void RetrunPayBillIdFail(string str)
    {
        if (PublicFunction.ShowLogSign)
        {
            // Logs only when ShowLogSign is on. The player always gets the failure message.
            Debug.Log("LKTest Fail = " + str);
        }
        Facade.SendNotification(GameCommand.UI_MESSAGE_SHOW_INFO, Game.GetLanguageByKey("TelmeLio1015034"));
    }
    /// <summary>
    /// 验证订单成功
    /// </summary>
    /// <param name="str">String.</param>
    void RetrunVerificationBillIdSuccess(string str)
    {
        // Reply to the HTTP post from VerificationPayBill. A body that does not decode to a table
        // returns with nothing changed.
        Hashtable jd = (Hashtable)MiniJSON.jsonDecode(str);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("LKTest Success = " + str);
        }
        int dtatus = 0;
        if (jd == null)
        {
            return;
        }

        // A missing ret leaves status 0, which is treated like success. A non-numeric ret makes
        // int.Parse throw.
        if (jd.ContainsKey("ret"))
        {
            dtatus = int.Parse(jd["ret"].ToString());
        }
        // For each verified order, value 0 removes the key from the file and any other value
        // blanks its data but keeps the key. For example, orders {"A":0,"B":1} leave only B, with
        // empty data.
        if (dtatus == 0)//有次数
        {
            if (jd.ContainsKey("orders"))
            {
                Hashtable jdData = (Hashtable)jd["orders"];
                foreach (string key in jdData.Keys)
                {
                    // Each order value must parse as an int, or the loop throws partway and
                    // earlier changes stay on disk.
                    int value = int.Parse(jdData[key].ToString());
                    if (value == 0)
                    {
                        DeleteLocalPayBillKey(key);
                    }
                    else
                    {
                        DeleteLocalPayBillKeyData(key);
                    }

                }
            }
            // Requests level-gift records of type 2 after verification, even when no orders key
            // was present.
            SendReqLevelGiftRecord(2);
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("充值成功");
            }
        }
        else
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("正在验证订单");
            }
        }
    }

    /// <summary>
    /// 验证订单失败
    /// </summary>
    /// <param name="str">String.</param>
    void RetrunVerificationBillIdFail(string str)
    {
        // Only logs the reply when ShowLogSign is on. The order file is untouched, so the next
        // SendReqPayOpen sends the same orders again.
        Hashtable jd = (Hashtable)MiniJSON.jsonDecode(str);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("LKTest Fail = " + str);
        }
        int dtatus = 0;
        if (jd != null)
        {
            if (jd.ContainsKey("ret"))
            {
                dtatus = int.Parse(jd["ret"].ToString());
            }
        }
    }

    /// <summary>
    /// 验证是否有单据
    /// </summary>
    public static void VerificationPayBill()
    {
        // Null means no file. An empty table counts the same, and nothing is posted.
        Hashtable tmphastable = GetLocalPayBill();
        if (tmphastable != null && tmphastable.Count > 0)
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("发现未完成订单 开始验证 ");
            }
            // The whole table, blanked entries included, is posted as JSON with the SDK channel.
            // The reply comes back under the two verification IDs handled in HandleMSG.
            WWWForm tmpForm = new WWWForm();
            tmpForm.AddField("channel", SDKProxy.GetSDKChannel());
            tmpForm.AddField("orderid", MiniJSON.jsonEncode(tmphastable));
            Game.GetNetManager().ReqPostHttpURL(ClientConfig.instance.checkNoIDAddress, tmpForm.data, (int)Launcher.LoginCmd.VerificationBillIdSuccess, (int)Launcher.LoginCmd.VerificationBillIdFail);
        }
        else
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("验证完成，无订单");
            }
        }
    }

    //保存订单号和订单数据
    public static void SavePayBillToLocal(string orderID, string orderData)
    {
        // Read-modify-write of the whole file. Saving an order ID already present overwrites its
        // data.
        Hashtable jData = new Hashtable();
        if (File.Exists(mGuideFilePath))
        {
            jData = MiniJsonExtensions.hashtableFromJson(File.ReadAllText(mGuideFilePath));
        }
        jData[orderID] = orderData;
        string jsonString = MiniJsonExtensions.toJson(jData);
        File.WriteAllText(mGuideFilePath, jsonString);
    }

    /// <summary>
    /// 获取充值订单
    /// </summary>
    /// <returns>The local pay bill.</returns>
    public static Hashtable GetLocalPayBill()
    {
        // Returns null when the file does not exist. Callers must check for null.
        Hashtable jData = null;
        if (File.Exists(mGuideFilePath))
        {
            string jsonString = File.ReadAllText(mGuideFilePath);
            jData = MiniJsonExtensions.hashtableFromJson(jsonString);
        }
        return jData;
    }

    /// <summary>
    /// 清空订单
    /// </summary>
    public static void ClearLocalPayBill()
    {
        // Overwrites the file with an empty table instead of deleting it, so GetLocalPayBill then
        // returns an empty table, not null.
        Hashtable jData = new Hashtable();
        string jsonString = MiniJsonExtensions.toJson(jData);
        File.WriteAllText(mGuideFilePath, jsonString);
        Debug.LogWarning("订单清空");
    }
    public static void DeleteLocalPayBillKey()
    {

    }
    public static void DeleteLocalPayBillKey(string id)
    {
        // Reads without checking File.Exists, so File.ReadAllText throws FileNotFoundException if
        // the file is absent. The file is rewritten only when the key is present.
        Hashtable jData = MiniJsonExtensions.hashtableFromJson(File.ReadAllText(mGuideFilePath));
        if (jData != null)
        {
            if (jData.ContainsKey(id))
            {
                jData.Remove(id);
                string jsonString = MiniJsonExtensions.toJson(jData);
                File.WriteAllText(mGuideFilePath, jsonString);
                Debug.Log("订单 " + id + "Path" + mGuideFilePath + " 验证完成");
            }
        }
    }
    public static void DeleteLocalPayBillKeyData(string id)
    {
        // Same flow as DeleteLocalPayBillKey, but the key is kept with empty data.
        // VerificationPayBill therefore still sends it.
        Hashtable jData = MiniJsonExtensions.hashtableFromJson(File.ReadAllText(mGuideFilePath));
        if (jData != null)
        {
            if (jData.ContainsKey(id))
            {
                jData[id] = string.Empty;
                string jsonString = MiniJsonExtensions.toJson(jData);
                File.WriteAllText(mGuideFilePath, jsonString);
                Debug.Log("订单 " + id + "Path" + mGuideFilePath + " 验证完成");
            }
        }
    }
    #endregion



    #endregion

    #region  通过Vip等级获取vip功能次数
    /// <summary>
    /// Gets the function number by VI pl.
    /// </summary>
    /// <returns>The function number by VI pl.</returns>
    /// <param name="Id">Identifier.</param>
    public int GetFunctionNumByVIPLv(VipBase.EnumKeys id)
    {
        PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        PlayerBaseInfo tmpPlayerInfo = playerProxy.playerBaseInfo;
        // Uses the player's current VIP level from PlayerProxy.
        return GetFunctionNumByVIPLv(tmpPlayerInfo.vipLevel, id);
    }

    /// <summary>
    /// Gets the function number by VI pl.
    /// </summary>
    /// <returns>The function number by VI pl.</returns>
    /// <param name="vip">Vip.</param>
    /// <param name="Id">Identifier.</param>
    public int GetFunctionNumByVIPLv(int vip, VipBase.EnumKeys id1)
    {
        int Id = (int)id1;
        // Direct index: a VIP level missing from the table throws KeyNotFoundException before the
        // privilege search.
        VipCount temp = DBStore.instance.VipCountDic()[vip];
        //准备获得vipCount中privilege信息
        if (temp.Privilege.Find(x => x.id == Id) == null)
        {
            Debug.LogWarning(string.Format("未找到该特权,id = {0}", Id));
            return 0;
        }
        return temp.Privilege.Find(x => x.id == Id).count;
    }
    #endregion

    #region 等级礼包

    public int mIsFirst
    {
        get
        {
            // Falls through to the 1026 status only when the 1025 gift is marked claimed (-1). For
            // example, mIsFirst1 -1 and mIsFirst2 1 returns 1.
            int isFirst = mIsFirst1;
            if (mIsFirst1 == -1)
            {
                isFirst = mIsFirst2;
            }
            return isFirst;
        }
    }

    /// <summary>
    /// Static so the sign-in and verification paths can request records without an instance.
    /// Callers here pass type 2 or 3.
    /// </summary>
    public static void SendReqLevelGiftRecord(int type)
    {
        NGReqActLevelGiftRecord pack = new NGReqActLevelGiftRecord();
        pack.type = (byte)type;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActLevelGiftRecord>(pack);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqActLevelGiftRecord, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    private void RetrunAckLevelGiftRecord(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckActLevelGiftRecord pack = new NGAckActLevelGiftRecord();
                CommonFunc.ReadMSGByStream<NGAckActLevelGiftRecord>(pack, data.buf);

                mNGAckActLevelGiftRecord = pack;
                // mlevelgift is the same list object as pack.lgrecord, so the removals below also
                // change the list inside mNGAckActLevelGiftRecord.
                mlevelgift = pack.lgrecord;

                // Reset first, so a reply without a 1025 entry leaves 0.
                mIsFirst1 = 0;
                // Walks backwards so Remove does not shift unvisited items. Entries 1025, 1026 and
                // 1027 are moved into fields: status 2 becomes -1 for the first two, and 1027's
                // status is kept raw as a counter.
                for (int i = mlevelgift.Count - 1; i >= 0; i--)
                {
                    if ((ulong)mlevelgift[i].level == 1025)
                    {
                        mIsFirst1 = (int)mlevelgift[i].status;
                        if (mIsFirst1 == 2)
                        {
                            mIsFirst1 = -1;
                        }
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                    else if ((ulong)mlevelgift[i].level == 1026)
                    {
                        mIsFirst2 = (int)mlevelgift[i].status;
                        if (mIsFirst2 == 2)
                        {
                            mIsFirst2 = -1;
                        }
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                    else if ((ulong)mlevelgift[i].level == 1027)
                    {
                        mIsFirst3Data = (int)mlevelgift[i].status;
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                }
                // A second pass handles 1028 after mIsFirst3Data is known, whatever the list
                // order. Status 2 becomes -1. Otherwise, reaching the RoleBase 234 value gives 1:
                // with that value 3 and mIsFirst3Data 4, status 0 becomes 1.
                for (int i = mlevelgift.Count - 1; i >= 0; i--)
                {
                    if ((ulong)mlevelgift[i].level == 1028)
                    {
                        mIsFirst3 = (int)mlevelgift[i].status;
                        if (mIsFirst3 == 2)
                        {
                            mIsFirst3 = -1;
                        }
                        else if (mIsFirst3Data >= int.Parse(DBStore.instance.getRoleBase(234).Value))
                        {
                            mIsFirst3 = 1;
                        }
                        mlevelgift.Remove(mlevelgift[i]);
                    }
                }

                mNGAckActLevelGiftRecord1 = pack;
                mlevelgift1 = pack.lgrecord1;

                // act2 and act3 are only switched on here, while the server day is within
                // ActivityBase 5 or 6. Nothing in this handler switches them off.
                if (pack.nowday <= DBStore.instance.ActivityBaseDic()[5].Value)
                {
                    act2 = true;
                }
                if (pack.nowday <= DBStore.instance.ActivityBaseDic()[6].Value)
                {
                    act3 = true;
                }

                SetActShow();
                this.SendNotification((int)uCmdID.ReqActLevelGiftRecord);

                // Besides re-broadcasting the ID, tells the home activity window to refresh.
                this.SendNotification((int)wnd_HomeActWnd.cmd.RefreshAct);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// Changes local status before sending, so the UI updates without waiting for the reply. Type 3
    /// bumps the matching mlevelgift entry, type 4 the matching mlevelgift1 entry, and type 2 marks
    /// the special entries claimed. Other types only send.
    /// </summary>
    public void SendReqGetLevelGift(int type, int lv, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqActGetLevelGift pack = new NGReqActGetLevelGift();
        pack.type = (ushort)type;
        pack.Index = (ushort)lv;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActGetLevelGift>(pack);

        if (type == 3)//单笔
        {
            for (int i = 0; i < mlevelgift.Count; i++)
            {
                if ((ulong)mlevelgift[i].level == (ulong)lv)
                {
                    mlevelgift[i].status += 1;
                }
            }
        }
        else if (type == 4)//累积
        {
            for (int i = 0; i < mlevelgift1.Count; i++)
            {
                if ((ulong)mlevelgift1[i].level == (ulong)lv)
                {
                    mlevelgift1[i].status += 1;
                }
            }
        }
        else if (type == 2)//等级礼包
        {
            for (int i = 0; i < mlevelgift.Count; i++)
            {
                if (mlevelgift[i].level == 1025)
                {
                    mlevelgift[i].status = 2;
                }
                if (mlevelgift[i].level == 1026)
                {
                    mlevelgift[i].status = 2;
                }
                if (mlevelgift[i].level == 1027)
                {
                    mlevelgift[i].status = 2;
                }
            }
            // Marks the chosen special gift as taken so mIsFirst and the window reflect it at
            // once.
            if (lv == 1025)
            {
                mIsFirst1 = -1;
            }
            else if (lv == 1026)
            {
                mIsFirst2 = -1;
            }
            else if (lv == 1027)
            {
                mIsFirst3= -1;
            }

            // Only type 2 refreshes the home activity window here. Other types wait for the
            // reply's notification.
            Facade.SendNotification((int)wnd_HomeActWnd.cmd.RefreshAct);
        }

        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqActGetLevelGift, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    /// <summary>
    /// On success, re-broadcasts and flies the stored items. Errors log the raw code, and null data
    /// logs "Error".
    /// </summary>
    private void RetrunAckGetLevelGift(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                this.SendNotification((int)uCmdID.ReqActGetLevelGift);

                //飘装备
                RecyclingProxy recyclingProxy = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
                if (recyclingProxy != null)
                {
                    if (itemCoinCollect != null)
                    {
                        recyclingProxy.SetFlyGift(itemCoinCollect);
                    }
                }
            }
            else
            {
                Debug.LogWarning(data.head.uMsgErrno);
            }
        }
        else
        {
            Debug.LogWarning("Error");
        }
    }

    #endregion

    #region 基金

    /// <summary>
    /// Ascending by level. Used to sort the fund reward list.
    /// </summary>
    private int CompareList(STFundReward b, STFundReward a)
    {
        return b.level.CompareTo(a.level);
    }

    /// <summary>
    /// 检测基金
    /// </summary>
    public static void SendReqFundStatus()
    {
        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqFundStatus, (int)uCmdFromType.CmdFromTypeGamePlay);
    }
    private void RetrunAckFundStatus(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckFundStatus pack = new NGAckFundStatus();
                CommonFunc.ReadMSGByStream<NGAckFundStatus>(pack, data.buf);

                // Only status 1 counts as bought.
                if (pack.status == 1)
                {
                    isBuyFund = true;
                }
                else
                {
                    isBuyFund = false;
                }
                // mListFundStatus points at the reply's list, so the sort below reorders
                // pack.rewards too.
                mListFundStatus = pack.rewards;
                // act4 is switched on when any reward has status 0 or 1. It is never switched off
                // here.
                for (int i = 0; i < pack.rewards.Count; i++)
                {
                    if (pack.rewards[i].status == 0 || pack.rewards[i].status == 1)
                    {
                        act4 = true;
                    }
                }
                mListFundStatus.Sort(CompareList);
                SetActShow();
                // Broadcasts the sign-in record ID, not the fund ID, then refreshes the fund tab
                // of the home activity window.
                this.SendNotification((int)uCmdID.ReqActGiftRecord);

                Facade.SendNotification((int)wnd_HomeActWnd.cmd.RefreshAct, wnd_HomeActWnd.ActID.Fund);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    public static void SendReqBuyFund()
    {
        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqBuyFund, (int)uCmdFromType.CmdFromTypeGamePlay);
    }
    private void RetrunAckBuyFund(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // A successful purchase re-requests fund status, so isBuyFund and the reward list
                // refresh through the status reply. Errors are ignored.
                SendReqFundStatus();
                Facade.SendNotification(GameCommand.UI_MESSAGE_SHOW_INFO, Game.GetLanguageByKey("Code1000004"));
            }
        }
    }

    public void SendReqFundReward(int level, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        itemCoinCollect = itemCoinCollect1;
        NGReqGetFundReward pack = new NGReqGetFundReward();
        // The level is cast to byte, so values above 255 wrap.
        pack.level = (byte)level;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetFundReward>(pack);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqFundReward, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    private void RetrunAckFundReward(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // After a successful claim, fund status is re-requested to reload reward states,
                // and then the stored items fly.
                SendReqFundStatus();

                //飘装备
                RecyclingProxy recyclingProxy = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
                if (recyclingProxy != null)
                {
                    if (itemCoinCollect != null)
                    {
                        recyclingProxy.SetFlyGift(itemCoinCollect);
                    }
                }
            }
        }
    }

    #endregion




    #region 累计在线礼包

    private int CompareList(TOnlineRewardRecord b, TOnlineRewardRecord a)
    {
        // Ascending by the gear time, so gears run from shortest to longest.
        return b.unTimeSecondsGear.CompareTo(a.unTimeSecondsGear);
    }

    public static void SendReqOnlineRewardBaseInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqOnlineRewardBaseInfo, (int)uCmdFromType.CmdFromTypeGamePlay);
    }
    private void RetrunAckOnlineRewardBaseInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckOnlineRewardBaseInfo pack = new NGAckOnlineRewardBaseInfo();
                CommonFunc.ReadMSGByStream<NGAckOnlineRewardBaseInfo>(pack, data.buf);

                mNGAckOnlineRewardBaseInfo = pack;
                // Rebuilt from config: one record per ActiveReward row at status 0, then overlaid
                // with server statuses whose gear time matches. Server records with no matching
                // row are dropped.
                mListOnlineRewardBaseInfo.Clear();

                foreach (ActiveReward item in DBStore.instance.ActiveRewardDic().Values)
                {
                    TOnlineRewardRecord tmppack = new TOnlineRewardRecord();
                    tmppack.unTimeSecondsGear = (uint)item.Time;
                    tmppack.unStatus = 0;
                    mListOnlineRewardBaseInfo.Add(tmppack);
                }

                pack.RecordList.ForEach(x =>
                    {
                        mListOnlineRewardBaseInfo.ForEach(y =>
                        {
                            if (y.unTimeSecondsGear == x.unTimeSecondsGear)
                            {
                                y.unStatus = x.unStatus;
                            }
                        }
                        );
                    }
                    );

                // Holds the 1-based position of the first gear not at status 2 after sorting, or 0
                // when all are done. For example, statuses [2,2,0,0] give 2+1=3.
                nowOnlineRewardD = 0;
                mListOnlineRewardBaseInfo.Sort(CompareList);
                for (int i = 0; i < mListOnlineRewardBaseInfo.Count; ++i)
                {
                    if (mListOnlineRewardBaseInfo[i].unStatus != 2)
                    {
                        nowOnlineRewardD = i + 1;
                        break;
                    }
                }

                //结束日期大于截止日期 不可领取
                if (isOverActGift())
                {
                    // An expired activity forces 0 whatever the gear statuses.
                    nowOnlineRewardD = 0;
                }

                //红点
                this.SendNotification((int)uCmdID.ReqOnlineRewardBaseInfo);
                // Re-broadcasts for red dots, then refreshes the online-reward tab of the home
                // activity window.
                Facade.SendNotification((int)wnd_HomeActWnd.cmd.RefreshAct, wnd_HomeActWnd.ActID.OnlineReward);
            }
            else
            {
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }


    public bool isOverActGift()
    {
        //结束日期大于截止日期 不可领取
        System.DateTime dateTime = CommonDefine.SeverTimeCDate(Game.GetTimeManager().serverTime);
        // Needs mNGAckOnlineRewardBaseInfo, which only the base-info reply sets, or this throws
        // NullReferenceException. A value of 0 means the activity is over.
        if (mNGAckOnlineRewardBaseInfo.unRemianTimeOutSec == 0)//活动已经完毕
        {
            return true;
        }
        // The field is compared as a yyyyMMdd number against the server date in the same format.
        // The activity is still running while today's number is less than or equal to it.
        if ((long)int.Parse(dateTime.ToString("yyyyMMdd")) <= (long)mNGAckOnlineRewardBaseInfo.unRemianTimeOutSec)//活动服务器时间尚未结束
        {
            return false;
        }
        return true;
    }


    public void SendReqGetOnlineReward(uint unGearID, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        // Stores fly data for the reply. The gear ID is sent as given.
        itemCoinCollect = itemCoinCollect1;
        NGReqGetOnlineReward pack = new NGReqGetOnlineReward();
        pack.unGearID = unGearID;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetOnlineReward>(pack);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqGetOnlineReward, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    private void RetrunAckGetOnlineReward(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                // After a successful claim, base info is re-requested so statuses and
                // nowOnlineRewardD rebuild, the stored items fly, and the gift window closes.
                // Errors are ignored.
                SendReqOnlineRewardBaseInfo();

                //飘装备
                RecyclingProxy recyclingProxy = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
                if (recyclingProxy != null)
                {
                    if (itemCoinCollect != null)
                    {
                        recyclingProxy.SetFlyGift(itemCoinCollect);
                    }
                }

                Game.GetUIManager().CloseWnd(PlayerActiveGiftWnd.NAME, false);
            }
        }
    }

    #endregion

    #region 每日充值

    public void SendReqLoginPaySum()
    {
        // Requests daily top-up state with no payload.
        Game.GetNetManager().SendProtocolToGS(null, CmdID.ReqLoginPaySum, (int)uCmdFromType.CmdFromTypeGamePlay);
    }
    private void RetrunAckLoginPaySum(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckLoginPaySum pack = new NGAckLoginPaySum();
                CommonFunc.ReadMSGByStream<NGAckLoginPaySum>(pack, data.buf);
                mListTPPaySum = pack;
                // Sorted by id before the switch check. When OpenDayCharge is off, the field is
                // set to null, so readers must treat null as no daily top-up.
                mListTPPaySum.listpaysumstate.Sort(CompareList);
                if (!Game.Instance().OpenDayCharge)
                {
                    mListTPPaySum = null;
                }

                this.SendNotification((int)uCmdID.ReqLoginPaySum);

                Facade.SendNotification((int)wnd_HomeActWnd.cmd.RefreshAct, wnd_HomeActWnd.ActID.DailyRecharge);
            }
        }
    }

    private int CompareList(TPPaySum a, TPPaySum b)
    {
        // Ascending by id, opposite in argument order to the other comparers but with the same
        // ascending result.
        return a.id.CompareTo(b.id);
    }

    public void SendReqGetLoginPaySumReward(uint unGearID, ErrorCodeWnd.ItemCoinCollect itemCoinCollect1)
    {
        // Stores fly data, then sends the chosen gear id for the reward.
        itemCoinCollect = itemCoinCollect1;
        NGReqGetLoginPaySumReward pack = new NGReqGetLoginPaySumReward();
        pack.id = unGearID;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetLoginPaySumReward>(pack);
        Game.GetNetManager().SendProtocolToGS(stream, CmdID.ReqGetLoginPaySumReward, (int)uCmdFromType.CmdFromTypeGamePlay);
        stream = null;
        pack = null;
    }
    private void RetrunAckGetLoginPaySumReward(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckGetLoginPaySumReward pack = new NGAckGetLoginPaySumReward();
                CommonFunc.ReadMSGByStream<NGAckGetLoginPaySumReward>(pack, data.buf);

                //飘装备
                RecyclingProxy recyclingProxy = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
                if (recyclingProxy != null)
                {
                    if (itemCoinCollect != null)
                    {
                        recyclingProxy.SetFlyGift(itemCoinCollect);
                    }
                }

                // Marks the claimed id as status 2 locally instead of re-requesting the list. This
                // reads mListTPPaySum, which the list reply sets to null when OpenDayCharge is
                // off.
                for (int i = 0; i < mListTPPaySum.listpaysumstate.Count; ++i)
                {
                    if (mListTPPaySum.listpaysumstate[i].id == pack.id)
                    {
                        mListTPPaySum.listpaysumstate[i].status = 2;
                    }
                }

                this.SendNotification((int)uCmdID.ReqGetLoginPaySumReward);
            }
        }
    }
    #endregion
}
