/*
 * Client-side state and messaging for the world boss feature. HandleMSG routes each subscribed
 * server reply to a private handler, which decodes the payload, updates cached state and
 * re-broadcasts a notification with the same ID for views. That cached state is the base info, the
 * reward-claim map, the rank dictionary with the player's own entry, and the gift list. Public Req
 * methods serialize requests and send them to the game server. Ranking is a chain:
 * ReqWBSSDamangeRank, then AckWBSSDamangeRank collects user IDs and calls ReqRoleFormsInfo with
 * session 64000, then AckRoleFormsInfo attaches show info and sends 64009. The fight, commit and
 * base-info-based readers need AckWBossBaseInfo to have succeeded first, because they read bossid
 * from the cached base info.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

using SanGuo.Protocol;
using SanGuo.DB;

//======================WorldBoss Proxy=============
public class WorldBossProxy :NetProxy
{
    //-------------------Const---------------------

    public static string NAME ="WorldBossProxy";
    /// <summary>
    /// Each of the eight IDs in the interest list returned by ListMSGInterests has a matching case
    /// in HandleMSG, so the two lists have to be changed together.
    /// </summary>
    public WorldBossProxy() : base(NAME)
    {
        mWorldBossRankInfoDic = new Dictionary<uint, WorldBossRankInfo>();
        mAckWBSSRewardInfoDic = new Dictionary<uint, IdCount>();
        mListMSGInitersts = new List<int> { 64002, 64003, 64005, 64007, 64009, 64011, 64015, 45578 };
    }
    public bool isRecvData = false;
    public bool isShowFightReport = false;

    private List<WorldBossLevelRewardShow> uWorldBossLevelRewardShow;     //等级奖励表
    public WorldBossRankInfo SelfWorldBossRankInfo;               //自身的世界BOSS排名的数据
    private Dictionary <uint, WorldBossRankInfo> mWorldBossRankInfoDic;   //世界BOSS排名的数据
    /// <summary>
    /// ReqFightwbossBattleGround sets this to true, and a commit request or any base info reply
    /// clears it. While it is true, NtyBossBorn sends the player back to the world boss window
    /// instead of refreshing data.
    /// </summary>
    private bool isGoingtoBoss;                                           //是否是去打世界BOSS（打了之后会回世界BOSS的UI）
    /// <summary>
    /// The key is the reward id. A count of 1 means claimable (see GetWorldBossHasGift), and
    /// ReqWBSSReward writes 2 locally when a claim is sent.
    /// </summary>
    private Dictionary<uint, IdCount> mAckWBSSRewardInfoDic;      //领取奖励的数据
    private NGAckWBossBaseInfo mNGAckWBossBaseInfo;       //世界BOSS的数据
    /// <summary>
    /// Holds the next page to request. It is set to the last received pageindex + 1, reset to 0 by
    /// ReqWBSSDamangeRank(true), and set to 10086 as a stop marker.
    /// </summary>
    private uint mNowRankPage;                            //当前排名页数

    private List<IdCount> GiftList;

    /// <summary>
    /// Absolute server time, set in AckWBossBaseInfo. GetWorldBossIsOpen reports closed while
    /// serverTime is before it.
    /// </summary>
    public long NextOpenTime;                            //下一次世界BOSS开始时间

    //===================Method====================
    /// <summary>
    /// 获取当前Proxy订阅的命令监听集合
    /// </summary>
    private List<int> mListMSGInitersts;

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Body is cast with "as", so tNetData may be null, and every handler checks for that. IDs
    /// without a case are ignored.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData tNetData = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case 64002:      //世界BOSS基础信息
                {
                    AckWBossBaseInfo(tNetData);
                    break;
                }
            case 64003:       //世界BOSS出现通告
                {
                    NtyBossBorn(tNetData);
                    break;
                }
            case 64005:      //世界BOSS战斗胜利
                {           
                    AckFightwbossBattleGround(tNetData);
                    break;
                }
            case 64007:      //世界BOSS战斗胜利已收报告
                {    
                    AckFightwbossBattleCommit(tNetData);
                    break;
                }
            case 64009:             //获取世界boss伤害排名
                {
                    AckWBSSDamangeRank(tNetData);
                    break;
                }
            case 64011:                  //获取世界boss奖励
                {
                    AckWBSSReward(tNetData);
                    break;
                }
            case 64015:           //世界boss购买挑战次数
                {
                    AckWBSSBuyFightTimes(tNetData);
                    break;
                }
            case 45578:            //获取角色阵容信息
                {
                    AckRoleFormsInfo(tNetData);
                    break;
                }
        }
    }

    /// <summary>
    /// Returns true only when all checks pass: a PlayerProxy is registered, the player's level
    /// meets the threshold, NextOpenTime has been reached, and the time of day falls inside the
    /// configured window.
    /// </summary>
    public bool GetWorldBossIsOpen()
    {
        PlayerProxy tPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (tPlayerProxy == null)
            return false;
        
        // The first value of base entry 14 acts as a minimum level. For example, with a value of
        // 30, a level-29 player gets false.
        if (DBStore.instance.WorldBossBaseDic()[14].Value[0] > tPlayerProxy.playerBaseInfo.level)
        {
            return false;
        }
        if (Game.GetTimeManager().serverTime < NextOpenTime)
        {
            return false;
        }

        // Taking the value modulo 86400 gives seconds into the day, e.g. 90000 → 3600. The window
        // check is inclusive at both bounds, so with bounds 43200 and 46800, a value of 3600 is
        // closed.
        int tServerTime = Game.GetTimeManager().serverRemainTime() % (60 * 60 * 24);    //获取秒数（以天为单位）
        List<int> ntList = DBStore.instance.getWorldBossBase(1).Value;//获取世界BOSS从几点开始的秒数
        if (tServerTime < ntList[0] || tServerTime > ntList[1])
        {
            return false;
        }
        return true;
    }

    //是否有可领取的奖励
    public bool GetWorldBossHasGift()
    {
        List<IdCount> rewardList = new List<IdCount>(GetRewardInfoDic().Values);
        // Looks each entry's own id up in the same dictionary and returns true at the first count
        // of exactly 1. Claimed entries (count 2) are skipped, and an empty map gives false.
        foreach (IdCount tIdCount in mAckWBSSRewardInfoDic.Values)
        {          
            if (GetRewardInfoDic().ContainsKey(tIdCount.id) && GetRewardInfoDic()[tIdCount.id].count ==1)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps only the level-reward rows whose BossId matches the current base info. This needs
    /// mNGAckWBossBaseInfo to be loaded.
    /// </summary>
    List<WorldBossLevelRewardShow> GetListFormXML() 
    {
        List<WorldBossLevelRewardShow> bossLevelReward = new List<WorldBossLevelRewardShow>();

        foreach (WorldBossLevelRewardShow tData in DBStore.instance.WorldBossLevelRewardShowDic().Values)
        {
            if (tData.BossId == GetNGAckWBossBaseInfo().bossid)
                bossLevelReward.Add(tData);
        }

        return bossLevelReward;
    }

    //获取世界BOSS排行列表
    public List<WorldBossRankInfo> GetRankInfoList()
    {
        // Sorts a copy of the dictionary values by descending score, then writes the player's
        // 1-based position into SelfWorldBossRankInfo.Rank if their id is among them. Otherwise
        // the server-sent rank stays.
        List<WorldBossRankInfo> tRankList = new List<WorldBossRankInfo>(mWorldBossRankInfoDic.Values);
        tRankList.Sort(CompareList);
        for (int i = 0; i < tRankList.Count; i++)
        {
            if (SelfWorldBossRankInfo.Id == tRankList[i].Id)
            {
                SelfWorldBossRankInfo.Rank = (uint)(i + 1);
            }
        }

        return tRankList;
    }

    /// <summary>
    /// The parameters are swapped (b, a), so comparing a to b sorts descending. For scores 500 and
    /// 800, the 800 entry comes first.
    /// </summary>
    private int CompareList(WorldBossRankInfo b, WorldBossRankInfo a)
    {
        return (a).Score.CompareTo((b).Score);
    }

    //获取世界BOSS奖励领取信息
    public Dictionary <uint,IdCount> GetRewardInfoDic() 
    { 
        return mAckWBSSRewardInfoDic;
    }
    //获取世界BOSS基础信息
    public NGAckWBossBaseInfo GetNGAckWBossBaseInfo() 
    {
        return mNGAckWBossBaseInfo; 
    }
    //获取领取世界BOSS奖励的数据
    public List<IdCount> GetGiftList()
    {
        return GiftList;
    }
    //请求世界BOSS基础信息
    public static void ReqWBossBaseInfo()
    {
        // The request has no body, only the message ID.
        Game.GetNetManager().SendProtocolToGS(null, 64001, 4);
    }
    //世界BOSS基础信息
    private void AckWBossBaseInfo(NetEventData data)
    {
        isGoingtoBoss = false;
        if (data != null)
        {
            WorldBossProxy tWorldBossProxy = this;
            if (data.head.uMsgErrno == 0)
            {
                NGAckWBossBaseInfo tNGAckWBossBaseInfo = new NGAckWBossBaseInfo();
                CommonFunc.ReadMSGByStream(tNGAckWBossBaseInfo, data.buf);
                mNGAckWBossBaseInfo = tNGAckWBossBaseInfo;
                // For example, serverTime 1000 and remainTimeSec 600 give NextOpenTime 1600.
                NextOpenTime = Game.GetTimeManager().serverTime + mNGAckWBossBaseInfo.remainTimeSec;
                // The map is rebuilt from the server's GifList on every reply, which replaces
                // local count-2 marks from ReqWBSSReward. With duplicate ids, the last one wins.
                mAckWBSSRewardInfoDic.Clear();
                tNGAckWBossBaseInfo.GifList.ForEach(delegate(IdCount x)
                {
                    mAckWBSSRewardInfoDic[x.id] = x;
                });
                tWorldBossProxy.SendNotification(64002);
            }
            else
            {
                // On an error code the cached info is dropped, but 64002 is still sent so
                // listeners refresh. GetNGAckWBossBaseInfo then returns null.
                mNGAckWBossBaseInfo = null;
                tWorldBossProxy.SendNotification(64002);
            }
        }   
    }

    //世界BOSS出现通告
    private void NtyBossBorn(NetEventData data)
    {
        if (data != null)
        {
            // When returning from a fight, the UI is reset to the main scene with the world boss
            // window on top and a message is shown. Otherwise a successful notice triggers a fresh
            // base info request.
            if (isGoingtoBoss)
            {                
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false);
                Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true);
                ErrorCodeWnd.OpenSecondaryConfirmation("[825B34]" + Game.GetLanguageByKey("Des0xF20c"), null);
            }
            else
            if (data.head.uMsgErrno == 0)
            {
                GSNtyBossBorn tGSNtyBossBorn = new GSNtyBossBorn();
                CommonFunc.ReadMSGByStream(tGSNtyBossBorn, data.buf);
                ReqWBossBaseInfo();
            }
        }
    }
    //打世界BOSS布阵战斗
    public void ReqFightwbossBattleGround(List<uint> form)
    {
        // The flag is set before sending, so a boss-born notice that arrives during the fight
        // takes the return-to-window path. The method reads bossid, so base info must already be
        // loaded.
        isGoingtoBoss = true;
        // Logs each formation id, then copies the ids into the request in the same order.
        form.ForEach(delegate(uint x)
        {
            Debug.Log(x);
        });
        NGReqFightwbossBattleGround tNGReqFightwbossBattleGround = new NGReqFightwbossBattleGround();
        form.ForEach(delegate(uint x)
        {
            tNGReqFightwbossBattleGround.form.Add(x);
        });
        tNGReqFightwbossBattleGround.wbossid = mNGAckWBossBaseInfo.bossid;
        MemoryStream tStream = CommonFunc.GetMSGStream(tNGReqFightwbossBattleGround);
        Game.GetNetManager().SendProtocolToGS(tStream, 64004, 4);
        tStream = null;
        tNGReqFightwbossBattleGround = null;
    }
    //世界BOSS战斗胜利
    private void AckFightwbossBattleGround(NetEventData data)
    {

       if (data != null)
       {
           // Forwards the raw event data under 64005 without decoding it here.
           SendNotification(64005, data);
       }
    }
    //领取世界BOSS战报
    public void ReqFightwbossBattleCommit(byte[] buf)
    {
        // Clears the fight flag. The buffer length is stored as a ushort, so the buffer is
        // expected to stay within 65535 bytes. Like the fight request, this reads bossid from the
        // cached base info.
        isGoingtoBoss = false;
        NGReqFightwbossBattleCommit tNGReqFightwbossBattleCommit = new NGReqFightwbossBattleCommit();
        tNGReqFightwbossBattleCommit.bufLen = (ushort)buf.Length;
        tNGReqFightwbossBattleCommit.buf = buf;
        tNGReqFightwbossBattleCommit.wbossid = mNGAckWBossBaseInfo.bossid;
        MemoryStream tStream = CommonFunc.GetMSGStream(tNGReqFightwbossBattleCommit);
        Game.GetNetManager().SendProtocolToGS(tStream, 64006, 4);
        tStream = null;
        tNGReqFightwbossBattleCommit = null;

    }
    //世界BOSS战斗胜利已收报告
    private void AckFightwbossBattleCommit(NetEventData data)
    {
        if (data != null)
        {
            // Both success and error send 64007, so listeners are notified either way.
            if (data.head.uMsgErrno == 0)
            {
                NGAckFightwbossBattleCommit tNGAckFightwbossBattleCommit = new NGAckFightwbossBattleCommit();
                CommonFunc.ReadMSGByStream(tNGAckFightwbossBattleCommit, data.buf);                
                SendNotification(64007);
            }
            else
            {
                SendNotification(64007);
            }
        }
    }

    //获取世界boss伤害排名
    public void ReqWBSSDamangeRank(bool bol = false)
    {
        NGReqWBSSDamangeRank tNGReqWBSSDamangeRank = new NGReqWBSSDamangeRank();
        // Passing true restarts from page 0 with an empty dictionary. Otherwise paging continues
        // from mNowRankPage.
        if (bol)
        {
            mWorldBossRankInfoDic.Clear();
            mNowRankPage = 0;   //强制清空后当前页面重新归0
        }
        // Once the end marker is set, nothing is sent until a call with true resets it.
        if (mNowRankPage == 10086)  //如果当前页=10086了就不往后翻了
        {
            return;
        }
        tNGReqWBSSDamangeRank.pageindex = mNowRankPage;
        MemoryStream tStream = CommonFunc.GetMSGStream(tNGReqWBSSDamangeRank);
        Game.GetNetManager().SendProtocolToGS(tStream, 64008, 4);
        tStream = null;
        tNGReqWBSSDamangeRank = null;
    }
    //获取世界boss伤害排名
    private void AckWBSSDamangeRank(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckWBSSDamangeRank tNGAckWBSSDamangeRank = new NGAckWBSSDamangeRank();
                List<RoleFormReqForms> uids = new List<RoleFormReqForms>();
                CommonFunc.ReadMSGByStream(tNGAckWBSSDamangeRank, data.buf);
                // For example, when page 2 is received, the next request asks for page 3.
                mNowRankPage = tNGAckWBSSDamangeRank.pageindex + 1;

                //自身数据处理
                PlayerProxy tPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                // Finds the player's own entry by userID and stores it with the server's rank. It
                // queues that id for show info, then removes the entry so it doesn't go into the
                // shared dictionary. The loop breaks after the first match.
                for (int i = 0; i < tNGAckWBSSDamangeRank.getstarrank.Count; i++)
                {
                    if (tNGAckWBSSDamangeRank.getstarrank[i].uid == tPlayerProxy.playerBaseInfo.userID)  //找到自己
                    {
                        WorldBossRankInfo tRankInfo = new WorldBossRankInfo();
                        tRankInfo.Id = tNGAckWBSSDamangeRank.getstarrank[i].uid;
                        tRankInfo.Score = tNGAckWBSSDamangeRank.getstarrank[i].score;
                        tRankInfo.Rank = tNGAckWBSSDamangeRank.getstarrank[i].rank;
                        SelfWorldBossRankInfo = tRankInfo;
                        RoleFormReqForms tRoleFormReqForms = new RoleFormReqForms();
                        tRoleFormReqForms.dwUserId = tRankInfo.Id;
                        uids.Add(tRoleFormReqForms);
                        tNGAckWBSSDamangeRank.getstarrank.RemoveAt(i);
                        break;
                    }
                }

                // A uid that is already known only gets its score updated, with no new show-info
                // request. New uids are added and queued, except uid 0.
                tNGAckWBSSDamangeRank.getstarrank.ForEach(delegate(TWBSSDamageRank x)
                {
                    if (mWorldBossRankInfoDic.ContainsKey(x.uid))
                    {
                        mWorldBossRankInfoDic[x.uid].Score = x.score;
                    }
                    else
                    {
                        WorldBossRankInfo tInfo = new WorldBossRankInfo();
                        tInfo.Id = x.uid;
                        tInfo.Score = x.score;
                        mWorldBossRankInfoDic[x.uid] = tInfo;

                        RoleFormReqForms tForms = new RoleFormReqForms();              
                        tForms.dwUserId = x.uid;
                        if (tForms.dwUserId != 0)
                            uids.Add(tForms);
                    }
                 
                });
                // The count is taken after the player's own entry was removed. A page after the
                // first with at most one entry marks the end, and no role request or 64009
                // notification follows for it. For example, page 3 with one entry sets
                // mNowRankPage to 10086.
                if (tNGAckWBSSDamangeRank.getstarrank.Count <= 1 && tNGAckWBSSDamangeRank.pageindex != 0)   //伤害为0的玩家不显示
                {
                    mNowRankPage = 10086;   //为0或者1则今日没有数据（没打boss的人）
                }
                else
                    ReqRoleFormsInfo(64000, uids, 1);   //返回的所有ID   
            }
        }
    }
    //获取角色阵容信息
    static void ReqRoleFormsInfo(uint dwSessionId , List<RoleFormReqForms> forms , byte byShowInfoOnly = 0)
    {
        // Copies each requested user into the request. The session id and the show-info-only flag
        // are sent as given.
        NGReqRoleFormsInfo tNGReqRoleFormsInfo = new NGReqRoleFormsInfo();
        tNGReqRoleFormsInfo.dwSessionId = dwSessionId;
        tNGReqRoleFormsInfo.byShowInfoOnly = byShowInfoOnly;
        for (int i = 0; i < forms.Count; i++)
        {
            tNGReqRoleFormsInfo.vecUserId.Add(forms[i]);
        }

        MemoryStream tStream = CommonFunc.GetMSGStream(tNGReqRoleFormsInfo);
        Game.GetNetManager().SendProtocolToGS(tStream, 45577, 4);
        tNGReqRoleFormsInfo = null;
        tStream = null;
    }
    private void AckRoleFormsInfo(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckRoleFormsInfo tNGAckRoleFormsInfo = new NGAckRoleFormsInfo();
                CommonFunc.ReadMSGByStream(tNGAckRoleFormsInfo, data.buf);
                // Only replies tagged 64000 are handled. The player's own info goes to
                // SelfWorldBossRankInfo, and other users are looked up in the dictionary filled by
                // AckWBSSDamangeRank.
                if (tNGAckRoleFormsInfo.dwSessionId == 64000)   //伤害排名信息
                {   
                    tNGAckRoleFormsInfo.vecShowInfoWithForms.ForEach(delegate(ShowInfoWithFormsList x)
                    {
                        if (SelfWorldBossRankInfo != null && SelfWorldBossRankInfo.Id == x.dwUserId)
                            SelfWorldBossRankInfo.info = x.showInfo;
                        else
                            mWorldBossRankInfoDic[x.dwUserId].info = x.showInfo;
                    });
                    SendNotification(64009);
                }
            }
        }
    }
    //获取伤害达到的奖励
    public void ReqWBSSReward(List<uint> lv)
    {
        NGReqWBSSReward tNGReqWBSSReward = new NGReqWBSSReward();
        lv.ForEach(delegate(uint x)
        {
            tNGReqWBSSReward.lv.Add(x);
        });
        // Each requested level is marked claimed (count 2) before the send, so GetWorldBossHasGift
        // stops reporting it right away. The next base info reply replaces these marks with server
        // data.
        tNGReqWBSSReward.lv.ForEach(delegate(uint x)
        {
            IdCount idCount = new IdCount();       
            idCount.id = x;
            idCount.count = 2;  //已领取
            mAckWBSSRewardInfoDic[x]=idCount;
        });
        MemoryStream tStream = CommonFunc.GetMSGStream(tNGReqWBSSReward);
        Game.GetNetManager().SendProtocolToGS(tStream, 64010, 4);
        tStream = null;
        tNGReqWBSSReward = null;

    }
    //获取伤害达到的奖励
    private void AckWBSSReward(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckWBSSReward tNGAckWBSSReward = new NGAckWBSSReward();
                CommonFunc.ReadMSGByStream(tNGAckWBSSReward, data.buf);
                // Replaces the previous gift list with the server's reward list, which GetGiftList
                // then returns.
                GiftList = tNGAckWBSSReward.reward;
                SendNotification(64011);
            }
        }
    }
    //世界boss购买挑战次数
    public void ReqWBSSBuyFightTimes()
    {
        GSTReqWBSSBuyFightTimes tGSTReqWBSSBuyFightTimes = new GSTReqWBSSBuyFightTimes();
        // Each call buys exactly one attempt.
        tGSTReqWBSSBuyFightTimes.buytimes = 1;
        MemoryStream tStream = CommonFunc.GetMSGStream(tGSTReqWBSSBuyFightTimes);
        Game.GetNetManager().SendProtocolToGS(tStream, 64014, 4);
        tStream = null;
        tGSTReqWBSSBuyFightTimes = null;

    }
    //世界boss购买挑战次数
    private void AckWBSSBuyFightTimes(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                NGAckWBSSBuyFightTimes tNGAckWBSSBuyFightTimes = new NGAckWBSSBuyFightTimes();
                CommonFunc.ReadMSGByStream(tNGAckWBSSBuyFightTimes, data.buf);
                // The cached counts are incremented locally by one rather than read from the
                // reply. This requires base info to be loaded.
                mNGAckWBossBaseInfo.remainfightcount += 1;
                mNGAckWBossBaseInfo.buytimes += 1;
                SendNotification(64015);
            }

        }
    }


    //---------------Data Struct-------------------

    public class WorldBossRankInfo
    {
        public uint Id;
        public uint Score;
        /// <summary>
        /// For the player's own entry this comes from the server and may be recomputed by
        /// GetRankInfoList. Other entries keep the default value.
        /// </summary>
        public uint Rank;
        /// <summary>
        /// Stays null until AckRoleFormsInfo fills it from the session-64000 reply.
        /// </summary>
        public RoleShowInfo info;
    }
}
