/*
 * Handles the client side of hero recruiting, the limited-time legend recruit event and the
 * magical box. The static Send methods post requests to the game server, and HandleMSG receives
 * each reply under the request ID plus one. HandleMSG decodes each successful reply into fields,
 * updates local counters and re-broadcasts the decoded message under the same ID. TimeManager
 * callbacks clear the free-draw cooldowns when they expire, and SetRecruitPrompt and
 * SetMagicalBoxPrompt then recompute the main-screen badges stored in PlayerProxy.ShowMainPrompt.
 * SendReqMagicalBox records the requested box type in a static field, and a QMSG_MAGICALBOX reply
 * is applied only when its type matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using System.IO;


/*
 * 单抽，寻访
 */
public class HeroRecruitProxy : NetProxy
{
    /// <summary>
    /// 读取QMSG_HERORECRUIT_INFO得到的信息
    /// </summary>
    public static bool haveActiveRecruitInfo=false;
    /// <summary>
    /// Set to true by the first QMSG_HERORECRUIT_INFO reply, even one carrying an error. Until then
    /// CheckRecruitUpdate reports nothing ready.
    /// </summary>
    bool isRecData = false;
    /// <summary>
    /// Null until the first successful info reply. The recruit reply handlers and ReruitCallBack
    /// then change its last_time in place.
    /// </summary>
    public NGAckHeroRecruitInfo heroRecInfo;
    /// <summary>
    /// QMSG_HERORECRUIT得到的信息
    /// </summary>
    public List<NGTRecruitHero> heroRec;
    /// <summary>
    /// 英雄招募紫装次数
    /// </summary>
    public int purpleTime;
    /// <summary>
    /// 英雄次数为0，活动信息
    /// </summary>
    public static bool HeroRecruitHaveSign = false;

    /// <summary>
    /// 读取QMSG_LEGEND_RECRUIT_INFO得到的信息
    /// </summary>
    public GSTAckLegendRecruitInfo activeRecInfo;
    /// <summary>
    /// QMSG_LEGEND_RECRUIT 得到的信息
    /// </summary>
    public GSTAckLegendRecruit activeRec;

    /// <summary>
    /// Copy of listboxInfo from the last legend info reply, cleared and refilled on every such
    /// reply.
    /// </summary>
    public List<TLegendRecruitBox> activelastReward;

    public List<IdCount> rankList;

    /// <summary>
    /// Holds the ids from rankList in the same order. It is the id list sent to request the role
    /// display data for the ranking.
    /// </summary>
    public List<uint> rankID;

    /// <summary>
    /// Stays null until a QMSG_ROLESSHOWINFO reply tagged with the QMSG_LEGEND_RULE session
    /// arrives.
    /// </summary>
    public List<RoleShowInfo> rankRoleInfo;

    /// <summary>
    /// Dense table indexed by rank - 1, built from the sparse award list in the legend info reply.
    /// </summary>
    public List<TLegendRankAward> rankAward;

    /// <summary>
    /// 英雄招募紫装次数
    /// </summary>
    public int activePurpleTime;
    /// <summary>
    /// 活动所有招募到的物品
    /// </summary>
    public int activeTotalPickCount;

    /// <summary>
    /// Last magical box info reply. The two timer callbacks zero its freeSilverSeconds and
    /// freeDiamSeconds in place.
    /// </summary>
    public NGAckMagicalBoxInfo magicalBoxInfo;

    public NGAckMagicalBox magicalBox;

    /// <summary>
    /// Becomes true after the first successful magical box info reply. Nothing in this class resets
    /// it.
    /// </summary>
    public bool isMagicalBoxInfoBack;

    /// <summary>
    /// Key under which other code finds this proxy through Facade.RetrieveProxy.
    /// </summary>
    public static string NAME = "HeroRecruitProxy";

    /// <summary>
    /// rankRoleInfo and heroRec are not created here. They stay null until their replies arrive.
    /// </summary>
    public HeroRecruitProxy() : base(NAME)
    {
        activelastReward = new List<TLegendRecruitBox>();
        rankList = new List<IdCount>();
        rankID = new List<uint>();
        rankAward = new List<TLegendRankAward>();
        // Every entry is a request ID plus one, which is the ID its reply arrives under. HandleMSG
        // tests against exactly these values.
        mListMSGInterests = new List<int> { (int)EGMSG.QMSG_HERORECRUIT_INFO + 1, (int)EGMSG.QMSG_HERORECRUIT + 1, (int)EGMSG.QMSG_HERORECRUIT_A + 1,
            (int)EGMSG.QMSG_LEGEND_RECRUIT + 1, (int)EGMSG.QMSG_LEGEND_DROP_BOX + 1, (int)EGMSG.QMSG_LEGEND_RECRUIT_INFO + 1,
            (int)EGMSG.QMSG_ROLESSHOWINFO + 1, (int)EGMSG.QMSG_MAGICALBOX_INFO + 1, (int)EGMSG.QMSG_MAGICALBOX + 1 };
    }

    private List<int> mListMSGInterests;

    /// <summary>
    /// Silver draws left: the configured total from role base 187 minus the server's silverOneToal,
    /// never below zero at load. Example: a total of 50 with 12 used gives 38.
    /// </summary>
    private int mSliverTotal;

    public int SilverTotal
    {
        get { return mSliverTotal; }
    }

    /// <summary>
    /// Counter that starts at 10 minus the server's silverRemainTimes and counts down on each
    /// single silver draw. Example: silverRemainTimes 3 gives 7.
    /// </summary>
    private int mMagicalNomalRemainTime;

    public int MagicalNomalRemainTime
    {
        get { return mMagicalNomalRemainTime; }
    }

    private int mMagicalRareRemainTime;

    public int MagicalRareRemainTime
    {
        get { return mMagicalRareRemainTime; }
    }

    /// <summary>
    /// Static, so it is shared by every instance. It holds the type of the last SendReqMagicalBox
    /// call, and a reply with any other type is dropped without notification.
    /// </summary>
    private static byte magicalBoxType;


    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }
    /// <summary>
    /// Each message ID has its own block. A block only acts when the body is a NetEventData whose
    /// uMsgErrno is 0, so failed replies leave all state untouched.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = new NetEventData();

        if (notification.ID == (int)EGMSG.QMSG_HERORECRUIT_INFO + 1)
        {
            // Set before the error check, so an error reply still enables CheckRecruitUpdate.
            isRecData = true;
            data = (notification.Body) as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckHeroRecruitInfo info = new NGAckHeroRecruitInfo();
                CommonFunc.ReadMSGByStream<NGAckHeroRecruitInfo>(info, data.buf);
                heroRecInfo = info;
                // The old callback is removed first, so only one cooldown callback is pending.
                // That callback, ReruitCallBack, zeroes last_time when it fires.
                Game.GetTimeManager().RemoveCallback(ReruitCallBack);
                Game.GetTimeManager().AddCallback(ReruitCallBack, heroRecInfo.last_time);
                SetRecruitPrompt();
                // Local listeners get the decoded info under the same ID. EX_MAIN_HERORECRUIT then
                // goes out through the facade for the main screen.
                SendNotification((int)EGMSG.QMSG_HERORECRUIT_INFO + 1, info);
                this.Facade.SendNotification((int)EXEGMSG.EX_MAIN_HERORECRUIT);
            }
        }
        if (notification.ID == (int)EGMSG.QMSG_HERORECRUIT + 1)
        {
            data = (notification.Body) as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckHeroRecruit receive = new NGAckHeroRecruit();
                CommonFunc.ReadMSGByStream<NGAckHeroRecruit>(receive, data.buf);
                heroRec = receive.len;
                // Marks the free recruit as used. Any non-zero value stops CheckRecruitUpdate from
                // counting it until QMSG_HERORECRUIT_INFO is answered again and last_time is
                // reloaded, or until the pending cooldown callback sets it to zero.
                heroRecInfo.last_time = 99999;
                SendNotification((int)EGMSG.QMSG_HERORECRUIT + 1, receive);
                // 没有招募的引导
                GuideProxy gumsg = this.Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
                // The force guide moves to its next step only while its current sub-guide is 23.
                if (gumsg != null && gumsg.topForceGuideStep != null
                    && gumsg.topForceGuideStep.curSubGuideID == 23)
                {
                    gumsg.ToNextForceSubGuide(true);
                }


            }
        }
        if (notification.ID == (int)EGMSG.QMSG_HERORECRUIT_A + 1)
        {
            data = (notification.Body) as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                // The event recruit reply uses the same NGAckHeroRecruit layout and the same
                // last_time marking as QMSG_HERORECRUIT, but it does not drive the guide.
                NGAckHeroRecruit receive = new NGAckHeroRecruit();
                CommonFunc.ReadMSGByStream<NGAckHeroRecruit>(receive, data.buf);
                heroRec = receive.len;
                heroRecInfo.last_time = 99999;
                SendNotification((int)EGMSG.QMSG_HERORECRUIT_A + 1, receive);
            }
        }
        if (notification.ID == (int)EGMSG.QMSG_LEGEND_RECRUIT + 1)
        {
            data = (notification.Body) as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                GSTAckLegendRecruit info = new GSTAckLegendRecruit();
                CommonFunc.ReadMSGByStream<GSTAckLegendRecruit>(info, data.buf);
                activeRec = info;
                // info.type is added to both totals as it is. Example: type 10 adds 10 to each
                // total and leaves activePurpleTime unchanged, while type 1 also raises it by one.
                if(info.type == 1)
                    activePurpleTime++;
                // activeRecInfo is the object from the last legend info reply and is changed in
                // place here.
                activeRecInfo.totalPickCount += info.type;
                activeTotalPickCount += (int)info.type;
                SendNotification((int)EGMSG.QMSG_LEGEND_RECRUIT + 1, info);
            }
        }
        if (notification.ID == (int)EGMSG.QMSG_LEGEND_DROP_BOX + 1)
        {
            data = (notification.Body) as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                // This reply carries nothing to decode. Listeners only learn that the box claim
                // succeeded.
                SendNotification((int)EGMSG.QMSG_LEGEND_DROP_BOX + 1);
            }
        }
        if (notification.ID == (int)EGMSG.QMSG_LEGEND_RECRUIT_INFO + 1)
        {
            data = (notification.Body) as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                GSTAckLegendRecruitInfo info = new GSTAckLegendRecruitInfo();
                CommonFunc.ReadMSGByStream<GSTAckLegendRecruitInfo>(info, data.buf);
                // The reward boxes and the ranking are cleared and copied again, so each info
                // reply fully replaces the previous lists.
                activeRecInfo = info;
                if (activelastReward.Count != 0)
                {
                    activelastReward.Clear();
                }
                for (int i = 0; i < info.listboxInfo.Count; i++)
                {
                    activelastReward.Add(info.listboxInfo[i]);
                }

                if (rankID.Count != 0)
                {
                    rankID.Clear();
                }
                if (rankList.Count != 0)
                {
                    rankList.Clear();
                }
                for (int i = 0; i < info.rank.Count; i++)
                {
                    rankList.Add(info.rank[i]);
                    rankID.Add(info.rank[i].id);
                }
                // Asks for display data for the ranked ids, tagged with QMSG_LEGEND_RULE. The
                // answer comes back as QMSG_ROLESSHOWINFO and fills rankRoleInfo.
                RankProxy.SendRolesShowInfo(rankID, (uint)EGMSG.QMSG_LEGEND_RULE);

                if (rankAward.Count != 0)
                {
                    rankAward.Clear();
                }
                // Sorts the award list by ascending rank, which the expansion loop below needs to
                // step through it in order.
                info.rankaward.Sort((a, b) => SortRankawardList(a, b));
                int listedIndex = 0;
                // Expands the sorted award table into one entry per rank from 1 to the highest
                // listed rank, so rankAward[rank - 1] is the award for that rank. Example: awards
                // listed for ranks 1, 3 and 10 give ten entries, where ranks 2 and 4 to 9 reuse
                // the award of the nearest listed rank above them; ranks before the first listed
                // one get no award.
                for (int i = 0; i < info.rankaward[info.rankaward.Count - 1].rank; i++)
                {
                    // listedIndex only advances while another listed award exists, so once the
                    // last listed rank is matched the loop has already reached its end.
                    if (i + 1 == (int)info.rankaward[listedIndex].rank)
                    {
                        // A listed rank keeps its own entry from the server list.
                        rankAward.Add(info.rankaward[listedIndex]);
                        if (listedIndex + 1 < info.rankaward.Count)
                        {
                            listedIndex++;
                        }
                    }
                    else
                    {
                        // A new entry for this rank sharing the earlier listed award's items, so the
                        // listed entries keep their own ranks.
                        TLegendRankAward award = new TLegendRankAward();
                        // Before the first listed rank, listedIndex is still 0, so the new entry
                        // keeps a default award.
                        if (listedIndex > 0)
                        {
                            award.award = info.rankaward[listedIndex - 1].award;
                        }
                        award.rank = (uint)(i + 1);
                        rankAward.Add(award);
                    }
                }
                // Server totals replace the values that QMSG_LEGEND_RECRUIT replies accumulated
                // locally.
                activeTotalPickCount = (int)info.totalPickCount;
                activePurpleTime = (int)info.pickCount;
                SendNotification((int)EGMSG.QMSG_LEGEND_RECRUIT_INFO + 1, info);

                // haveActiveRecruitInfo is static, so EX_MAIN_HEROHALL goes out only on the first
                // successful legend info reply.
                if (haveActiveRecruitInfo == false)
                {
                    this.Facade.SendNotification((int)EXEGMSG.EX_MAIN_HEROHALL);
                }
                haveActiveRecruitInfo = true;
            }
        }
        if (notification.ID == (int)EGMSG.QMSG_ROLESSHOWINFO + 1)
        {
            data = notification.Body as NetEventData;
            if (data.head.uMsgErrno == 0)
            {
                NGAckRolesShowInfo info = new NGAckRolesShowInfo();
                CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(info, data.buf);
                // Role info answered for any other session is left to other handlers.
                if (info.sessionId == (uint)EGMSG.QMSG_LEGEND_RULE)
                {
                    rankRoleInfo = info.roles;
                }
            }
        }


        if (notification.ID == (int)EGMSG.QMSG_MAGICALBOX_INFO + 1)
        {
            data = notification.Body as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckMagicalBoxInfo info = new NGAckMagicalBoxInfo();
                CommonFunc.ReadMSGByStream<NGAckMagicalBoxInfo>(info, data.buf);

                magicalBoxInfo = info;

                int silverTotalNum = 0;
                // If the configured value does not parse, TryParse leaves 0 and the clamp below
                // keeps the total at 0.
                RoleBase roleBaseSilver = DBStore.instance.getRoleBase(187);
                int.TryParse(roleBaseSilver.Value, out silverTotalNum);
                mSliverTotal = silverTotalNum - (int)info.silverOneToal;
                if (mSliverTotal < 0)
                {
                    mSliverTotal = 0;
                }

                // The rare counter is derived the same way from diamRemainTimes. Example:
                // diamRemainTimes 0 gives 10.
                mMagicalNomalRemainTime = 10 - (int)info.silverRemainTimes;
                mMagicalRareRemainTime = 10 - (int)info.diamRemainTimes;

                isMagicalBoxInfoBack = true;

                // Both free-draw timers are re-armed from the new reply, and removing them first
                // stops duplicates. Each timer zeroes its seconds and refreshes the badge when it
                // fires.
                Game.GetTimeManager().RemoveCallback(MagicalSilverTimerTick);
                Game.GetTimeManager().AddCallback(MagicalSilverTimerTick, (float)magicalBoxInfo.freeSilverSeconds);
                Game.GetTimeManager().RemoveCallback(MagicalDiamTimerTick);
                Game.GetTimeManager().AddCallback(MagicalDiamTimerTick, (float)magicalBoxInfo.freeDiamSeconds);
                SetMagicalBoxPrompt();

                SendNotification((int)EGMSG.QMSG_MAGICALBOX_INFO + 1, info);
            }
        }
        if (notification.ID == (int)EGMSG.QMSG_MAGICALBOX + 1)
        {
            data = notification.Body as NetEventData;
            if (data != null && data.head.uMsgErrno == 0)
            {
                NGAckMagicalBox info = new NGAckMagicalBox();
                CommonFunc.ReadMSGByStream<NGAckMagicalBox>(info, data.buf);

                // Only the reply matching the last requested type changes the counters or is
                // broadcast.
                if (info.type == magicalBoxType)
                {
                    switch (info.type)
                    {
                        // A single silver draw takes one from the total while it is positive and
                        // counts the normal counter down. The counter wraps from 0 back to 10: a
                        // value of 1 becomes 10.
                        case (byte)ResourceMgr.ECURRENCY_TYPE.ECT_SILVER:
                            if (mSliverTotal > 0)
                            {
                                mSliverTotal--;
                            }
                            mMagicalNomalRemainTime--;
                            if (mMagicalNomalRemainTime == 0)
                            {
                                mMagicalNomalRemainTime = 10;
                            }
                            break;

                        // A ten-draw subtracts 10 from the total whenever it is above zero and
                        // leaves the normal counter as it is.
                        case (byte)ResourceMgr.ECURRENCY_TYPE.ECT_SILVERTEN:
                            if (mSliverTotal > 0)
                            {
                                mSliverTotal -= 10;
                            }
                            break;

                        // A diamond draw only moves the rare counter, with the same wrap to 10.
                        case (byte)ResourceMgr.ECURRENCY_TYPE.ECT_DIAMOND:
                            mMagicalRareRemainTime--;
                            if (mMagicalRareRemainTime == 0)
                            {
                                mMagicalRareRemainTime = 10;
                            }
                            break;
                    }
                    magicalBox = info;
                    SendNotification((int)EGMSG.QMSG_MAGICALBOX + 1, info);
                }
            }
        }
    }

    /// <summary>
    /// Comparison for ascending rank: the result is negative when a has the lower rank.
    /// </summary>
    private int SortRankawardList(TLegendRankAward a, TLegendRankAward b)
    {
        return (int)(a.rank - b.rank);
    }

    /// <summary>
    /// Recruit base 4 holds the player level needed to recruit. The result is false when that entry
    /// or PlayerProxy cannot be found.
    /// </summary>
    public bool IsOpen()
    {
        RecruitBase recruitOpen = DBStore.instance.getRecruitBase(4);
        PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (recruitOpen != null && playerProxy != null)
            return playerProxy.level >= int.Parse(recruitOpen.Value);
        else
            return false;
    }

    /// <summary>
    /// Returns 0 or 1. It is 1 only after an info reply has arrived and last_time has been zeroed,
    /// either by the server value or by ReruitCallBack.
    /// </summary>
    public int CheckRecruitUpdate()
    {
        int readyCount = 0;
        if (heroRecInfo != null)
        {
            if (isRecData == true)
            {
                if (heroRecInfo.last_time == 0)
                {
                    readyCount++;
                }
            }
        }
        return readyCount;
    }

    /// <summary>
    /// ten is narrowed to a byte. The reply comes back to HandleMSG as QMSG_HERORECRUIT + 1.
    /// </summary>
    public static void SendReqRecruit(int ten)
    {
        NGReqHeroRecruit req = new NGReqHeroRecruit();
        req.ten = (byte)ten;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqHeroRecruit>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)EGMSG.QMSG_HERORECRUIT, 4);
        stream = null;
        req = null;
    }

    /// <summary>
    /// Event variant of SendReqRecruit. Its reply comes back as QMSG_HERORECRUIT_A + 1.
    /// </summary>
    public static void SendReqEventRecruit(int ten)
    {
        NGReqEventHeroRecruit req = new NGReqEventHeroRecruit();
        req.ten = (byte)ten;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEventHeroRecruit>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)EGMSG.QMSG_HERORECRUIT_A, 4);
        stream = null;
        req = null;
    }

    /// <summary>
    /// Has no body. The reply fills heroRecInfo and arms the cooldown callback.
    /// </summary>
    public static void SendReqGetRecruitInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)EGMSG.QMSG_HERORECRUIT_INFO, 4);
    }

    /// <summary>
    /// Recruit base 20 holds an item id. The result is what ErrorCodeWnd.playerBagCheckJudge
    /// returns for that item with count 1.
    /// </summary>
    public bool RecruitVoucher()
    {
        RecruitBase voucherId = DBStore.instance.getRecruitBase(20);
        int id = int.Parse(voucherId.Value);
        return ErrorCodeWnd.playerBagCheckJudge(id, 1);
    }

    /// <summary>
    /// When the feature is open, a voucher in the bag is checked before the free recruit. Either
    /// one lights the badge.
    /// </summary>
    private bool RecruitPrompt()
    {
        if (IsOpen())
        {
            if (RecruitVoucher())
            {
                return true;
            }
            if (CheckRecruitUpdate() > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fired by TimeManager once the delay set from last_time has passed. It marks the free recruit
    /// as ready and refreshes the badge.
    /// </summary>
    private void ReruitCallBack()
    {
        heroRecInfo.last_time = 0;
        SetRecruitPrompt();
    }

    /// <summary>
    /// The flag is written into PlayerProxy first. EX_MAIN_PROMPT then carries the system type, so
    /// listeners know which badge changed.
    /// </summary>
    public void SetRecruitPrompt()
    {
        PlayerProxy pp = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        pp.ShowMainPrompt[UpdateSytemType.UP_RECRUIT] = RecruitPrompt();
        SendNotification((int)EXEGMSG.EX_MAIN_PROMPT, UpdateSytemType.UP_RECRUIT);
    }

    /// <summary>
    /// type is narrowed to a byte. The reply updates the event counters in HandleMSG.
    /// </summary>
    public static void SendReqActiveRecruit(int type)
    {
        GSTReqLegendRecruit req = new GSTReqLegendRecruit();
        req.type = (byte)type;
        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqLegendRecruit>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)EGMSG.QMSG_LEGEND_RECRUIT, 4);
        stream = null;
        req = null;
    }

    /// <summary>
    /// count is sent as the box id to claim. Success only raises a notification.
    /// </summary>
    public static void SendReqActiveRecruitReward(int count)
    {
        GSTReqLegendRecruitDropBox req = new GSTReqLegendRecruitDropBox();
        req.boxid = (uint)count;
        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqLegendRecruitDropBox>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)EGMSG.QMSG_LEGEND_DROP_BOX, 4);
        stream = null;
        req = null;
    }

    /// <summary>
    /// Its reply rebuilds the event rewards, ranking and award table, and sends EX_MAIN_HEROHALL
    /// the first time.
    /// </summary>
    public static void SendReqActiveRecruitInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)EGMSG.QMSG_LEGEND_RECRUIT_INFO, 4);
    }
    /// <summary>
    /// Function-open entry 15 holds the level needed for the magical box.
    /// </summary>
    public bool IsMagicalBoxOpen()
    {
        PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if(playerProxy.level >= DBStore.instance.getFunctionOpen(15).OpenLevel)
            return true;
		else
			return false;
    }
    /// <summary>
    /// magicalBoxType is set before sending, so the reply can be matched against this request.
    /// </summary>
    public static void SendReqMagicalBox(byte type, byte useItem)
    {
        NGReqMagicalBox req = new NGReqMagicalBox();
        req.type = type;
        magicalBoxType = type;
        req.useItem = useItem;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqMagicalBox>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (int)EGMSG.QMSG_MAGICALBOX, 4);
        stream = null;
        req = null;
    }

    public static void SendReqMagicalBoxInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)EGMSG.QMSG_MAGICALBOX_INFO, 4);
    }

    /// <summary>
    /// 判断神秘宝箱宝箱道具
    /// </summary>
    /// <returns>true为有道具，false为道具不足</returns>
    public bool MagicalBoxVoucher()
    {
        // Role base 178 holds the item id of the box voucher.
        RoleBase voucherId = DBStore.instance.getRoleBase(178);
        int id = int.Parse(voucherId.Value);
        return ErrorCodeWnd.playerBagCheckJudge(id, 1);
    }

    /// <summary>
    /// Same order as RecruitPrompt: a voucher is checked first, then the free timers from the last
    /// info reply.
    /// </summary>
    private bool MagicalBoxPrompt()
    {
        if (IsMagicalBoxOpen())
        {
            if (MagicalBoxVoucher())
            {
                return true;
            }
            if (magicalBoxInfo != null)
            {
                // Either free timer at zero or below lights up the badge. The values are those of
                // the last info reply; each timer sets its own value to zero before re-running this check.
                if (magicalBoxInfo.freeSilverSeconds <= 0)
                {
                    return true;
                }
                else if (magicalBoxInfo.freeDiamSeconds <= 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Called when the free silver delay from the last info reply runs out.
    /// </summary>
    private void MagicalSilverTimerTick()
    {
        magicalBoxInfo.freeSilverSeconds = 0;
        SetMagicalBoxPrompt();
    }

    /// <summary>
    /// Called when the free diamond delay from the last info reply runs out.
    /// </summary>
    private void MagicalDiamTimerTick()
    {
        magicalBoxInfo.freeDiamSeconds = 0;
        SetMagicalBoxPrompt();
    }

    /// <summary>
    /// Stores the badge under UP_NEWEQUIP_BOX and announces that type through EX_MAIN_PROMPT.
    /// </summary>
    public void SetMagicalBoxPrompt()
    {
        PlayerProxy pp = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        pp.ShowMainPrompt[UpdateSytemType.UP_NEWEQUIP_BOX] = MagicalBoxPrompt();
        SendNotification((int)EXEGMSG.EX_MAIN_PROMPT, UpdateSytemType.UP_NEWEQUIP_BOX);
    }

}
