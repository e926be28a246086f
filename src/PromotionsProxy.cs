/*
 * Keeps the client's state for timed promotion events. It sends requests through
 * Game.GetNetManager(), parses each reply into a cached record, drops rows without rewards, sorts
 * what is left, and derives per-event claim counts and the main-screen badge. The event list reply
 * drives the rest: PromotionClose decides which events are hidden, records their open flags and
 * schedules list refreshes, and ClientTopActive turns each shown event into a tab entry while
 * sending that event's detail request. HandleMSG routes every reply by ID. Detail replies rebuild
 * a record and then call ShowPromotionHint, which stores SetPromotionHint's result on PlayerProxy.
 * Claim requests save an item-collect value in a static field, and the matching claim reply plays
 * it after re-requesting that event's data.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;
using System.IO;
using SanGuo.DB;
/*
 * 限时促销活动协议
 * */

//优惠活动协议
public class PromotionsProxy : NetProxy 
{

    /// <summary>
    /// Tab type that ClientTopActive gives each shown event. Members take values from 0 in
    /// declaration order, so Daily is 1 and commentUrl is 15. common is used both for view-only
    /// events and for any event ID the switch does not handle.
    /// </summary>
    public enum PromotionsType     //优惠活动类型
    {
        common = 0,        //一般的
        Daily,             //每日登陆有礼
        Prepaid,           //累计充值有礼
        PayRebate,         //充值返利
        CostSum,           //累计消费
        Recruit,           //累计招募
        SingleDayCostSum,  //单日消费
        DailyPaySum,       //每日累计充值
        Exchange,          //兑换
        AddArtifact,       //购买装备
        ArtifactRank,      //购买装备个数排行榜
        ChargeRankInfo,    //运营充值排行
        ConsumeRankInfo,   //运营消费排行
        PlaySumDays,       //累计登陆天数
        PraiseUrl,         //好评有礼
        commentUrl,         //限时评论
    }

    /// <summary>
    /// These values match the reporttype numbers used by the praise and comment requests and
    /// replies in this class: 1 for praise and 2 for comment, as in ClientTopActive's calls to
    /// SendReqPraiseCommentInfo.
    /// </summary>
    public enum SkipUrlEnum
    {
        praise=1,//好评
        comment=2,//留言
    }
    /// <summary>
    /// Passed to the base constructor as this proxy's registration name. Other proxies are looked
    /// up the same way, each by its own NAME, through Facade.RetrieveProxy.
    /// </summary>
    public static string NAME = "PromotionsProxy";

    /// <summary>
    /// Creates every list, dictionary and empty reply record before any reply arrives, so the hint
    /// and count methods can read Count and status fields without null checks. mGetConsumeRankInfo,
    /// mGetChargeRankInfo, mPaySumDaysInfo, dailyLogin and topActive are not created here, and they
    /// stay null until their first reply.
    /// </summary>
    public PromotionsProxy() : base(NAME)
    {
        mEquipBuyRankRoleInfo = new Dictionary<uint, SanGuo.Protocol.RoleShowInfo>();
        mPromotionISOpenDic = new Dictionary<int, bool>();
        mNewPromotionDic = new Dictionary<int, bool>();
        MianPromotion = new List<int>();
        topActieData = new List<TopActiveData>();
        // Each event's record stays empty until its reply comes, so the main-screen badge
        // (SetPromotionHint) reads no claim there instead of a missing record.
        exchangeRecord = new SanGuo.Protocol.NGAckGetExChangeRecord();
        mDailyLogin = new AckGetDailyLogin();
        accLogin = new List<AckGetAccLogin>();
        dailyPay = new List<AckGetAccLogin>();
        mChargeList = new SanGuo.Protocol.NGAckLimitChargeList();
        accDiamondUse = new SanGuo.Protocol.NGAckGetCostSum();
        singleDay = new SanGuo.Protocol.NGAckGetCostSum();
        mRecruit = new SanGuo.Protocol.NGAckGetRecruit();
        mEquipBuyBaseInfo = new SanGuo.Protocol.NGAckEquipBuyBaseInfo();
        mEquipBuyRankInfo = new SanGuo.Protocol.NGAckEquipBuyRankInfo();
        mPraiseInfo = new SanGuo.Protocol.NGAckPraiseCommentInfo();
        mCommentInfo = new SanGuo.Protocol.NGAckPraiseCommentInfo();
        // ListMSGInterests returns this list as is. It holds the same 29 reply IDs that
        // HandleMSG's switch has cases for.
        mListMSGInitersts = new List<int> { CommandID.NG_ACK_GMT_ACTIVIT_LIST, CommandID.NG_ACK_GET_DAILY_LOGIN, CommandID.NG_ACK_GET_DAILY_LOGIN_GIFT,
            CommandID.NG_ACK_GET_ACC_LOGIN, CommandID.NG_ACK_GET_DAILY_PAY, CommandID.NG_ACK_GET_DAILY_PAY_GIFT, CommandID.NG_ACK_GET_ACC_LOGIN_GIFT,
            CommandID.NG_ACK_GET_LIMIT_CHARGE, CommandID.NG_ACK_GET_LIMIT_CHARGE_GIFT, CommandID.NG_ACK_GET_COST_SUM, CommandID.NG_ACK_GET_COST_SUM_GIFT,
            CommandID.NG_ACK_GET_RECRUIT, CommandID.NG_ACK_GET_RECRUIT_GIFT, CommandID.NG_ACK_GET_COST_SUM_DAY, CommandID.NG_ACK_GET_COST_SUM_DAY_GIFT,
            CommandID.NG_ACK_GET_EXCHANGE_RECORD, CommandID.NG_ACK_GET_EXCHANGE_ITEM, CommandID.NG_ACK_GET_EQUIPBUY_BASEINFO,
            CommandID.NG_ACK_REQ_EQUIPAWARD, CommandID.NG_ACK_EQUIPBUY_RANKINFO, CommandID.NG_ACK_REQ_EQUIPBUY_REWARD,
            CommandID.NG_ACK_GET_ROLE_FROMS_INFO, CommandID.NG_ACK_GET_CHARGE_RANK_INFO, CommandID.NG_ACK_GET_COST_RANK_INFO,
            CommandID.NG_ACK_PAY_SUM_DAY_INFO, CommandID.NG_ACK_GET_PAY_SUM_DAY_REWARD, CommandID.NG_ACK_GET_PRAISE_COMMENT_URL,
            CommandID.NG_ACK_REQ_PRAISE_COMMENT_URL, CommandID.NG_ACK_REQ_PRAISE_COMMENT_REWARD };
    }

    /// <summary>
    /// Praise record. It is replaced by each info reply with reporttype 1, and then changed in
    /// place by the click-report and reward replies, which set status to 1 and then 2.
    /// </summary>
    public SanGuo.Protocol.NGAckPraiseCommentInfo GetPraiseInfo //好评活动
    {
        get
        {
            return mPraiseInfo;
        }
    }

    /// <summary>
    /// Comment record, handled the same way as the praise record but for reporttype 2.
    /// </summary>
    public SanGuo.Protocol.NGAckPraiseCommentInfo GetCommentInfo   //留言活动
    {
        get
        {
            return mCommentInfo;
        }
    }
    private int dailyLoginID;     //每日登陆有礼id
    private bool isOrBl;
    /// <summary>
    /// When this is true, SetPromotionHint returns true before testing any event, so
    /// ShowPromotionHint keeps the badge on whatever the claim state. Nothing in this class sets
    /// it; only this setter changes it.
    /// </summary>
    public bool IsOrBL             //综合代金券
    {
        get
        {
            return isOrBl;
        }
        set
        {
            isOrBl = value;
        }
    }

    //累计消费数据
    private int dayGold;
    /// <summary>
    /// Two running diamond totals live here. gold is seeded from the single-day reply and dayGold
    /// from the cumulative reply, each only while it is still zero, and both are then raised by
    /// SetServerDiffGold. Assigning a nonzero value through the Gold setter therefore stops
    /// HandleSingleDayCostSum from seeding gold.
    /// </summary>
    private int gold;
    public int Gold                 //累计消费钻石数
    {
        get
        {
            return gold;
        }
        set
        {
            gold = value;
        }
    }

    /// <summary>
    /// 客户端和服务端相差的金额
    /// </summary>
    /// <param name="gold"></param>
    public void SetServerDiffGold(int gold)  //设置金额，并且给主界面发送消息
    {
        // The parameter shadows the field, which is why the field is written as this.gold. Only a
        // positive amount is applied; zero or a negative value changes nothing and runs no badge
        // check. Example: gold 200, dayGold 50 and an input of 30 give gold 230 and dayGold 80,
        // and then both badge checks run.
        if (gold > 0)
        {
            this.gold += gold;
            dayGold += gold; //累积消费钻石数量
            ClientDiamondUse();
            ClickSingleDay();
        }


    }

    private void ClientAccLogin() //主界面提示的方法目前不需要
    {
        if (mPromotionISOpenDic.ContainsKey(401))//累积消费
        {
        }
    }

    /// <summary>
    /// Shows the badge when event 401 is open and any unclaimed tier has costsum at or below
    /// dayGold. For example, with tiers of 100 and 300 and dayGold at 150, the 100 tier turns the
    /// badge on. Status 1 and 2 are skipped, since those tiers are already claimable or claimed on
    /// the server.
    /// </summary>
    private void ClientDiamondUse()     //触发主界面提示的方法
    {
        // The check runs only when key 401 is present in mPromotionISOpenDic. Its value is not
        // read, so an event that is listed but not yet open still passes. The tiers come from
        // accDiamondUse after HandleGetCostSum has filtered and sorted them.
        if (mPromotionISOpenDic.ContainsKey(401))//累积消费
        {
            if (accDiamondUse != null)
            {
                int goldNum = dayGold;
                if (accDiamondUse.costSumInfo.Count > 0)
                {
                    for (int i = 0; i < accDiamondUse.costSumInfo.Count; i++)
                    {
                        if (accDiamondUse.costSumInfo[i].status != 1 && accDiamondUse.costSumInfo[i].status != 2)
                        {
                            if (accDiamondUse.costSumInfo[i].costsum <= goldNum)
                            {

                                // This path can only turn the badge on. The flag on PlayerProxy is
                                // stored first, and then NOTIFY_MAIN_PROMPT tells the main screen
                                // to redraw. Within this class, only ShowPromotionHint turns the
                                // badge off, because it stores the full result of
                                // SetPromotionHint.
                                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] = true;

                                SendNotification(NotifyTypes.NOTIFY_MAIN_PROMPT, UpdateSytemType.UP_PROMOTIONS);
                                break;
                                
                            }
                        }
                    }
                }

            }
        }


    }
    /// <summary>
    /// Turns the badge on when any entry in mNewPromotionDic is flagged new. It never turns the
    /// badge off.
    /// </summary>
    public bool ShowNewPrompt()//主界面新活动标签
    {
        // Returns true at the first entry flagged new, after storing and announcing the badge.
        // Entries flagged false are passed over, and an empty dictionary returns false without
        // touching the badge.
        foreach(KeyValuePair<int, bool> kvp in mNewPromotionDic) 
        {
            if (kvp.Value)
            {
                                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] = true;
                                SendNotification(NotifyTypes.NOTIFY_MAIN_PROMPT, UpdateSytemType.UP_PROMOTIONS);
                                return true;
                                
                            }
        }
        return false;
  
    }

    /// <summary>
    /// Same check for event 501, comparing against gold. These two methods compare the opposite
    /// totals from the ones HandleGetCostSum and HandleSingleDayCostSum seed them from.
    /// </summary>
    private void ClickSingleDay()  //单日消费累计  主界面需要显示的方法
    {
        // Like ClientDiamondUse, this tests only whether key 501 is present, not its open value.
        if (mPromotionISOpenDic.ContainsKey(501))//单日累积消费   
        {
            if (singleDay != null)
            {
                int goldNum = gold;
                if (singleDay.costSumInfo.Count > 0)
                {
                    for (int i = 0; i < singleDay.costSumInfo.Count; i++)
                    {
                        if (singleDay.costSumInfo[i].status != 1 && singleDay.costSumInfo[i].status != 2)  //就是说领取过不用再领取了
                        {
                            if (singleDay.costSumInfo[i].costsum <= goldNum)
                            {
                                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] = true;

                                SendNotification(NotifyTypes.NOTIFY_MAIN_PROMPT, UpdateSytemType.UP_PROMOTIONS);
                                break;
                               
                            }
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// HandleExchangeRecord replaces this whole. CalculateExchange and ExchangeHint walk its items,
    /// and each item's CostItem list, against the bag.
    /// </summary>
    private SanGuo.Protocol.NGAckGetExChangeRecord exchangeRecord; //兑换协议数据
    public SanGuo.Protocol.NGAckGetExChangeRecord ExchangeRecord
    {
        get
        {
            return exchangeRecord;
        }
    }
    /// <summary>
    /// The raw daily-login reply as last received. The filtered and sorted copy that the hint and
    /// the views read is mDailyLogin.
    /// </summary>
    private SanGuo.Protocol.NGAckGetDailyLogin dailyLogin;  //每日登陆协议数据
    /// <summary>
    /// Cumulative diamond-use tiers, kept only when a tier has a reward item and sorted by costsum.
    /// It is a public field, so ClientDiamondUse, CalculateCostSum and CostSumHint read whichever
    /// object was last assigned, whether by HandleGetCostSum or by outside code.
    /// </summary>
    public SanGuo.Protocol.NGAckGetCostSum accDiamondUse;  //累积消费钻石数量协议数据

    /// <summary>
    /// Single-day diamond-use tiers, after HandleSingleDayCostSum has dropped tiers without rewards
    /// and sorted the rest by costsum. ClickSingleDay, CalculateSingleDayCost and SingleDayCostHint
    /// read it.
    /// </summary>
    private SanGuo.Protocol.NGAckGetCostSum singleDay;  //单日累积消费钻石数量
    public SanGuo.Protocol.NGAckGetCostSum SingleDay
    {
        get
        {
            return singleDay;
        }
    }
    /// <summary>
    /// After HandleGetLimitCharge, this holds only the entries kept by the VIP-table check, sorted
    /// by dwID. Its entries count as claimable by dwCount, not by a status field.
    /// </summary>
    private SanGuo.Protocol.NGAckLimitChargeList mChargeList;  //限时充值
    public SanGuo.Protocol.NGAckLimitChargeList ChargeList
    {
        get
        {
            return mChargeList;
        }
    }
    /// <summary>
    /// Rebuilt as a new list on every accumulated-charge reply, so a list obtained from AccLogin
    /// before that reply keeps the old rows.
    /// </summary>
    private List<AckGetAccLogin> accLogin;   //累积登陆申请的数据
    public List<AckGetAccLogin> AccLogin
    {
        get
        {
            return accLogin;
        }
    }
    /// <summary>
    /// The sort comparers below subtract two values and cast the result to int. For example, 5 - 3
    /// gives 2 and sorts ascending, and 3 - 5 gives -2. If a field is unsigned, a smaller left
    /// value wraps to a large number before the cast. That wrapped value can land on either sign.
    /// </summary>
    private List<AckGetAccLogin> dailyPay;   //每日充值
    /// <summary>
    /// dailyPay is also replaced by a fresh list on every reply. It is built from an
    /// NGAckActAccCharge reply in the same way as accLogin.
    /// </summary>
    public List<AckGetAccLogin> DailyPay
    {
        get
        {
            return dailyPay;
        }
    }
    /// <summary>
    /// The recruit reply object itself, with tiers whose item ids are all 0 removed in place, and
    /// the rest sorted by unRecruitCount.
    /// </summary>
    private SanGuo.Protocol.NGAckGetRecruit mRecruit;    //累计招募
    public SanGuo.Protocol.NGAckGetRecruit RecruitList
    {
        get
        {
            return mRecruit;
        }
    }

    /// <summary>
    /// EquipBuyBaseHint and the equipBuyBaseNum count read this. A tier is claimable when
    /// needCounts is at or below buyTimes and its awardFlag is 0.
    /// </summary>
    private SanGuo.Protocol.NGAckEquipBuyBaseInfo mEquipBuyBaseInfo;   //装备购买个数基本信息
    public SanGuo.Protocol.NGAckEquipBuyBaseInfo EquipBuyBaseInfo
    {
        get
        {
            return mEquipBuyBaseInfo;
        }
    }

    /// <summary>
    /// Its rankInfos are sorted by rank. awardFlag and endRankSeconds apply to the whole reply,
    /// while the player's own userID must appear among the rows for the rank badge to show.
    /// </summary>
    private SanGuo.Protocol.NGAckEquipBuyRankInfo mEquipBuyRankInfo;   //装备购买排行信息
    public SanGuo.Protocol.NGAckEquipBuyRankInfo EquipBuyRankInfo
    {
        get
        {
            return mEquipBuyRankInfo;
        }
    }


    /// <summary>
    /// Null until the first consume-rank reply. Its awards and rank lists are sorted by rank when
    /// the reply arrives.
    /// </summary>
    private SanGuo.Protocol.NGAckGetConsumeRankInfo mGetConsumeRankInfo;   //运营活动消费排行
    public SanGuo.Protocol.NGAckGetConsumeRankInfo GetConsumeRankInfo
    {
        get
        {
            return mGetConsumeRankInfo;
        }
    }

    /// <summary>
    /// Null until the first charge-rank reply, and sorted the same way as the consume ranking.
    /// </summary>
    private SanGuo.Protocol.NGAckGetChargeRankInfo mGetChargeRankInfo;   //运营活动充值排行
    public SanGuo.Protocol.NGAckGetChargeRankInfo GetChargeRankInfo
    {
        get
        {
            return mGetChargeRankInfo;
        }
    }


    /// <summary>
    /// Null until the first reply. Its rewardlist loses rows without rewards and is sorted by days.
    /// PaySumDaysHint does not read it and uses getPaySumDaysNum instead.
    /// </summary>
    private SanGuo.Protocol.NGAckPaySumDaysInfo mPaySumDaysInfo;  //累计登陆
    public SanGuo.Protocol.NGAckPaySumDaysInfo GetPaySumDaysInfo
    {
        get
        {
            return mPaySumDaysInfo;
        }
    }

    /// <summary>
    /// Field initializers run before the constructor body, so the constructor replaces these null
    /// values with empty records right away.
    /// </summary>
    private SanGuo.Protocol.NGAckPraiseCommentInfo mPraiseInfo = null;  //好评活动
    private SanGuo.Protocol.NGAckPraiseCommentInfo mCommentInfo = null;  //留言活动

    /// <summary>
    /// Role display info keyed by roleId, filled from the role-info replies for the equip-buy,
    /// charge and consume rankings alike. Nothing in this class clears it, so entries build up
    /// across replies.
    /// </summary>
    private Dictionary<uint, SanGuo.Protocol.RoleShowInfo> mEquipBuyRankRoleInfo;   //装备个数人物对象
    public Dictionary<uint, SanGuo.Protocol.RoleShowInfo> EquipBuyRankRoleInfo
    {
        get
        {
            return mEquipBuyRankRoleInfo;
        }
    }
    /// <summary>
    /// The server's event list, copied and sorted by SortActive. It still includes the events that
    /// PromotionClose hides, and it is null until the first list reply.
    /// </summary>
    private List<SanGuo.Protocol.TopActive> topActive;  //顶部活动是否开启
    public List<SanGuo.Protocol.TopActive> TopActive
    {
        get
        {
            return topActive;
        }
        set
        {
            topActive = value;
        }
    }

    /// <summary>
    /// Only the shown events, one entry for each event that PromotionClose did not hide.
    /// PromotionsNum counts it, and HandlePraiseCommentInfo may remove the praise or comment entry
    /// after the list is built.
    /// </summary>
    private List<TopActiveData> topActieData;  //顶部活动数据
    public List<TopActiveData> TopAcTiveData
    {
        get
        {
            return topActieData;
        }
        set
        {
            topActieData = value;
        }
    }

    /// <summary>
    /// HandleGetDailyLogin writes into this object instead of replacing it, so setting it to null
    /// would make that handler and DailyLoginHint throw on their next access.
    /// </summary>
    private AckGetDailyLogin mDailyLogin;  //每日登陆有礼协议
    public AckGetDailyLogin DailyLogin
    {
        get
        {
            return mDailyLogin;
        }
        set
        {
            mDailyLogin = value;
        }
    }
    /// <summary>
    /// CalculatePromotion recomputes this from zero by counting day entries with status 1.
    /// </summary>
    private int num = 0;    //每日登陆红点数量
    public int DailyLoginNum
    {
        get
        {
            return num;
        }
    }

    /// <summary>
    /// CalculateAcc recomputes this from accLogin rows with status 1.
    /// </summary>
    private int accNum = 0; //累积充值红点数量
    public int AccNum
    {
        get
        {
            return accNum;
        }
    }

    /// <summary>
    /// CalculateLimit recomputes this from vecList entries whose dwCount is above 0.
    /// </summary>
    private int limitNum = 0; //限时充值红点数量
    public int LimitNum
    {
        get
        {
            return limitNum;
        }
    }
    /// <summary>
    /// Backs CostSumNum. CalculateCostSum rebuilds it from costSumInfo tiers with status 1.
    /// </summary>
    private int mCostSumNum;
    /// <summary>
    /// Backs RecruitSumNum. CalculateRecruit rebuilds it from recruit tiers with status 1.
    /// </summary>
    private int mRecruitSumNum;
    /// <summary>
    /// Backs ExchangeNum, and CalculateExchange rebuilds it.
    /// </summary>
    private int mExchange;
    /// <summary>
    /// The status 1 counters and hints below treat 1 as claimable. Each counter rebuilds its total
    /// from zero.
    /// </summary>
    private void CalculatePromotion()  //每日登陆计算红点数
    {
        // Example: day entries with status 0, 1, 1 and 2 give num 2. Any status other than 1 is
        // skipped.
        num = 0;
        for (int i = 0; i < mDailyLogin.dailyData.Count; i++)
        {
            if (mDailyLogin.dailyData[i].status == 1)
            {
                num += 1;
            }
        }

    }
    /// <summary>
    /// Returns at the first day entry with status 1. An empty dailyData skips the loop and returns
    /// false, which is the case before any reply, because the constructor creates an empty list.
    /// </summary>
    public bool DailyLoginHint() //每日登陆红点判定
    {
        if (mDailyLogin.dailyData.Count > 0)
        {
            for (int i = 0; i < mDailyLogin.dailyData.Count; i++)
            {
                if (mDailyLogin.dailyData[i].status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Rows get their status from the matching gift in HandleGetAccLogin, or 0 when no gift
    /// matches, so only rows the server marks 1 are counted.
    /// </summary>
    private void CalculateAcc()  //累积登陆计算红点数
    {
        accNum = 0;
        for (int i = 0; i < accLogin.Count; i++)
        {
            if (accLogin[i].status == 1)
            {
                accNum += 1;
            }
        }
    }
    /// <summary>
    /// Same test as CalculateAcc, but it stops at the first row with status 1. An empty list
    /// returns false.
    /// </summary>
    public bool AccHint()  //累积登陆红点判定
    {
        if (accLogin.Count > 0)
        {
            for (int i = 0; i < accLogin.Count; i++)
            {
                if (accLogin[i].status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Example: entries with dwCount 0, 2 and 1 give limitNum 2.
    /// </summary>
    private void CalculateLimit()  //限时充值数量
    {
        limitNum = 0;
        for (int i = 0; i < mChargeList.vecList.Count; i++)
        {
            // Limit charge entries count as claimable when dwCount is above 0, not by status.
            if (mChargeList.vecList[i].dwCount > 0)
            {
                limitNum +=1;
            }
        }
        }
    /// <summary>
    /// Reads mChargeList after the VIP-table filtering, so entries removed there can never turn the
    /// badge on.
    /// </summary>
    public bool LimitHint()  //限时充值
    {
        if (mChargeList.vecList.Count > 0)
        {
            for (int i = 0; i < mChargeList.vecList.Count; i++)
            {
                if (mChargeList.vecList[i].dwCount > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public int CostSumNum
    {
        get
        {
            return mCostSumNum;
        }
    }
    /// <summary>
    /// Uses only the server's status. Unlike ClientDiamondUse, it never compares costsum against a
    /// local total.
    /// </summary>
    private void CalculateCostSum()  //累计消费数量
    {
        mCostSumNum = 0;

        for (int i = 0; i < accDiamondUse.costSumInfo.Count; i++)
        {
            if (accDiamondUse.costSumInfo[i].status == 1)
            {
                mCostSumNum += 1;
            }
        }
    }
    /// <summary>
    /// Returns at the first tier with status 1. This is the cumulative diamond-use check inside
    /// SetPromotionHint, and an empty tier list gives false.
    /// </summary>
    public bool CostSumHint()  //累积消费
    {
        if (accDiamondUse.costSumInfo.Count > 0)
        {
            for (int i = 0; i < accDiamondUse.costSumInfo.Count; i++)
            {
                if (accDiamondUse.costSumInfo[i].status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public int RecruitSumNum
    {
        get
        {
            return mRecruitSumNum;
        }
    }
    /// <summary>
    /// Counts recruit tiers with status 1, after HandleGetRecruit has filtered them.
    /// </summary>
    private void CalculateRecruit()//累计招募数量
    {
        mRecruitSumNum = 0;
        for (int i = 0; i < mRecruit.recruitData.Count; i++)
        {
            if (mRecruit.recruitData[i].status == 1)
            {
                mRecruitSumNum += 1;
            }
        }
    }
    /// <summary>
    /// Returns at the first recruit tier with status 1. An empty list, as held before any reply,
    /// gives false.
    /// </summary>
    public bool RecruitSumHint()  //累计招募
    {
        if (mRecruit.recruitData.Count > 0)
        {
            for (int i = 0; i < mRecruit.recruitData.Count; i++)
            {
                if (mRecruit.recruitData[i].status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public int ExchangeNum
    {
        get
        {
            return mExchange;
        }
    }
    /// <summary>
    /// Counts exchange items whose every cost the bag can cover.
    /// </summary>
    private void CalculateExchange()   //兑换数量
    {
        // playerBagProxy is not checked for null, so PlayerBagProxy must be registered before this
        // runs. Example: an item costing 10 of item A and 5 of item B, with the bag holding 12 A
        // and 3 B, fails on B. isOrbl then stays false and the item is not counted.
        PlayerBagProxy playerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        mExchange = 0;
        for (int i = 0; i < ExchangeRecord.items.Count; i++)
        {
            bool isOrbl = true;
            for (int j = 0; j < ExchangeRecord.items[i].CostItem.Count; j++)
            {
                long count = playerBagProxy.GetItemCountByID((int)ExchangeRecord.items[i].CostItem[j].id);
                if (count < ExchangeRecord.items[i].CostItem[j].count)
                {
                    isOrbl = false;
                }
            }
            if (isOrbl)
            {
                mExchange += 1;
            }
        }
    }
    /// <summary>
    /// Returns true as soon as any single cost line is covered. Unlike CalculateExchange, it does
    /// not require all costs of an item to be met.
    /// </summary>
    public bool ExchangeHint()//兑换
    {
        // With the same example as CalculateExchange, the 12 A in the bag covers the 10 A line, so
        // this returns true even though that item is not counted there. The bag is queried once
        // per cost line until one line is covered.
        PlayerBagProxy playerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (ExchangeRecord.items.Count > 0)
        {
            for (int i = 0; i < ExchangeRecord.items.Count; i++)
            {
                for (int j = 0; j < ExchangeRecord.items[i].CostItem.Count; j++)
                {
                    long count = playerBagProxy.GetItemCountByID((int)ExchangeRecord.items[i].CostItem[j].id);
                    if (count >= ExchangeRecord.items[i].CostItem[j].count)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Only read and written through LotteryISOpen; nothing in this class changes it.
    /// </summary>
    private bool mLotteryISOpen = false;   //欢乐鞭炮是否开启
    public bool LotteryISOpen //欢乐鞭炮是否开启
    {
        get
        {
            return mLotteryISOpen;
        }
        set
        {
            mLotteryISOpen = value;
        }
    }

    /// <summary>
    /// Maps event ID to open flag. HandleGetGMTActiveList clears it, and PromotionClose adds one
    /// entry for every listed event, hidden ones included. A present key means the event was in the
    /// last list, and its value says whether the event is running.
    /// </summary>
    private Dictionary<int, bool> mPromotionISOpenDic;   //活动的list
    public Dictionary<int, bool> PromotionISOpenDic
    {
        get
        {
            return mPromotionISOpenDic;
        }
        set
        {
            mPromotionISOpenDic = value;
        }
    }
    /// <summary>
    /// SetNewPromotionDic writes this and ShowNewPrompt reads it. The NewPromotionDic setter can
    /// replace the whole dictionary.
    /// </summary>
    private Dictionary<int, bool> mNewPromotionDic;  //新的活动list
    public Dictionary<int, bool> NewPromotionDic
    {
        get
        {
            return mNewPromotionDic;
        }
        set
        {
            mNewPromotionDic = value;
        }
    }


    /// <summary>
    /// True when any tracked event is currently open, not merely listed.
    /// </summary>
    private bool PromotionBool()  //是否有活动开启
    {
        // The values are copied into a list before the scan. An empty dictionary, as right after
        // the list reply clears it, gives false.
        List<bool> mList = new List<bool>(mPromotionISOpenDic.Values);

        for (int i = 0; i < mList.Count; i++)
        {
            if (mList[i] == true)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A read-only property that recomputes PromotionBool on every read.
    /// </summary>
    public bool SetPromotionBool
    {
        get
        {
            return PromotionBool();
        }
    }

    /// <summary>
    /// Stores the badge state on PlayerProxy and notifies the main screen to redraw it.
    /// </summary>
    public void ShowPromotionHint()  //主界面的红点提示
    {
        // Unlike ClientDiamondUse and ShowNewPrompt, this can also turn the badge off, because it
        // stores SetPromotionHint's result whether true or false. PlayerProxy is used without a
        // null check.
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS]= SetPromotionHint();
        SendNotification(NotifyTypes.NOTIFY_MAIN_PROMPT, UpdateSytemType.UP_PROMOTIONS);
    }
    /// <summary>
    /// Main-screen badge. IsOrBL forces it on. Otherwise it is on if any event reports something
    /// claimable. An event whose record has not come yet holds an empty one (see the constructor).
    /// </summary>
    public bool SetPromotionHint()  //主界面的红点提示
    {
        // The checks run in a fixed order and stop at the first true, so the order changes only
        // how much work is done, not the result. ExchangeHint runs first and may query the bag
        // once per cost line.
        if (IsOrBL) //领取了以后是不是关闭的
        {
            return true;
        }
        else if (ExchangeHint())
        {
            return true;
        }
        else if (DailyLoginHint())
        {

            return true;
        }
        else if (AccHint())
        {
            return true;
        }
        else if (LimitHint())
        {
            return true;
        }
        else if (CostSumHint())//累积消费
        {
            return true;
        }
        else if (RecruitSumHint())//累积招募
        {
            return true;
        }
        else if (SingleDayCostHint())//单日累积消费
        {
            return true;
        }
        else if (DailyPayHint())//每日充值
        {
            return true;
        }
        else if (EquipBuyRankHint())//装备排行
        {
            return true;
        }
        else if (EquipBuyBaseHint())//装备个数购买基本信息
        {
            return true;
        }
        else if (PaySumDaysHint())//累计登陆
        {

            return true;
        }
        else if (CommentUrlHint())//评论有礼
        {
            return true;
        }
        else if (PraiseUrlHint())//好评有礼
        {
            return true;
        }
        else
        {
            return false;
        }
    }



    /// <summary>
    /// //累积消费红点提示
    /// </summary>
    private void CalculateSingleDayCost()
    {
        // Rebuilds the single-day count from tiers with status 1. SingleDayCostNum returns it.
        mSingleDayCostNum = 0;

        for (int i = 0; i < singleDay.costSumInfo.Count; i++)
        {
            if (singleDay.costSumInfo[i].status == 1)
            {
                mSingleDayCostNum += 1;
            }
        }
    }
    /// <summary>
    /// Returns at the first single-day tier with status 1. SetPromotionHint uses this check.
    /// </summary>
    public bool SingleDayCostHint()
    {
        if (singleDay.costSumInfo.Count > 0)
        {
            for (int i = 0; i < singleDay.costSumInfo.Count; i++)
            {
                if (singleDay.costSumInfo[i].status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Depends on getPaySumDaysNum, which HandleAckPaySumDaysInfo rebuilds. Before that reply it is
    /// 0, so the hint is false.
    /// </summary>
    public bool PaySumDaysHint() //累计登陆天数
    {
        if (getPaySumDaysNum > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only status 1 turns the badge on. The reward reply sets status 2, which turns this check off
    /// again.
    /// </summary>
    public bool PraiseUrlHint()
    {
        if (mPraiseInfo.status == 1)//可领取
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The same rule, applied to the comment record.
    /// </summary>
    public bool CommentUrlHint()
    {
        if (mCommentInfo.status == 1)//可领取
        {
            return true;
        }
        return false;
    }

    public int SingleDayCostNum //单日消费数量
    {
        get
        {
            return mSingleDayCostNum;
        }
    }



    //累计充值红点提示
    private void CalculateDailyPayCost()
    {
        // dailyPay rows carry the status of their matching gift, or 0, as built by
        // HandleGetDailyPay.
        mdailyPayNum = 0;

        for (int i = 0; i < dailyPay.Count; i++)
        {
            if (dailyPay[i].status == 1)
            {
                mdailyPayNum += 1;
            }
        }
    }
    /// <summary>
    /// Returns at the first daily pay row with status 1.
    /// </summary>
    public bool DailyPayHint()  
    {
        if (dailyPay.Count > 0)
        {
            for (int i = 0; i < dailyPay.Count; i++)
            {
                if (dailyPay[i].status == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Returns mdailyPayNum, the count of daily pay rows with status 1 that CalculateDailyPayCost
    /// produced.
    /// </summary>
    public int DailyPayNum //单日消费数量
    {
        get
        {
            return mdailyPayNum;
        }
    }


    private int mSingleDayCostNum;
    private int mdailyPayNum;
    private List<int> mListMSGInitersts;
    /// <summary>
    /// Returns the list built in the constructor itself, not a copy, so changes made through the
    /// returned IList show up in later calls.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Ignores every reply with a nonzero error number. The inner error checks repeat this guard.
    /// Detail replies rebuild their data and then recompute the main-screen badge. Claim replies
    /// re-request that event's data so the statuses refresh, and play the saved item-fly effect.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        // The base handler runs before the error check, so it also sees failed replies.
        base.HandleMSG(notification);
        // The body must be a NetEventData. Any other body leaves data null, and the head access
        // then throws.
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno == 0)
        {


            switch (notification.ID)
            {

                case CommandID.NG_ACK_GMT_ACTIVIT_LIST:  //获取后台活动列表
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // The handler sends each shown event's detail request, so the badge
                            // computed right after still reflects the records from before those
                            // replies.
                            HandleGetGMTActiveList(data);
                            ShowPromotionHint();
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_DAILY_LOGIN:  //每日登陆
                    {
                        // HandleGetDailyLogin already sends CheckNotNavUpdate. The badge is
                        // recomputed next, and the numeric notification 2097220 follows.
                        HandleGetDailyLogin(data);
                        ShowPromotionHint();
                        ((INotifier)base.Facade).SendNotification(2097220);
                        break;
                    }
                case CommandID.NG_ACK_GET_DAILY_LOGIN_GIFT:  //每日登陆领取
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // Re-requests with type 1, the same type ClientTopActive uses, so the
                            // next daily-login reply brings the updated statuses.
                            SendReqGetDailyLogin(1);
                            // The fly effect is skipped when RecyclingProxy is not registered. The
                            // reply ID itself is then sent as a notification for the views.
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                // itemCoinCollect1 is the static value stored by the last claim
                                // request. If two claims are in flight, both replies play the
                                // effect of the later one.
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_DAILY_LOGIN_GIFT);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_ACC_LOGIN:   //累积登陆
                    {
                        HandleGetAccLogin(data);
                        ShowPromotionHint();
                        ((INotifier)base.Facade).SendNotification(2097220);
                        break;
                    }
                case CommandID.NG_ACK_GET_DAILY_PAY:    //每日累积充值
                    {
                        HandleGetDailyPay(data);
                        ShowPromotionHint();
                        ((INotifier)base.Facade).SendNotification(2097220);
                        break;
                    }
                case CommandID.NG_ACK_GET_DAILY_PAY_GIFT:    //每日累积充值领取
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // The claim replies here share one pattern: re-request the event, play
                            // the saved fly effect, and then forward the reply ID as a
                            // notification. For daily pay, the refresh goes through
                            // SendReqGetDailyPay.
                            SendReqGetDailyPay();
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_DAILY_PAY_GIFT);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_ACC_LOGIN_GIFT:   //累积登陆领取
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            SendReqGetAccLogin();
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_ACC_LOGIN_GIFT);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_LIMIT_CHARGE:   //限时充值
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            HandleGetLimitCharge(data);
                            ShowPromotionHint();
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_LIMIT_CHARGE_GIFT:   //限时充值
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // The refreshed list passes through HandleGetLimitCharge again,
                            // including the VIP-table check.
                            SendReqGetLimitCharge();
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_LIMIT_CHARGE_GIFT);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_COST_SUM:   //累积消费
                    {
                        // HandleGetCostSum leaves dayGold alone once it is nonzero, so a refresh
                        // keeps the local total that SetServerDiffGold has been raising.
                        HandleGetCostSum(data);
                        ShowPromotionHint();
                        ((INotifier)base.Facade).SendNotification(2097220);
                        break;
                    }
                case CommandID.NG_ACK_GET_COST_SUM_GIFT:   //累积消费 领取
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            SendReqGetCostSum();
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_COST_SUM_GIFT);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_RECRUIT:  //累积招募
                    {

                        // HandleGetRecruit sends CheckNotNavUpdate and 2097220 itself, so this
                        // case adds only the badge update.
                        HandleGetRecruit(data);
                        ShowPromotionHint();
                        break;
                    }
                case CommandID.NG_ACK_GET_RECRUIT_GIFT:  //累积招募  领取
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            SendReqGetRecruit();
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_RECRUIT_GIFT);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_COST_SUM_DAY:  //单日消费
                    {
                        // As with recruit, HandleSingleDayCostSum sends both notifications itself.
                        HandleSingleDayCostSum(data);
                        ShowPromotionHint();
                        break;
                    }
                case CommandID.NG_ACK_GET_COST_SUM_DAY_GIFT:    //单日消费。领取
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            SendReqSingleDayCostSum();
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_COST_SUM_DAY_GIFT);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_EXCHANGE_RECORD:  //兑换
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // The exchange badge depends on bag counts as well as this record, so
                            // it is recomputed here against the bag as it is now.
                            HandleExchangeRecord(data);
                            ShowPromotionHint();
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_EXCHANGE_ITEM:  //兑换领取
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            SendReqGetExchangeRecord();
                            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                            if (recyclingProxy != null)
                            {
                                if (itemCoinCollect1 != null)
                                    recyclingProxy.SetFlyGift(itemCoinCollect1);
                            }
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GET_EXCHANGE_ITEM);
                        }
                        break;
                    }

                case CommandID.NG_ACK_GET_EQUIPBUY_BASEINFO:  //购买装备 个数 对方的基本信息
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // The handler rebuilds the equipBuyBaseNum count before the badge is
                            // recomputed.
                            HandleEquipBuyBaseInfo(data);
                            ShowPromotionHint();
                        }
                        break;
                    }
                case CommandID.NG_ACK_REQ_EQUIPAWARD:  //购买装备 个数 对方领取奖励
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // This case and the rank-reward case play no fly effect. Neither
                            // SendReqEquipAward nor SendReqEquipBuyRankAward stores an
                            // item-collect value.
                            SendReqEquipBuyBaseInfo();
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_REQ_EQUIPAWARD);
                            
                        }
                        break;
                    }
                case CommandID.NG_ACK_EQUIPBUY_RANKINFO:  //购买装备 个数 排行相关信息
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // No ShowPromotionHint call follows here, although EquipBuyRankHint is
                            // one of SetPromotionHint's checks. The badge picks up this data on
                            // the next reply that recomputes it.
                            HandleEquipBuyRankInfo(data);
                        }
                        break;
                    }
                case CommandID.NG_ACK_REQ_EQUIPBUY_REWARD:  //购买装备 个数 排行 领取排行奖励    这个要注意
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // Re-requests the rank info, and its handler then asks for role info
                            // for the ranked players again.
                            SendReqEquipBuyRankInfo();
                            ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_REQ_EQUIPBUY_REWARD);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_ROLE_FROMS_INFO:   //购买装备 个数 排行 查看信息 这个也要注意
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // Role-info replies serve the equip-buy, charge and consume rankings.
                            // The handler keeps only the replies carrying the session ids those
                            // requests use.
                            HandleEquipBuyRankUserInfo(data);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_CHARGE_RANK_INFO:   //运营充值排行	
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // The charge and consume rankings do not affect the badge. Their
                            // handlers request role info for the ranked players next.
                            HandleGetChargeRankInfo(data);
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_COST_RANK_INFO:   //运营消费排行
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            HandleGetConsumeRankInfo(data);
                        }
                        break;
                    }
                case CommandID.NG_ACK_PAY_SUM_DAY_INFO:   //累计登陆天数	
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // HandleAckPaySumDaysInfo rebuilds getPaySumDaysNum, which
                            // PaySumDaysHint reads, before the badge is recomputed.
                            HandleAckPaySumDaysInfo(data);
                            ShowPromotionHint();
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_PAY_SUM_DAY_REWARD:   //累计登陆   领取奖励
                    {
                        if (data.head.uMsgErrno == 0)
                        {
                            // Only the info is re-requested. This case does not play the
                            // item-collect value stored by SendReqGetPaySumDaysReward.
                            SendReqPaySumDaysInfo();
                        }
                        break;
                    }
                case CommandID.NG_ACK_GET_PRAISE_COMMENT_URL:   //好评评论
                    {
                            // The handler lowers urlBlList for each praise or comment info reply
                            // before the check below.
                            HandlePraiseCommentInfo(data);
                            ShowPromotionHint();
                            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
                            ((INotifier)base.Facade).SendNotification(2097220);
                            // When the last pending praise or comment reply arrives, the list is
                            // re-announced so views drop the entries removed for level.
                            if (urlBlList <= 0)
                            {
                                ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GMT_ACTIVIT_LIST);
                            }
                    }
                    break;
                case CommandID.NG_ACK_REQ_PRAISE_COMMENT_URL:   //好评评论   上报点击
                    {
                            // Report replies move the matching record to status 1, so the badge
                            // computed right after can turn on.
                            HandlePraiseCommentReport(data);
                            ShowPromotionHint();
                            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
                            ((INotifier)base.Facade).SendNotification(2097220);
                    }
                    break;
                case CommandID.NG_ACK_REQ_PRAISE_COMMENT_REWARD:   //好评评论   领取
                    {
                            // The reward reply moves the record to status 2 and plays the fly
                            // effect inside the handler.
                            HandlePraiseCommentReward(data);
                            ShowPromotionHint();
                            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
                            ((INotifier)base.Facade).SendNotification(2097220);
                    }
                    break;

            }
        }
    }
    /// <summary>
    /// 得到好评评论的数据
    /// </summary>
    private void HandlePraiseCommentInfo(NetEventData data)
    {
        // Praise and comment share one reply type, told apart by reporttype. If the player's level
        // is below the required level, the matching entry is removed from the top bar. The removal
        // walks backwards, so RemoveAt never skips an element.
        if (data.head.uMsgErrno == 0)
        {
            NGAckPraiseCommentInfo ack = new NGAckPraiseCommentInfo();
            CommonFunc.ReadMSGByStream<NGAckPraiseCommentInfo>(ack, data.buf);
            // PlayerProxy is used without a null check for the level comparison.
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (ack.reporttype == 1)//好评
            {
                mPraiseInfo = ack;
                // urlBlList is lowered for every praise or comment reply, whether or not the entry
                // is then removed. A reply with any other reporttype leaves it unchanged.
                urlBlList--;
                // Example: a player at level 20 with ack.level 30 loses the praise entry, while a
                // player at level 30 or above keeps it.
                if (playerProxy.level < ack.level)
                {
                    if (TopAcTiveData.Count > 0)
                    {
                        for (int i = TopAcTiveData.Count - 1; i >= 0; i--)
                        {
                            if (TopAcTiveData[i].m_TopActive.activeID == 50003)
                            {
                                TopAcTiveData.RemoveAt(i);
                            }
                        }
                    }
                }
        
            }
            if (ack.reporttype == 2)//留言
            {
                mCommentInfo = ack;
                urlBlList--;
                if (playerProxy.level < ack.level)
                {
                    if (TopAcTiveData.Count > 0)
                    {
                        for (int i = TopAcTiveData.Count - 1; i >= 0; i--)
                        {
                            if (TopAcTiveData[i].m_TopActive.activeID == 50002)
                            {
                                TopAcTiveData.RemoveAt(i);
                            }
                        }
                    }
                }
            
            }
        }
    }

    /// <summary>
    /// 上报点击
    /// </summary>
    private void HandlePraiseCommentReport(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckPraiseCommentReport ack = new NGAckPraiseCommentReport();
            CommonFunc.ReadMSGByStream<NGAckPraiseCommentReport>(ack, data.buf);
            // Status 1 is claimable and 2 is claimed, as read by PraiseUrlHint and CommentUrlHint.
            // A click report moves the event to claimable. The reward reply moves it to claimed.
            if (ack.reporttype == 1 && mPraiseInfo!=null)//好评
            {
                // Only status changes; the other fields keep the values from the last info reply.
                mPraiseInfo.status = 1;
            }
            if (ack.reporttype == 2 && mCommentInfo != null)//留言
            {
                mCommentInfo.status = 1;
            }
        }
    }
    /// <summary>
    /// 领取
    /// </summary>
    private void HandlePraiseCommentReward(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckPraiseCommentReward ack = new NGAckPraiseCommentReward();
            CommonFunc.ReadMSGByStream<NGAckPraiseCommentReward>(ack, data.buf);
            // No re-request is sent after a reward; the stored record is updated directly instead.
            if (ack.reporttype == 1 && mPraiseInfo != null)//好评
            {
                mPraiseInfo.status = 2;
            }
            if (ack.reporttype == 2 && mCommentInfo != null)//留言
            {
                mCommentInfo.status = 2;
            }
            RecyclingProxy recyclingProxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            if (recyclingProxy != null)
            {
                if (itemCoinCollect1 != null)
                    recyclingProxy.SetFlyGift(itemCoinCollect1);
            }
        }
    }
    /// <summary>
    /// 活动要显示的个数
    /// </summary>
    public int PromotionsNum
    {
        get
        {
            // Counts only the shown entries, and the count drops when HandlePraiseCommentInfo
            // removes one for level.
            return TopAcTiveData.Count;
        }
    }


    /// <summary>
    /// Rebuilds the top-bar event list from the server. The events are sorted by table order, and
    /// mPromotionISOpenDic is cleared so only events in this reply stay tracked. Each event that is
    /// not hidden is turned into a TopActiveData, and its detail request is sent from
    /// ClientTopActive.
    /// </summary>
    private void HandleGetGMTActiveList(NetEventData data)  //顶部条显示的活动
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGMTActiveList ack = new NGAckGMTActiveList();
            CommonFunc.ReadMSGByStream<NGAckGMTActiveList>(ack, data.buf);

            // A new list is assigned instead of clearing the old one, so code holding the previous
            // list keeps the old entries.
            TopAcTiveData = new List<TopActiveData>();
            // The reply list is copied before sorting, so ack.Opactlist keeps its server order.
            TopActive = new List<global::SanGuo.Protocol.TopActive>(ack.Opactlist);
            TopActive.Sort(SortActive);
            mPromotionISOpenDic.Clear();
            // urlBlList counts the praise and comment events still waiting for their info reply.
            // Each reply lowers it in HandlePraiseCommentInfo. When it reaches zero the list
            // notification is re-sent, so the view rebuilds only after those events may have been
            // removed.
            urlBlList = 0;
            for (int i = 0; i < TopActive.Count; i++)
            {
                // PromotionClose records the open flag, and may schedule a refresh, even for
                // events it then hides.
                if (PromotionClose(TopActive[i]))
                {
                    continue;
                }else
                {
                    // 50003 is the praise event and 50002 is the comment event. The same IDs are
                    // removed in HandlePraiseCommentInfo when the player's level is too low.
                    if (topActive[i].activeID == 50003)//好评
                    {
                        urlBlList += 1;
                    }
                    if (topActive[i].activeID == 50002)//留言
                    {
                        urlBlList += 1;
                    }
                    // ClientTopActive sends the detail request, so the requests go out in the
                    // sorted order.
                    TopAcTiveData.Add(ClientTopActive(TopActive[i]));
                }
            }
            // Runs after every shown event is processed, so the main scene sees the rebuilt open
            // flags.
            MessageMainPromotionState();
            // With no praise or comment event in the list, nothing will decrement the counter
            // later, so the list notification is sent now.
            if (urlBlList == 0)
            {
                ((INotifier)base.Facade).SendNotification(CommandID.NG_ACK_GMT_ACTIVIT_LIST);
            }
        }
    }

    /// <summary>
    /// Maps a server event ID to the client tab type and starts the request for that tab's data. An
    /// ID that is not handled falls to common and fetches nothing.
    /// </summary>
    private TopActiveData ClientTopActive(SanGuo.Protocol.TopActive data)
    {
        TopActiveData mdate = new TopActiveData();
        mdate.m_TopActive = data;
        // activeID is cast to ToolResult.EnumKeys, so each case matches on the numeric ID value.
        switch ((ToolResult.EnumKeys)data.activeID)
        {
            //vip
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_VIP_RETURN_DIAMOD: //充值优惠
                {
                    // View-only events such as this one keep type common and send a view
                    // notification instead of a request.
                    mdate.Type = PromotionsType.common;
                    ((INotifier)base.Facade).SendNotification((int)SanguoViewNotify.UI_PROMOTIONAL_RECHARGESUPERHEART);
                    break;
                }
                //装备购买
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_EQUIP_BUY:   
                {
                    mdate.Type = PromotionsType.AddArtifact;                 
                    SendReqEquipBuyBaseInfo();
                    break;
                }
            
            
                //累计消费
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_ACCPAY:  
                {
                    mdate.Type = PromotionsType.CostSum;                  
                    SendReqGetCostSum();                 
                    break;
                }
                //终身招募
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_RECRUIT:  
                {
                    mdate.Type = PromotionsType.Recruit;                 
                    SendReqGetRecruit();                 
                    break;
                }
                //累积登陆
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_CHARGE_ACCUMULATED:
                {
                    mdate.Type = PromotionsType.Prepaid;                 
                    // The accumulated-charge event uses the Prepaid tab and the accLogin data
                    // fetched by SendReqGetAccLogin.
                    SendReqGetAccLogin();                    
                    break;
                }
                //装备购买排行
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_EQUIP_BUY_RANK:  
                {
                    mdate.Type = PromotionsType.ArtifactRank;                
                    SendReqEquipBuyRankInfo();                    
                    break;
                }
                //单日消费排行
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_SINGLE_COST_GEM:   
                {
                    mdate.Type = PromotionsType.SingleDayCostSum;
                    SendReqSingleDayCostSum();                    
                    break;
                }
                //每日累积充值
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_SINGLE_CHARGE:  
                {
                    mdate.Type = PromotionsType.DailyPaySum;
                    SendReqGetDailyPay();                    
                    break;
                }
                //每日登陆有礼
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_DAILY_LOGIN_GIFT:   
                {
                    mdate.Type = PromotionsType.Daily;
                    // Type 1 is the same value the claim reply uses when it re-requests daily
                    // login.
                    SendReqGetDailyLogin(1);                    
                    break;
                }
                //礼包折扣
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_DISCOUNT_GIFT:
                {
                    mdate.Type = PromotionsType.common;
                    ((INotifier)base.Facade).SendNotification((int)SanguoViewNotify.UI_PROMOTIONAL_HEADLINE); 
                    break;
                }
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_7_TASK:   //开服七日任务
                {
                    mdate.Type = PromotionsType.common;
                    // The indexer throws if 50001 is missing. This case relies on PromotionClose
                    // having already added this event's ID, which holds when activeID is 50001.
                    if (mPromotionISOpenDic[50001])
                    {
                        // TaskProxy is looked up by its string name and skipped if absent. When
                        // the event is open, the view notification is sent either way.
                        TaskProxy taskPr = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
                        if (taskPr != null)
                        {
                            taskPr.SendReqASevenDayTasks();
                        }
                        ((INotifier)base.Facade).SendNotification((int)SanguoViewNotify.UI_PRO_SEVENDAYTASK);
                    }
                    break;
                }
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_LIMIT_GIFT:
                {
                    mdate.Type = PromotionsType.common;
                    ((INotifier)base.Facade).SendNotification((int)SanguoViewNotify.UI_PROMOTIONAL_LIMITGIFT);
                    break;
                }
                //兑换
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_EXCHANGE_GIFT:  
                {
                    mdate.Type = PromotionsType.Exchange;                  
                    SendReqGetExchangeRecord();                    
                    break;
                }
                //充值返利
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_FIRST_CHARGE_ACTIVE:
                {
                    // The first-charge event maps to PayRebate and reads the limit-charge list.
                    mdate.Type = PromotionsType.PayRebate;
                    SendReqGetLimitCharge();                  
                    break;
                }
               
                //充值排行
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_CHARGE_ACTIVE_RANK_INFO:   
                {
                    mdate.Type = PromotionsType.ChargeRankInfo;
                    SendReqGetChargeRankInfo();                 
                    break;
                }
                //消费排行
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_COST_ACTIVE_RANK_INFO:  
                {
                    mdate.Type = PromotionsType.ConsumeRankInfo;                    
                    SendReqGetConsumeRankInfo();                    
                    break;
                }
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_PAY_SUMDAY_INFO:  //累计登陆
                {
                    mdate.Type = PromotionsType.PlaySumDays;
                    SendReqPaySumDaysInfo();
                    break;
                }
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_PRAISE_COMMENT_COMMENT:   //留言有礼
                {
                    mdate.Type = PromotionsType.commentUrl;
                    // Comment uses reporttype 2 and praise uses 1, matching SkipUrlEnum.
                    SendReqPraiseCommentInfo(2);
                    break;
                }
            case ToolResult.EnumKeys.ACTIVE_CLIENT_ID_PRAISE_COMMENT_PRAISE:   //好评有礼
                {
                    mdate.Type = PromotionsType.PraiseUrl;
                    SendReqPraiseCommentInfo(1);
                    break;
                }
            default:
                {
                    mdate.Type = PromotionsType.common;
                    break;
                }

        }
        return mdate;
    }

    /// <summary>
    /// One top-bar entry: the server event together with the client tab type chosen for it.
    /// </summary>
    public class TopActiveData
    {
        private PromotionsType type;
        /// <summary>
        /// Starts as an empty TopActive, so m_TopActive is not null unless a caller sets it to
        /// null.
        /// </summary>
        private SanGuo.Protocol.TopActive topActive = new SanGuo.Protocol.TopActive();
        public TopActiveData()
        {
        }

        public SanGuo.Protocol.TopActive m_TopActive //顶部活动的描述
        {
            get
            {
                return topActive;
            }
            set
            {
                topActive = value;
            }
        }

        public PromotionsType Type  //顶部活动的打开分类
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }

    /// <summary>
    /// Client-side copy of the daily-login reply. dailyData starts empty, so DailyLoginHint can run
    /// before any reply.
    /// </summary>
    public class AckGetDailyLogin  //每日登陆有礼数据
    {
        public ushort logindays;
        public byte type;
        public List<DailyData> dailyData = new List<DailyData>();
        public AckGetDailyLogin()
        {
        }
    }

    /// <summary>
    /// Client row shared by accumulated charge and daily pay. amout is the player's current total,
    /// and sum is the tier's threshold.
    /// </summary>
    public class AckGetAccLogin  //累积充值奖励数据
    {
        public uint id;
        /// <summary>
        /// 0 when no gift matched. AccHint and DailyPayHint treat 1 as claimable.
        /// </summary>
        public uint status;
        public List<IdCount> itemReward;
        public uint amout;
        /// <summary>
        /// SortAcc orders the rows by this threshold.
        /// </summary>
        public uint sum;
        public AckGetAccLogin()
        {
        }
    }

    /// <summary>
    /// Both branches assign, so this inserts or overwrites the entry.
    /// </summary>
    private void SetNewPromotionDic(int type,bool bl)
    {
        if (mNewPromotionDic.ContainsKey(type))
        {
            mNewPromotionDic[type] = bl;
        }
        else
        {
            mNewPromotionDic[type] = bl;
        }
    }
    /// <summary>
    /// Decides whether an event is hidden. It returns true only when the event should be skipped.
    /// As a side effect it records the event's open flag in mPromotionISOpenDic and schedules a
    /// list refresh for the next start or end time. The entry is reset to false first, so a stale
    /// true from a previous list can never survive.
    /// </summary>
    private bool PromotionClose(SanGuo.Protocol.TopActive topActive)  //活动是否关闭
    {
        if (mPromotionISOpenDic.ContainsKey((int)topActive.activeID))
        {
            mPromotionISOpenDic[(int)topActive.activeID] = false;
        }
        else
        {
            mPromotionISOpenDic.Add((int)topActive.activeID, false);
        }
        // passday 0 means the event has not started. state 1 means it will open later, so a
        // refresh is scheduled at startTime and the event stays listed but closed. Any other state
        // hides it.
        if (topActive.passday == 0)
        {
            if (topActive.state == 1)
            {
                // The pending value is compared against the delay plus serverTime, while
                // AddCallback receives only the delay. Example: with a pending value of 5000,
                // serverTime 1000 and a delay of 3000, the sum is 4000, which is earlier, so
                // AddCallback is called with 3000. A delay of 4500 gives 5500, and nothing is
                // added.
                if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                {
                    // A refresh is rescheduled only when the pending callback fires later than
                    // this event's time. This keeps the earliest due refresh across all events in
                    // the list.
                    if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > CommonDefine.TimeIntTypeTo((int)topActive.startTime) + Game.GetTimeManager().serverTime)
                    {
                        // startTime and endTime go through CommonDefine.TimeIntTypeTo before use,
                        // while the timesec values below are passed as they are.
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.startTime));
                    }
                }
                else
                {
                    Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.startTime));
                }
                mPromotionISOpenDic[(int)topActive.activeID] = false;
            }
            else//关闭的
            {
                return true;
            }
        }
        else if (topActive.passday == 1)
        {
            // timetag 1 with timesec above 0 is still counting down to the start, so the event is
            // listed as closed. With timesec at 0 it is running until endTime, so it is marked
            // open.
            if (topActive.timetag == 1)  //那就是相当于有开始时间的
            {
                if (topActive.timesec > 0)
                {
                    mPromotionISOpenDic[(int)topActive.activeID] = false;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > topActive.timesec + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                    }

                  
                }
                else
                {
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > CommonDefine.TimeIntTypeTo((int)topActive.endTime) + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.endTime));
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.endTime));
                    }
                    mPromotionISOpenDic[(int)topActive.activeID] = true;
                }
            }

            // timetag 2 is an end countdown. A positive timesec keeps the event open and refreshes
            // when it runs out. Zero or less means it has ended, so it is hidden.
            if (topActive.timetag == 2)//结束倒计时
            {
                // With passday 1 and a timetag other than 1 or 2, neither branch runs. The event
                // is then listed with its flag still false, and no refresh is scheduled.
                if (topActive.timesec > 0)
                {
                    mPromotionISOpenDic[(int)topActive.activeID] = true;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > topActive.timesec + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList,topActive.timesec);
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                    }

                }
                else
                {
                    mPromotionISOpenDic[(int)topActive.activeID] = false;
                    return true;
                }

            }
        }
        else if (topActive.passday == 2)
        {
            // passday 2 with timetag 0 is treated as open, with a refresh scheduled at endTime.
            if (topActive.timetag == 0)  //那就是相当于有开始时间的
            {
                {
                    // This branch opens the event without checking timesec.
                    mPromotionISOpenDic[(int)topActive.activeID] = true;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > CommonDefine.TimeIntTypeTo((int)topActive.endTime) + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.endTime));
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, CommonDefine.TimeIntTypeTo((int)topActive.endTime));
                    }
                }
            }

            // As under passday 1, a passday 2 event with timetag 1, or any other value besides 0
            // and 2, is listed as closed. An event whose passday is not 0, 1 or 2 is likewise
            // listed as closed, with no refresh.
            if (topActive.timetag == 2)//结束倒计时
            {
                if (topActive.timesec > 0)
                {
                    mPromotionISOpenDic[(int)topActive.activeID] = true;
                    if (Game.GetTimeManager().Dicinterval.ContainsKey(SendReqGMTActiveList))
                    {
                        if (Game.GetTimeManager().Dicinterval[SendReqGMTActiveList] > topActive.timesec + Game.GetTimeManager().serverTime)
                        {
                            Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                        }
                    }
                    else
                    {
                        Game.GetTimeManager().AddCallback(SendReqGMTActiveList, topActive.timesec);
                    }

                }
                else
                {
                    mPromotionISOpenDic[(int)topActive.activeID] = false;
                    return true;
                }

            }
        }
        // Reached when the event is listed. The open flag set above says whether it is actually
        // running or only announced.
        return false; //走这里就代表活动已经开启
    }

    /// <summary>
    /// Asks the main scene component to refresh, when the window and its component exist.
    /// </summary>
    private void MessageMainPromotionState()  //装备购买个数  和指定个数 这三个协议负责更新主界面优惠提示
    {
        for (int i = 0; i < MianPromotion.Count; i++)
        {
            bool isOrbl = false;
            if (mPromotionISOpenDic.ContainsKey(MianPromotion[i]))
            {
                isOrbl = true;
            }
            if (isOrbl == false)
            {
                if (mPromotionISOpenDic.ContainsKey(MianPromotion[i]))
                {
                    mPromotionISOpenDic[MianPromotion[i]] = false;
                }
            }
        }
        // The refresh is skipped when the main scene window, its root object or its component is
        // not present. PlayerProxy's playerBaseInfo is what the component receives.
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
        if (wnd != null)
        {
            if (wnd.WndRootGameobject != null)
            {
                MainSceneWndComponent comp = wnd.WndRootGameobject.GetComponent<MainSceneWndComponent>();
                if (comp != null)
                {
                    comp.ReFresh(playerProxy.playerBaseInfo);
                }
            }
        }
    }

    /// <summary>
    /// HandleMSG calls this only for a reply with no error. accDiamondUse becomes the parsed reply
    /// object itself, so fields such as costsum come straight from the server.
    /// </summary>
    private void HandleGetCostSum(NetEventData data)  //所有可以领取的累积消费数据
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetCostSum ack = new NGAckGetCostSum();
            CommonFunc.ReadMSGByStream<NGAckGetCostSum>(ack, data.buf);

            accDiamondUse = ack;
            // Seeded from the server only while still zero. After that, local additions from
            // SetServerDiffGold keep it current.
            if (dayGold == 0)
            {
                dayGold = (int)ack.costsum;//累积消费钻石数
            }

            // Keeps only tiers with at least one nonzero item id, because tiers without rewards
            // are not shown. The list is cleared and refilled in place, so accDiamondUse and ack
            // remain the same object.
            List<NGTCostSumData> costSumInfo = new List<NGTCostSumData>();
            // Example: a tier whose items have ids 0 and 7 is kept, and added only once thanks to
            // the break. A tier whose items are all 0, or that has no items, is dropped.
            for (int i = 0; i < ack.costSumInfo.Count; i++)
            {
                for (int j = 0; j < ack.costSumInfo[i].itemarray.Count; j++)
                {
                    if (ack.costSumInfo[i].itemarray[j].id != 0)
                    {
                        costSumInfo.Add(ack.costSumInfo[i]);
                        break;
                    }
                }
            }
            accDiamondUse.costSumInfo.Clear();
            accDiamondUse.costSumInfo.AddRange(costSumInfo);
            accDiamondUse.costSumInfo.Sort(SortByCostSum);
            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
        }
    }

    private void HandleSingleDayCostSum(NetEventData data)  //所有可以领取的单日消费数据
    {
        if (data.head.uMsgErrno == 0)
        {
            // gold is seeded from the single-day reply only while it is zero.
            NGAckGetCostSum ack = new NGAckGetCostSum();
            CommonFunc.ReadMSGByStream<NGAckGetCostSum>(ack, data.buf);
            if (gold == 0)
            {
                gold = (int)ack.costsum;//累积消费钻石数
            }
            
            // singleDay becomes the reply object, so tiers are removed from the reply's own list.
            singleDay = ack;
            // Walks backwards because items are removed during the loop.
            for (int i = singleDay.costSumInfo.Count - 1; i >= 0; i--)
            {
                // Unlike HandleGetCostSum, this does not break at the first nonzero id, but the
                // result is the same.
                bool isOrbl = false;
                for (int j = 0; j < singleDay.costSumInfo[i].itemarray.Count; j++)
                {
                    if (singleDay.costSumInfo[i].itemarray[j].id != 0)
                    {
                        isOrbl = true;
                    }
                }
                if (isOrbl == false)
                {
                    singleDay.costSumInfo.Remove(singleDay.costSumInfo[i]);
                }
            }
            singleDay.costSumInfo.Sort(SortByCostSum);
            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
            ((INotifier)base.Facade).SendNotification(2097220);
        }
    }

    //拉取玩家装备数据     排行信息要
    public static void SendReqFormsInfoList(uint dwSessionId, List<RoleFormReqForms> forms, byte byShowInfoOnly = 0)  //第一个是协议ID。第二个是自己添加的ID
    {
        // HandleEquipBuyRankUserInfo reads dwSessionId from the reply and stores the result only
        // for NG_ACK_EQUIPBUY_RANKINFO or 55069, the two values the rank handlers pass. Those
        // handlers also pass byShowInfoOnly 1 instead of the default 0.
        NGReqRoleFormsInfo req = new NGReqRoleFormsInfo();
        req.dwSessionId = dwSessionId;
        req.byShowInfoOnly = byShowInfoOnly;
        // Each form entry is added to vecUserId; the caller's list itself is not kept.
        for (int i = 0; i < forms.Count; i++)
        {
            req.vecUserId.Add(forms[i]);
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_ROLE_FROMS_INFO, (int)HiroesType.H_GUOZHAN_TYPE);
        req = null;
        stream = null;
    }

    //得到玩家的装备数据  排行信息要
    private void HandleEquipBuyRankUserInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckRoleFormsInfo ack = new NGAckRoleFormsInfo();
            CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(ack, data.buf);
            // Accepts only the info replies requested by this class's rank handlers. Role entries
            // already stored are kept, and their first value wins.
            if (ack.dwSessionId == CommandID.NG_ACK_EQUIPBUY_RANKINFO || ack.dwSessionId == 55069)
            {
                foreach (ShowInfoWithFormsList mRoleInfo in ack.vecShowInfoWithForms)
                {
                    if (!mEquipBuyRankRoleInfo.ContainsKey(mRoleInfo.showInfo.roleId))
                    {
                        mEquipBuyRankRoleInfo.Add(mRoleInfo.showInfo.roleId, mRoleInfo.showInfo);
                    }
                }
                ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
                ((INotifier)base.Facade).SendNotification(2097220);
            }
        }
    }
    /// <summary>
    /// 检查是否显示装备排行主标签红点
    /// </summary>
    /// <returns></returns>
    public bool EquipBuyRankHint()
    {
        // Same condition as equipBuyRankNum in HandleEquipBuyRankInfo, but checked live. awardFlag
        // and endRankSeconds are reply-wide, so only the userID match varies from row to row.
        // PlayerProxy is used without a null check.
        PlayerProxy playerProx = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (mEquipBuyRankInfo.rankInfos.Count > 0)
        {
            for (int i = 0; i < mEquipBuyRankInfo.rankInfos.Count; i++)
            {
                if (mEquipBuyRankInfo.rankInfos[i].userID == playerProx.playerBaseInfo.userID
                    && mEquipBuyRankInfo.awardFlag == 0
                    && mEquipBuyRankInfo.endRankSeconds <= 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //运营活动消费排行
    private void HandleGetConsumeRankInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetConsumeRankInfo mEquipBuyInfo = new NGAckGetConsumeRankInfo();
            CommonFunc.ReadMSGByStream<NGAckGetConsumeRankInfo>(mEquipBuyInfo, data.buf);
            // The reply object is stored first, and then its lists are sorted in place.
            mGetConsumeRankInfo = mEquipBuyInfo;
            // Sorts awards and ranks by rank. Then player info is requested for every ranked uid,
            // under session 55069. When no one is ranked, the view is notified right away, because
            // no info reply will come.
            mGetConsumeRankInfo.awards.Sort((a, b) => { if (a.rank >= b.rank) return 1; else return -1; });
            mGetConsumeRankInfo.rank.Sort((a, b) => { if (a.rank >= b.rank) return 1; else return -1; });
            List<RoleFormReqForms> sendFormsList = new List<RoleFormReqForms>();
            for (int i = 0; i < mGetConsumeRankInfo.rank.Count; i++)
            {
                // Rows with uid 0 are left out of the role-info request.
                if (mGetConsumeRankInfo.rank[i].uid > 0)
                {
                    RoleFormReqForms children = new RoleFormReqForms();
                    children.dwUserId = mGetConsumeRankInfo.rank[i].uid;
                    children.vecForms.Clear();
                    sendFormsList.Add(children);
                }
            }

            if (sendFormsList.Count > 0) //表示需要请求 玩家信息
            {
                SendReqFormsInfoList(55069, sendFormsList, 1);
            }
            else
            {
                ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
                ((INotifier)base.Facade).SendNotification(2097220);
            }
        }
    }


    //累计登陆天数
    public int getPaySumDaysNum;
    /// <summary>
    /// Unlike most handlers here, it has no error check of its own; HandleMSG calls it only for a
    /// reply with no error. Example: rows with 2, 0 and 1 rewards and status 1, 1 and 0 leave two
    /// rows and a count of 1, because the empty row is removed before its status is read.
    /// </summary>
    private void HandleAckPaySumDaysInfo(NetEventData data)
    {
        NGAckPaySumDaysInfo mEquipBuyInfo = new NGAckPaySumDaysInfo();
        CommonFunc.ReadMSGByStream<NGAckPaySumDaysInfo>(mEquipBuyInfo, data.buf);
        mPaySumDaysInfo = mEquipBuyInfo;
        getPaySumDaysNum = 0;
        if (mPaySumDaysInfo.rewardlist.Count > 0)
        {
            // Drops rows with no rewards and counts the claimable ones. This count alone drives
            // PaySumDaysHint.
            for (int i = mPaySumDaysInfo.rewardlist.Count - 1; i >= 0; i--)
            {
                if (mPaySumDaysInfo.rewardlist[i].rewardlist.Count == 0)
                {
                    mPaySumDaysInfo.rewardlist.RemoveAt(i);
                }
                else if (mPaySumDaysInfo.rewardlist[i].status == 1)
                {
                    getPaySumDaysNum += 1;
                }
            }
        }
        // These comparers never return 0. They are consistent for distinct keys, but equal keys
        // compare as greater both ways.
        mPaySumDaysInfo.rewardlist.Sort((a, b) => { if (a.days >= b.days) return 1; else return -1; });
        ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
        ((INotifier)base.Facade).SendNotification(2097220);
    }

    //运营活动充值排行
    public int getChargeRankNum;
    /// <summary>
    /// Mirrors HandleGetConsumeRankInfo for the charge ranking, using the same session id 55069 and
    /// the same role-info dictionary.
    /// </summary>
    private void HandleGetChargeRankInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetChargeRankInfo mEquipBuyInfo = new NGAckGetChargeRankInfo();
            CommonFunc.ReadMSGByStream<NGAckGetChargeRankInfo>(mEquipBuyInfo, data.buf);
            mGetChargeRankInfo = mEquipBuyInfo;
            mGetChargeRankInfo.awards.Sort((a, b) => { if (a.rank >= b.rank) return 1; else return -1; });
            mGetChargeRankInfo.rank.Sort((a, b) => { if (a.rank >= b.rank) return 1; else return -1; });
            List<RoleFormReqForms> sendFormsList = new List<RoleFormReqForms>();
            for (int i = 0; i < mGetChargeRankInfo.rank.Count; i++)
            {
                if (mGetChargeRankInfo.rank[i].uid > 0)
                {
                    RoleFormReqForms children = new RoleFormReqForms();
                    children.dwUserId = mGetChargeRankInfo.rank[i].uid;
                    children.vecForms.Clear();
                    sendFormsList.Add(children);
                }
            }

            if (sendFormsList.Count > 0) //表示需要请求 玩家信息
            {
                SendReqFormsInfoList(55069, sendFormsList, 1);
            }
            else
            {
                ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
                ((INotifier)base.Facade).SendNotification(2097220);
            }
        }
    }


    /// <summary>
    /// HandleEquipBuyRankInfo sets this to 0 or 1.
    /// </summary>
    public int equipBuyRankNum;  //装备排行红点
    /// <summary>
    /// Rank data for equipment buys. The badge count is 1 only when the player is ranked, has not
    /// claimed, and the ranking has ended, which is endRankSeconds at or below 0.
    /// </summary>
    private void HandleEquipBuyRankInfo(NetEventData data)  //装备个数排行消息
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckEquipBuyRankInfo mEquipBuyInfo = new NGAckEquipBuyRankInfo();
            CommonFunc.ReadMSGByStream<NGAckEquipBuyRankInfo>(mEquipBuyInfo, data.buf);
            mEquipBuyRankInfo = mEquipBuyInfo;
            mEquipBuyRankInfo.rankInfos.Sort((a, b) => { if (a.rank >= b.rank) return 1; else return -1; });
            bool isOrBl = false;
            PlayerProxy playerProx = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            List<RoleFormReqForms> sendFormsList = new List<RoleFormReqForms>();
            for (int i = 0; i < mEquipBuyRankInfo.rankInfos.Count; i++)
            {
                if (mEquipBuyRankInfo.rankInfos[i].userID > 0)
                {
                    RoleFormReqForms children = new RoleFormReqForms();
                    children.dwUserId = mEquipBuyRankInfo.rankInfos[i].userID;
                    children.vecForms.Clear();
                    sendFormsList.Add(children);
                }
                // Every ranked userID above 0 is queued for role info, and the player's own userID
                // sets isOrBl.
                if (mEquipBuyRankInfo.rankInfos[i].userID == playerProx.playerBaseInfo.userID)
                {
                    isOrBl = true;
                }
            }
            equipBuyRankNum = 0;
            if (isOrBl && (mEquipBuyRankInfo.awardFlag == 0) && (mEquipBuyRankInfo.endRankSeconds <= 0))
            {
                equipBuyRankNum = 1;
            }
            if (sendFormsList.Count > 0) //表示需要请求 玩家信息
            {
                // The reply ID itself is used as the session id, which HandleEquipBuyRankUserInfo
                // checks when the role info comes back.
                SendReqFormsInfoList(CommandID.NG_ACK_EQUIPBUY_RANKINFO, sendFormsList, 1);
            }
            else
            {
                ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
                ((INotifier)base.Facade).SendNotification(2097220);
            }
        }
    }








    /// <summary>
    /// 检查是否显示装备个数主标签红点
    /// </summary>
    /// <returns></returns>
    /// 
    public int equipBuyBaseNum = 0;  //装备红点
    /// <summary>
    /// Returns at the first claimable tier, using the same test as the count in
    /// HandleEquipBuyBaseInfo.
    /// </summary>
    public bool EquipBuyBaseHint()
    {
        if (mEquipBuyBaseInfo.awards.Count > 0)
        {
            for (int i = 0; i < mEquipBuyBaseInfo.awards.Count; i++)
            {
                if (mEquipBuyBaseInfo.awards[i].needCounts <= mEquipBuyBaseInfo.buyTimes &&
                    mEquipBuyBaseInfo.awards[i].awardFlag == 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void HandleEquipBuyBaseInfo(NetEventData data) //装备个数的数据
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckEquipBuyBaseInfo mEquipBuyInfo = new NGAckEquipBuyBaseInfo();
            CommonFunc.ReadMSGByStream<NGAckEquipBuyBaseInfo>(mEquipBuyInfo, data.buf);
            // A fresh object holds only the award tiers that have rewards, along with buyTimes.
            // Fields other than these are dropped.
            mEquipBuyBaseInfo = new NGAckEquipBuyBaseInfo();
            mEquipBuyBaseInfo.buyTimes = mEquipBuyInfo.buyTimes;
            for (int i = 0; i < mEquipBuyInfo.awards.Count; i++)
            {
                if (mEquipBuyInfo.awards[i].awardItems.Count > 0)
                {
                    for (int j = 0; j < mEquipBuyInfo.awards[i].awardItems.Count; j++)
                    {
                        if (mEquipBuyInfo.awards[i].awardItems[j].id != 0)
                        {
                            mEquipBuyBaseInfo.awards.Add(mEquipBuyInfo.awards[i]);
                            break;
                        }
                    }
                }
            }
            // Sorted by needCounts, so the tiers are listed from the smallest purchase count up.
            mEquipBuyBaseInfo.awards.Sort((a, b) => { if (a.needCounts >= b.needCounts) return 1; else return -1; });

            // Reset before counting, so the count reflects this reply alone.
            equipBuyBaseNum = 0;

            // Claimable means buyTimes has reached needCounts and the award is not yet flagged.
            // For example, with 5 buys, the 3 and 5 tiers count and the 10 tier does not.
            for (int i = 0; i < mEquipBuyBaseInfo.awards.Count; i++)
            {
                if (mEquipBuyBaseInfo.awards[i].needCounts <= mEquipBuyBaseInfo.buyTimes &&
                    mEquipBuyBaseInfo.awards[i].awardFlag == 0)
                {
                    equipBuyBaseNum++;
                }
            }

            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
            ((INotifier)base.Facade).SendNotification(2097220);
        }
    }

    /// <summary>
    /// Keeps only day entries with a reward and sorts them by day. mDailyLogin must already exist,
    /// because only its fields are replaced.
    /// </summary>
    private void HandleGetDailyLogin(NetEventData data)  //每日登陆有礼数据
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetDailyLogin ack = new NGAckGetDailyLogin();
            CommonFunc.ReadMSGByStream<NGAckGetDailyLogin>(ack, data.buf);

            // dailyLogin keeps the unfiltered reply, while only type, logindays and dailyData are
            // copied into mDailyLogin.
            dailyLogin = ack;
            mDailyLogin.type = ack.type;
            mDailyLogin.logindays = ack.logindays;

            List<DailyData> dataIdList = new List<DailyData>();
            for (int i = 0; i < ack.dailyData.Count; i++)
            {
                for (int j = 0; j < ack.dailyData[i].itemarray.Count; j++)
                {
                    if (ack.dailyData[i].itemarray[j].id != 0)
                    {
                        dataIdList.Add(ack.dailyData[i]);
                        break;
                    }
                }
            }


            // dailyData is replaced by a new list, so a list reference taken before the reply
            // keeps the old entries.
            mDailyLogin.dailyData = new List<DailyData>(dataIdList);
            mDailyLogin.dailyData.Sort(SortDaily);
           ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
        }
    }


    private void HandleGetAccLogin(NetEventData data)  //累积登录
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckActAccCharge ack = new NGAckActAccCharge();
            CommonFunc.ReadMSGByStream<NGAckActAccCharge>(ack, data.buf);

            // Builds client rows from the reward tiers. Each row's status comes from the gift with
            // the same id, where the last match wins. A tier with no matching gift gets status 0.
            // The same builder is used for daily pay.
            accLogin = new List<AckGetAccLogin>();
            for (int i = 0; i < ack.rewards.Count; i++)
            {
                bool isOrBl = false;
                for (int j = 0; j < ack.rewards[i].ItemReward.Count; j++)
                {
                    if (ack.rewards[i].ItemReward[j].id != 0)
                    {
                        isOrBl = true;
                        break;
                    }
                }

                if (isOrBl == true)
                {
                    AckGetAccLogin dataDao = new AckGetAccLogin();
                    dataDao.id = ack.rewards[i].id;
                    // amout copies the reply-wide amount, so every row carries the same current
                    // total.
                    dataDao.amout = ack.amount;
                    dataDao.itemReward = new List<IdCount>(ack.rewards[i].ItemReward);
                    bool isOrStz = false;
                    // Example: gifts (id 3, status 1) and (id 3, status 2) give row 3 a status of
                    // 2.
                    for (int j = 0; j < ack.gifts.Count; j++)
                    {
                        if (ack.gifts[j].id == ack.rewards[i].id)
                        {
                            isOrStz = true;
                            dataDao.status = ack.gifts[j].status;
                        }
                    }
                    if (isOrStz == false)
                    {
                        dataDao.status = 0;
                    }
                    dataDao.sum = ack.rewards[i].sum;
                    accLogin.Add(dataDao);
                }
            }
            accLogin.Sort(SortAcc);
            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
        }
    }

    /// <summary>
    /// Builds dailyPay from the same reply type, with the same rules as HandleGetAccLogin.
    /// </summary>
    private void HandleGetDailyPay(NetEventData data)  //每日累积充值
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckActAccCharge ack = new NGAckActAccCharge();
            CommonFunc.ReadMSGByStream<NGAckActAccCharge>(ack, data.buf);

            dailyPay = new List<AckGetAccLogin>();
            for (int i = 0; i < ack.rewards.Count; i++)
            {
                bool isOrBl = false;
                for (int j = 0; j < ack.rewards[i].ItemReward.Count; j++)
                {
                    if (ack.rewards[i].ItemReward[j].id != 0)
                    {
                        isOrBl = true;
                        break;
                    }
                }

                if (isOrBl == true)
                {
                    AckGetAccLogin dataDao = new AckGetAccLogin();
                    dataDao.id = ack.rewards[i].id;
                    dataDao.amout = ack.amount;
                    dataDao.itemReward = new List<IdCount>(ack.rewards[i].ItemReward);
                    bool isOrStz = false;
                    for (int j = 0; j < ack.gifts.Count; j++)
                    {
                        if (ack.gifts[j].id == ack.rewards[i].id)
                        {
                            isOrStz = true;
                            dataDao.status = ack.gifts[j].status;
                        }
                    }
                    if (isOrStz == false)
                    {
                        dataDao.status = 0;
                    }
                    dataDao.sum = ack.rewards[i].sum;
                    dailyPay.Add(dataDao);
                }
            }
            dailyPay.Sort(SortAcc);
            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
        }
    }

    /// <summary>
    /// 限时充值
    /// </summary>
    private void HandleGetLimitCharge(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckLimitChargeList ack = new NGAckLimitChargeList();
            CommonFunc.ReadMSGByStream<NGAckLimitChargeList>(ack, data.buf);
            mChargeList = ack;
            // Keeps a charge entry only when its dwID exists in the VIP table and it has a nonzero
            // package id. Otherwise the entry is removed.
            for (int i = mChargeList.vecList.Count - 1; i >= 0; i--)
            {
                bool isOrBl = false;
                // GetAllProvinceName is called once per entry, and its keys are compared with dwID
                // cast to int.
                if (Address.HRXmlVip.GetAllProvinceName().ContainsKey((int)mChargeList.vecList[i].dwID))
                {
                    for (int j = 0; j < mChargeList.vecList[i].PkgIdCount.Count; j++)
                    {
                        if (mChargeList.vecList[i].PkgIdCount[j].id != 0)
                        {
                            isOrBl = true;
                        }
                    }
                }
                if (isOrBl == false)
                {
                    mChargeList.vecList.Remove(mChargeList.vecList[i]);
                }
            }
            // Sorted by dwID after filtering, through SortCharge.
            mChargeList.vecList.Sort(SortCharge);
            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
            ((INotifier)base.Facade).SendNotification(2097220);
        }
    }



    private void HandleGetRecruit(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckGetRecruit ack = new NGAckGetRecruit();
            CommonFunc.ReadMSGByStream<NGAckGetRecruit>(ack, data.buf);

            mRecruit = ack;
            // Walks backwards because tiers are removed during the loop. Example: tiers with item
            // ids [0], [5, 0] and [] keep only the second.
            for (int i = mRecruit.recruitData.Count - 1; i >= 0; i--)
            {
                bool isOrBl = false;
                for (int j = 0; j < mRecruit.recruitData[i].itemarray.Count; j++)
                {
                    if (mRecruit.recruitData[i].itemarray[j].id != 0)
                    {
                        isOrBl = true;
                    }
                }
                if (isOrBl == false)
                {
                    mRecruit.recruitData.Remove(mRecruit.recruitData[i]);
                }
            }
            mRecruit.recruitData.Sort(SortRecruit);
            ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
            ((INotifier)base.Facade).SendNotification(2097220);
        }
    }

    /// <summary>
    /// Unlike the other handlers, this one does not check the error number. HandleMSG has already
    /// filtered on it.
    /// </summary>
    private void HandleExchangeRecord(NetEventData data)  //兑换协议
    {
        // exchangeRecord becomes the reply object, which is then sorted in place by ID.
        NGAckGetExChangeRecord ack = new NGAckGetExChangeRecord();
        CommonFunc.ReadMSGByStream<NGAckGetExChangeRecord>(ack, data.buf);
        exchangeRecord = ack;
        exchangeRecord.items.Sort(SortExchange);
        ((INotifier)base.Facade).SendNotification(MsgCommandList.CheckNotNavUpdate);
        ((INotifier)base.Facade).SendNotification(2097220);
    }

    /// <summary>
    /// Sorts by dwID ascending. The order depends on the subtraction result fitting in an int after
    /// the cast.
    /// </summary>
    private int SortCharge(PkgLimitCharge a, PkgLimitCharge b)
    {
        return (int)(a.dwID - b.dwID);
    }
    /// <summary>
    /// Sorts tiers by their sum threshold, so tiers of 100, 500 and 1000 are listed in that order.
    /// </summary>
    private int SortAcc(AckGetAccLogin a, AckGetAccLogin b)
    {
        return (int)(a.sum - b.sum);
    }
    /// <summary>
    /// Sorts daily-login entries by day number ascending.
    /// </summary>
    private int SortDaily(DailyData a, DailyData b)
    {
        // Example: days 3 and 1 give 2, so day 1 sorts first.
        return a.days - b.days;
    }

    /// <summary>
    /// Sorts cost tiers by costsum ascending. The badge loops in ClientDiamondUse and
    /// ClickSingleDay stop at the first qualifying tier, so they assume this order.
    /// </summary>
    private int SortByCostSum(NGTCostSumData a, NGTCostSumData b)
    {
        return (int)(a.costsum - b.costsum);
    }
    /// <summary>
    /// Sorts recruit tiers by their required recruit count ascending.
    /// </summary>
    private int SortRecruit(RecruitData a, RecruitData b)
    {
        return (int)(a.unRecruitCount - b.unRecruitCount);
    }
    /// <summary>
    /// Sorts exchange items by ID ascending.
    /// </summary>
    private int SortExchange(STExchange a, STExchange b)
    {
        return (int)(a.ID - b.ID);
    }



    private void HandleGetDailyLoginGift(NetEventData data)  //每日登陆有礼领取
    {
        if (data.head.uMsgErrno == 0)
        {
            // Requests the whole event list again, not only the daily-login data.
            SendReqGMTActiveList();
        }
    }

    private int urlBlList;  //活动列表中list的数量
    private List<int> MianPromotion;//暂时没有意义
    /// <summary>
    /// Orders active events by the Turn column of their ToolResult row. If either row is missing
    /// the pair compares as equal, so that event keeps no stable position.
    /// </summary>
    private int SortActive(SanGuo.Protocol.TopActive a, SanGuo.Protocol.TopActive b)
    {
        // Both rows are looked up on every comparison. Example: Turn values 2 and 5 give -3, so
        // the Turn 2 event comes first.
        ToolResult aData = DBStore.instance.getToolResult((int)a.activeID);
        ToolResult bData = DBStore.instance.getToolResult((int)b.activeID);
        if (aData != null && bData != null)
        {
            return aData.Turn - bData.Turn;
        }
        return 0;
    }

    /// <summary>
    /// PromotionClose hands this method to AddCallback and uses it as the Dicinterval key. Its
    /// reply comes back as NG_ACK_GMT_ACTIVIT_LIST and rebuilds the list. It sends no payload.
    /// </summary>
    public static void SendReqGMTActiveList() //GMT活动
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_REQ_GMT_ACTIVIT_LIST, (int)HiroesType.H_GUOZHAN_TYPE);

    }

    public static void SendReqGetCostSum()  //累计消费
    {
        NGReqGetCostSum mEquipBuyInfo = new NGReqGetCostSum();
        // The cost-sum and single-day requests both send type 1, and are told apart only by packet
        // type.
        mEquipBuyInfo.type = 1;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetCostSum>(mEquipBuyInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_COST_SUM, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        mEquipBuyInfo = null;
    }
    /// <summary>
    /// Set by every claim request and read when a claim reply arrives.
    /// </summary>
    private static ErrorCodeWnd.ItemCoinCollect itemCoinCollect1;
    /// <summary>
    /// The collect value is stored before sending, so the cost-sum gift reply can play it. A later
    /// claim request overwrites it.
    /// </summary>
    public static void SendReqGetCostSumReward(uint costNum, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)  //累计领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqGetCostSumGift mEquipBuyInfo = new NGReqGetCostSumGift();
        mEquipBuyInfo.type = 1;
        mEquipBuyInfo.costnum = costNum;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetCostSumGift>(mEquipBuyInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_COST_SUM_REWARD, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        mEquipBuyInfo = null;
    }

    /// <summary>
    /// type is copied into the request as given; this class always passes 1.
    /// </summary>
    public static void SendReqGetDailyLogin(byte type)  //每日登录
    {
        NGreqGetDailyLogin mEquipBuyInfo = new NGreqGetDailyLogin();
        mEquipBuyInfo.type = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGreqGetDailyLogin>(mEquipBuyInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_DAILY_LOGIN, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        mEquipBuyInfo = null;
    }

    /// <summary>
    /// The request carries no payload, and the reply fills accLogin.
    /// </summary>
    public static void SendReqGetAccLogin()  //累积登录
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_ACC_CHARGE_INFO, (int)HiroesType.H_GUOZHAN_TYPE);
    }
    public static void SendReqGetDailyPay()  //每日充值
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_ACC_DAILY_PAY_INFO, (int)HiroesType.H_GUOZHAN_TYPE);
    }

    public static void SendReqGetLimitCharge()   //限时充值
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_LIMIT_CHARGE_CHARGE, (int)HiroesType.H_GUOZHAN_TYPE);
    }

    public static void SendReqGetChargeRankInfo()   //运营 充值排行
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_GET_CHARGE_RANK_INFO, (int)HiroesType.H_GUOZHAN_TYPE);
    }
    public static void SendReqGetConsumeRankInfo()   //运营 消费排行
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_GET_COST_RANK_INFO, (int)HiroesType.H_GUOZHAN_TYPE);
    }

    public static void SendReqGetRecruit()  //终身招募
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_GET_RECRUIT, (int)HiroesType.H_GUOZHAN_TYPE);
    }

    public static void SendReqGetExchangeRecord()  //兑换
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_GET_EXCHANGE_RECORD, (int)HiroesType.H_GUOZHAN_TYPE);
    }
    public static void SendReqSingleDayCostSum()  //单日消费
    {
        NGReqGetCostSum mEquipBuyInfo = new NGReqGetCostSum();
        mEquipBuyInfo.type = 1;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetCostSum>(mEquipBuyInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_COST_SUM_DAY, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        mEquipBuyInfo = null;
    }

    public static void SendReqLimitChargeAward(uint dwId, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)   //限时充值领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqLimitChargeAward ack = new NGReqLimitChargeAward();
        ack.dwID = dwId;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqLimitChargeAward>(ack);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_REQ_LIMIT_CHARGE_AWARD, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        ack = null;
    }

    /// <summary>
    /// Builds the same NGReqActAccGift as SendReqDailyPayGift; the two differ only in packet type.
    /// </summary>
    public static void SendReqAccGift(uint id, ErrorCodeWnd.ItemCoinCollect itemCoinCollect) //累积登录领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqActAccGift ack = new NGReqActAccGift();
        ack.id = id;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActAccGift>(ack);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_ACCGIFT, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        ack = null;
    }

    public static void SendReqDailyPayGift(uint id, ErrorCodeWnd.ItemCoinCollect itemCoinCollect) //每日充值累计领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqActAccGift ack = new NGReqActAccGift();
        ack.id = id;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqActAccGift>(ack);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_DAILY_PAY_ACCGIFT, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        ack = null;
    }
    /// <summary>
    /// Sends type and days as given. The claim reply then re-requests daily login with type 1.
    /// </summary>
    public static void SendReqGetDailyLoginGift(byte type, ushort days, ErrorCodeWnd.ItemCoinCollect itemCoinCollect) //每日登录领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqGetDailyLoginGift ack = new NGReqGetDailyLoginGift();
        ack.type = type;
        ack.days = days;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetDailyLoginGift>(ack);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_DAILY_LOGIN_GIFT, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        ack = null;
    }

    /// <summary>
    /// Same request body as SendReqGetCostSumReward, type 1 plus costnum; only the packet type
    /// differs.
    /// </summary>
    public static void SendReqSingleDayCostSumGift(uint costNum, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)  //单日消费领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqGetCostSumGift mEquipBuyInfo = new NGReqGetCostSumGift();
        mEquipBuyInfo.type = 1;
        mEquipBuyInfo.costnum = costNum;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetCostSumGift>(mEquipBuyInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_COST_SUM_DAY_GIFT, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        mEquipBuyInfo = null;
    }

    public static void SendReqRecruitGift(uint unRecruitCount, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)  //累积招募领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqGetRecruitGift mEquipBuyInfo = new NGReqGetRecruitGift();
        mEquipBuyInfo.unRecruitCount = unRecruitCount;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetRecruitGift>(mEquipBuyInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_RECRUIT_GIFT, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        mEquipBuyInfo = null;
    }
    public static void SendReqExchangeItem(uint id, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)  //兑换领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqExchangeItem mEquipBuyInfo = new NGReqExchangeItem();
        mEquipBuyInfo.id = id;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqExchangeItem>(mEquipBuyInfo);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_EXCHANGE_ITEM, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        mEquipBuyInfo = null;
    }

    public static void SendReqEquipBuyBaseInfo()  //装备 个数 购买 已购买个数数据
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_REQ_EQUIPBUY_BASEINFO, (int)HiroesType.H_GUOZHAN_TYPE);
    }

    /// <summary>
    /// Stores no item-collect value, so the award reply plays no fly effect.
    /// </summary>
    public static void SendReqEquipAward(uint indexID)  //装备 个数 购买 已购活动奖励
    {
        NGReqEquipAward req = new NGReqEquipAward();
        req.indexID = indexID;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEquipAward>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_REQ_EQUIPAWARD, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        req = null;
    }

    public static void SendReqEquipBuyRankInfo()  //装备 个数 购买 排行活动数据
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_REQ_EQUIPBUY_RANKINFO, (int)HiroesType.H_GUOZHAN_TYPE);
    }

    /// <summary>
    /// Sends no payload and stores no item-collect value.
    /// </summary>
    public static void SendReqEquipBuyRankAward() //装备 个数 购买 排行活动领取排行榜奖励
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)PacketeType.NG_REQ_EQUIPBUY_REWARD, (int)HiroesType.H_GUOZHAN_TYPE);
    }

    /// <summary>
    /// 累计登陆活动信息
    /// </summary>
    /// <param name="type">0为运营活动   1为PVP活动</param>
    public static void SendReqPaySumDaysInfo(uint type = 1)
    {
        // Every call in this class uses the default type 1.
        NGReqPaySumDaysInfo req = new NGReqPaySumDaysInfo();
        req.type = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqPaySumDaysInfo>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_REQ_PAY_SUMDAY_INFO, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        req = null;
    }

    /// <summary>
    /// 领取累计登陆奖励
    /// </summary>
    public static void SendReqGetPaySumDaysReward(uint day, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)  //累计登陆领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqGetPaySumDaysReward req = new NGReqGetPaySumDaysReward();
        req.days = day;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqGetPaySumDaysReward>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_PAY_SUMDAY_REWARD, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        req = null;
    }
    /// <summary>
    /// reporttype 1 asks for praise info and 2 for comment info, as in SkipUrlEnum. Each reply
    /// lowers urlBlList.
    /// </summary>
    public static void SendReqPraiseCommentInfo(uint type)  //好评评论信息
    {
        NGReqPraiseCommentInfo req = new NGReqPraiseCommentInfo();
        req.reporttype = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqPraiseCommentInfo>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_GET_PRAISE_COMMENT_URL, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        req = null;
    }
    /// <summary>
    /// The reply sets the matching record's status to 1 in HandlePraiseCommentReport.
    /// </summary>
    public static void SendReqPraiseCommentReport(uint type)  //好评评论点击上报
    {
        NGReqPraiseCommentReport req = new NGReqPraiseCommentReport();
        req.reporttype = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqPraiseCommentReport>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_REQ_PRAISE_COMMENT_URL, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        req = null;
    }

    /// <summary>
    /// The reward reply sets status 2 and plays the collect value stored here.
    /// </summary>
    public static void SendReqPraiseCommentReward(uint type, ErrorCodeWnd.ItemCoinCollect itemCoinCollect)  //好评评论领取
    {
        itemCoinCollect1 = itemCoinCollect;
        NGReqPraiseCommentReward req = new NGReqPraiseCommentReward();
        req.reporttype = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqPraiseCommentReward>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)PacketeType.NG_REQ_PRAISE_COMMENT_REWARD, (int)HiroesType.H_GUOZHAN_TYPE);
        stream = null;
        req = null;
    }
}
