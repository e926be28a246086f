/*
 * Keeps the client-side state of the hero trial mode and exchanges trial messages with the game
 * server. HandleMSG picks a branch by reply id, parses the reply, updates the cached tollgate,
 * own-hero or enemy data, and then either notifies listeners or sends follow-up requests. Enemy
 * details take two round trips: the item-detail reply fills mTrialEnemyHero and requests the roles
 * form, whose session-1 reply supplies the line-up. The static senders serialize a request and
 * hand it to the network manager. SendReqTrialsSetCamp records the chosen ids in the static
 * heroTrailCamp, which the set-camp reply then applies to the own-hero dictionary.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;
using Cmd = MsgID;
using System.IO;
using SanGuo.DB;


public class HeroTrialProxy : NetProxy {
    public static string NAME = "HeroTrialProxy";

    public HeroTrialProxy() : base(NAME)
    {
    }
    public bool isInfoUpdata { get { return mIsInfoUpdata; } }

    /// <summary>
    /// Cleared to false by each successful AckTrials reply; other code may set it through this
    /// setter.
    /// </summary>
    public bool isCombating { get { return mIsCombating; } set { mIsCombating = value; } }

    /// <summary>
    /// Returns the live dictionary itself; its keys are the same hero ids used by
    /// HeroProxy.HeroDataDic.
    /// </summary>
    public Dictionary<ulong, TrialOneselfHero> trialOneselfHeroList { get {return mTrialOneselfHeroList;} }

    /// <summary>
    /// HandleTrialEnemyHeroList replaces this object on every item-detail reply, so a reference
    /// taken earlier stops tracking updates.
    /// </summary>
    public TrialEnemyHero trialEnemyHero { get { return mTrialEnemyHero; } }

    private bool mIsInfoUpdata;

    private bool mIsCombating;

    private Dictionary<ulong, TrialOneselfHero>     mTrialOneselfHeroList = new Dictionary<ulong, TrialOneselfHero>();

    // Empty until a trial enemy's details arrive: the invasion's formation reads it as well.
    private TrialEnemyHero                          mTrialEnemyHero = new TrialEnemyHero();

    private Dictionary<ulong, TTrialsAttr>          trialEnemyHeroList = new Dictionary<ulong, TTrialsAttr>();

    /// <summary>
    /// Null until the first successful AckTrials reply; the rest, battle-ground and relive branches
    /// read it.
    /// </summary>
    public TrialTollgate trialTollgate;

    /// <summary>
    /// Static, so every instance shares it; SendReqTrialsSetCamp replaces it and SaveHeroTrialsCamp
    /// reads it when the server confirms the camp.
    /// </summary>
    static List<ulong> heroTrailCamp = new List<ulong>();

    /// <summary>
    /// isTrial is set once the hero appears in a store-data list, isBattle while it is listed with
    /// nonzero HP, and isDie when its HP is zero.
    /// </summary>
    public class TrialOneselfHero
    {
        public bool isTrial;

        public bool isBattle;

        public bool isDie;

        public int dieTime;

        public RecruitHero heroData = new RecruitHero();

        public TTrialsAttr tTrialsAttr = new TTrialsAttr();
    }

    public class TrialEnemyHero
    {
        public ulong unUserID;                     //玩家ID

        public int nLevel;                         //玩家等级

        public int nZone;                          //玩家所在区服

        public int unZoneRank;                    //玩家所在区服排名

        public int nVipLevel;                     //vip等级

        public int unBattlePower;                 //玩家战斗力

        public int unSpeed;                       //阵营速度
        
        public uint unTid;                        //玩家所选阵营ID

        public int mountTid;                        //玩家所选的坐骑ID

        public string name = string.Empty;

        public List<TTrialsAttr> campHeroTIDList = new List<TTrialsAttr>();          //玩家阵营英雄列表

        /// <summary>
        /// Filled only when the session-1 roles-form reply arrives, after the item-detail reply
        /// that fills the other fields.
        /// </summary>
        public NGAckRolesFormInfo campHeroList = new NGAckRolesFormInfo();
    }

    /// <summary>
    /// Built anew from each NGAckTrials; it derives the stage count, the current enemy and the
    /// prize-box state from the raw reply.
    /// </summary>
    public class TrialTollgate
    {
        public int                  nHistoryCount;                    //玩家爬塔历史次数

        public int                  unDropBoxID;                      //奖励宝箱ID

        public int                  tollgateCount;                    //当前关卡数

        public ulong                currentEmeny;                     //当前敌人UserID

        /// <summary>
        /// Stays true only when no record has an nState other than 1, which includes an empty
        /// record list.
        /// </summary>
        public bool                 accomplish = true;                //当前关卡数是否已完成

        public uint                 campTitle;

        public int                  nZone;                          //玩家所在区服

        public int                  unZoneRank;                    //玩家所在区服排名

        public int                  freeReliveUsedCount;

        public int                  reliveCount;

        public int                  friendCount;

        public NGAckTrials          trialsInfo;

        public List<TTrialsRecod>   trialsRecordList = new List<TTrialsRecod>();

        public DropPrizeBox         box = new DropPrizeBox();

        public TrialTollgate(NGAckTrials info)
        {
            trialsInfo = info;
            trialsRecordList = info.TrialsRecordList;
            nHistoryCount = info.nHistoryCount;
            unDropBoxID = (int)info.unDropBoxID;
            freeReliveUsedCount = info.nFreeReliveUsedCount;
            // Integer division by the value of role-base entry 56, e.g. nHistoryCount 7 with a
            // value of 3 gives 2; a value of 0 throws DivideByZeroException and a non-numeric one
            // throws FormatException.
            tollgateCount = nHistoryCount/int.Parse(DBStore.instance.getRoleBase(56).Value);
            nZone = info.nZone;
            unZoneRank = (int)info.unZoneRank;
            reliveCount = info.reliveNum;
            friendCount = info.nhelpCount;

            // The first record whose nState is not 1 becomes the current enemy and later records
            // are not examined; if none qualifies, currentEmeny stays 0 and campTitle stays 0.
            for (int i = 0; i < info.TrialsRecordList.Count; i++)
            {
                if (info.TrialsRecordList[i].nState != 1)
                {
                    currentEmeny = info.TrialsRecordList[i].unUserID;
                    campTitle = info.TrialsRecordList[i].unCampTitle;
                    accomplish = false;
                    break;
                }
            }

            box.box = DBStore.instance.getDropbox(unDropBoxID);

            // Box state table: an unfinished stage gives CLOSE; a finished one with nBoxState 0
            // gives OPEN; a nonzero nBoxState gives Cleared when tollgateCount is 3 and PASS
            // otherwise.
            if (accomplish)
            {
                if (info.nBoxState != 0)
                {
                    if (tollgateCount != 3)
                    {
                        box.openSate = DropPrizeBox.OpenSate.PASS;
                    }
                    else
                    {
                        box.openSate = DropPrizeBox.OpenSate.Cleared;
                    }
                }
                else
                {
                    box.openSate = DropPrizeBox.OpenSate.OPEN;
                }
            }
            else
            {
                box.openSate = DropPrizeBox.OpenSate.CLOSE;
            }
        }

        public bool isSweepNum()
        {
            // True whenever the reply's sweetcount is nonzero, negative values included.
            return trialsInfo.sweetcount!=0;
        }

        public bool isSweepRecod()
        {
            // Same divisor as tollgateCount, e.g. lasttpoint 7 with a value of 3 gives 2, which
            // exceeds a tollgateCount of 1, so the result is true.
            int sweetNum = (int)trialsInfo.lasttpoint / int.Parse(DBStore.instance.getRoleBase(56).Value);
            return sweetNum > tollgateCount;
        }

        public bool isLastSweepRecod()
        {
            // With a value of 3 this needs lasttpoint of at least 6.
            return (int)trialsInfo.lasttpoint >= int.Parse(DBStore.instance.getRoleBase(56).Value)*2;
        }

        public bool ISSweep()
        {
            // All three checks must hold; && stops at the first false one.
            return isSweepNum() && isSweepRecod() && isLastSweepRecod();
        }
    }

    public class DropPrizeBox
    {
        public Dropbox box;

        public int needStar;

        public OpenSate openSate;

        /// <summary>
        /// The TrialTollgate constructor sets CLOSE, PASS, OPEN or Cleared; CUT, and Cleared at
        /// tollgate 3, are set by the AckTrialsRest branch.
        /// </summary>
        public enum OpenSate
        {
            CLOSE = 0,

            PASS = 1,

            OPEN = 2,
            
            CUT = 3,

            Cleared = 4
        }
        
    }
     
     

    public bool IsOpen()
    {
        bool isOpen = false;

        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        return isOpen;
    }
    /// <summary>
    /// HandleMSG receives only the ids in the list below.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    // The server answers each request under its paired reply id (NET_ID_DEFINE).
    List<int> mListMSGInitersts = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckTrials,
        (int)NET_ID_DEFINE.ID.AckOpenBox,
        (int)NET_ID_DEFINE.ID.AckTrialsRest,
        (int)NET_ID_DEFINE.ID.AckTrialsBattleSubmit,
        (int)NET_ID_DEFINE.ID.AckTrialsStoreData,
        (int)NET_ID_DEFINE.ID.AckTrialsItemDetail,
        (int)NET_ID_DEFINE.ID.AckTrialsSetCamp,
        // The fight's report goes to BattleScene (NotiConst.ACK_TRIALS_FIGHT); this one answers nothing.
        (int)Cmd.MSG_TRIALS_BATTLE_GROUND,
        (int)NET_ID_DEFINE.ID.AckGetTRialsCampHistoryList,
        (int)Cmd.MSG_GET_CAMP_MODEL,
        (int)Cmd.MSG_QUERY_ROLES_FORM_INFO,
        (int)NET_ID_DEFINE.ID.AckBuyRelive,
        (int)NET_ID_DEFINE.ID.AckTrialsReliveHero,
        (int)NET_ID_DEFINE.ID.AckTrialsSweet
    };

    /// <summary>
    /// evt is the raw reply; each parsing branch reads evt.head first, and the camp-model branch
    /// forwards the body unchanged.
    /// </summary>
    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        NetEventData evt = notification.Body as NetEventData;

        // 服务器返回试炼列表
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrials)
        {
            // On error this sends the numeric notification 1245187 and leaves the previous
            // trialTollgate in place.
            if(evt.head.uMsgErrno!=0)
            {
                ((INotifier)Facade).SendNotification(1245187);
                return;
            }

            mIsCombating = false;



            NGAckTrials info = new NGAckTrials();

            CommonFunc.ReadMSGByStream<NGAckTrials>(info, evt.buf);

            // Replaces the whole tollgate object, so fields changed locally since the last reply,
            // such as reliveCount or a CUT box state, are lost.
            trialTollgate = new TrialTollgate(info);

            // On this path MSG_TRIALS is not sent; the type-2 request is answered by another
            // AckTrials that rebuilds trialTollgate and comes back through this same test.
            if ( trialTollgate.tollgateCount != 3 && trialTollgate.box.openSate == DropPrizeBox.OpenSate.PASS)
            {
                HeroTrialProxy.SendReqHeroTrials(2);
                PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                SendReqTrialsStoreData(player.playerBaseInfo.userID);
            }
            else
            {
                SendNotification((int)Cmd.MSG_TRIALS);
            }
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsItemDetail)
        {
            if (evt.head.uMsgErrno != 0)
                return;
            NGAckTrialsItemDetail data = new NGAckTrialsItemDetail();
            CommonFunc.ReadMSGByStream<NGAckTrialsItemDetail>(data, evt.buf);

            // Listeners get MSG_TRIALS_ITEM_DETAIL only once the roles-form reply that this call
            // requests has arrived.
            HandleTrialEnemyHeroList(data);
        }
        // 服务器返回己方阵容列表
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsStoreData)
        {
            if (evt.head.uMsgErrno != 0)
                return;

            NGAckTrialsStoreData data = new NGAckTrialsStoreData();
            CommonFunc.ReadMSGByStream<NGAckTrialsStoreData>(data, evt.buf);


            // The dictionary is not cleared here, so this reply merges into whatever the last
            // camp-history reply left.
            HandleTrialOneselfHeroList(data.vecAttr);
            SendNotification((int)Cmd.MSG_TRIALS_STORE_DATA);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetTRialsCampHistoryList)
        { 
            if( evt.head.uMsgErrno != 0)
                return;

            NGAckGetTrialsCampHistoryList data = new NGAckGetTrialsCampHistoryList();
            CommonFunc.ReadMSGByStream<NGAckGetTrialsCampHistoryList>(data, evt.buf);

            // After the clear only heroes named in the history remain; if the store-data reply
            // requested alongside arrives later, it adds every other owned hero back.
            mTrialOneselfHeroList.Clear();
            
            HandleTrialOnnselfHeroDieList(data.vecCampHistroyList);
            SendNotification((int)Cmd.MSG_TRIALGETCAMPOHISTORYLIST);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsBattleSubmit)
        {
            if (evt.head.uMsgErrno != 0)
                return;
            // A confirmed submit refreshes basic info, camp history and store data in that order;
            // each reply goes through its own branch.
            HeroTrialProxy.SendReqHeroTrials(1);
            PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            SendReqGetTRialsCampHistoryList();
            SendReqTrialsStoreData(player.playerBaseInfo.userID);
        }
        // 刮开宝箱
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsRest)
        {
            if (evt.head.uMsgErrno != 0)
                return;

            // The payloads 3 and 4 are the same numbers as the CUT and Cleared enum values set
            // just before them.
            if (trialTollgate.tollgateCount != 3)
            {
                trialTollgate.box.openSate = DropPrizeBox.OpenSate.CUT;
                SendNotification((int)Cmd.MSG_TRIALACOUNTREST, 3);
            }
            else
            {
                trialTollgate.box.openSate = DropPrizeBox.OpenSate.Cleared;
                SendNotification((int)Cmd.MSG_TRIALACOUNTREST, 4);
            }
        }
        else if (notification.ID == (int)Cmd.MSG_TRIALS_BATTLE_GROUND)
        {
            if (evt.head.uMsgErrno != 0)
                return;
            PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The reply is answered by requesting the battle ground against the enemy chosen by
            // the TrialTollgate constructor.
            SendReqTrialsBattleGround(trialTollgate.currentEmeny);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsSetCamp)
        {
            if (evt.head.uMsgErrno != 0)
                return;

            // Applies the ids that the last SendReqTrialsSetCamp stored in heroTrailCamp.
            SaveHeroTrialsCamp();
        }
        else if (notification.ID == (int)Cmd.MSG_GET_CAMP_MODEL)
        {
            // Forwarded under the same id with no error check.
            SendNotification(notification.ID, notification.Body);
        }
        else if (notification.ID == (int)Cmd.MSG_QUERY_ROLES_FORM_INFO)
        {
            if (evt.head.uMsgErrno != 0)
                return;

            NGAckRolesFormInfo Info = new NGAckRolesFormInfo();

            CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(Info, evt.buf);
            // The reply serves every line-up request: the trial's carries session 1.
            if (Info.sessionId != 1)
                return;

            // Overwrites the line-up on the current mTrialEnemyHero, which is the object made by
            // the latest item-detail reply.
            HandleTrialEnemyDataHeroList(Info);
            
            SendNotification((int)Cmd.MSG_TRIALS_ITEM_DETAIL);
        }
        // 服务器返回复活英雄信息
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsReliveHero)
        {
            if (evt.head.uMsgErrno != 0)
                return;

            NGAckTrialsReliveHero data = new NGAckTrialsReliveHero();

            CommonFunc.ReadMSGByStream<NGAckTrialsReliveHero>(data, evt.buf);

            // The hero id is cast to int here and back to ulong inside HandleTrialReliveHero.
            HandleTrialReliveHero((int)data.heroID);
            SendNotification((int)Cmd.MSG_TRIALS_RELIVE_HERO);
        }
        // sweet refresh;
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsSweet)
        {
            if (evt.head.uMsgErrno != 0)
                return;

            NGAckTrialsSweet data = new NGAckTrialsSweet();
            CommonFunc.ReadMSGByStream<NGAckTrialsSweet>(data, evt.buf);

            // The reward list is passed on as the notification body without being stored.
            SendNotification((int)Cmd.MSG_TRIALS_SWEET, data.rewardList);
        }
    }
    
    /// <summary>
    /// Every hero in the dictionary gets both flags true when its id is in heroTrailCamp and false
    /// otherwise; ids in heroTrailCamp with no dictionary entry change nothing.
    /// </summary>
    void SaveHeroTrialsCamp()
    {
        foreach (KeyValuePair<ulong, TrialOneselfHero> camp in mTrialOneselfHeroList)
        {
            if (heroTrailCamp.Contains(camp.Key))
            {
                camp.Value.isBattle = true;
                camp.Value.isTrial = true;
            }
            else
            {
                camp.Value.isTrial = false;
                camp.Value.isBattle = false;
            }
        }
    }
    /// <summary>
    /// Requet hero trials.
    ///1--基本信息
    ///2--宝箱信息
    /// </summary>
    /// <param name="type">Type.</param>
    public static void SendReqHeroTrials(byte type)
    {
        NGReqTrials msg = new NGReqTrials();
        msg.nType = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTrials>(msg);
        // Every sender in this class passes 4 as the last argument.
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIALS, 4);
        msg = null;
        stream = null;
    }

    public static void SendReqGetTRialsCampHistoryList()
    {
        // Sends no body; the reply AckGetTRialsCampHistoryList clears and rebuilds the own-hero
        // dictionary.
        Game.GetNetManager().SendProtocolToGS(null, (int)Cmd.MSG_TRIALGETCAMPOHISTORYLIST, 4);
    }
    /// <summary>
    /// 通关后刮开宝箱重置当前进度
    /// </summary>
    public static void SendTrialsRest()
    {
        // The reply AckTrialsRest sets the box to CUT, or to Cleared at tollgate 3.
        Game.GetNetManager().SendProtocolToGS(null, (int)Cmd.MSG_TRIALACOUNTREST, 4);
    }

    public static void SendReqTrialsItemDetial(ulong uid)
    {
        NGReqTrialsItemDetail msg = new NGReqTrialsItemDetail();
        msg.unEnemyUserID = uid;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTrialsItemDetail>(msg);
        // The reply AckTrialsItemDetail fills mTrialEnemyHero and triggers the roles-form request.
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIALS_ITEM_DETAIL, 4);
        msg = null;
        stream = null;
    }
    
    public static void SendReqTrialsBattleGround(ulong uid)
    {
        NGReqTrialsBattleGround msg = new NGReqTrialsBattleGround();
        msg.unEnemyUserID = uid;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTrialsBattleGround>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIALS_BATTLE_GROUND, 4);
        msg = null;
        stream = null;
    }

    /// <summary>
    /// Sends the req trials battle submit.
    /// 
    /// <param name="type">Type.</param>
    /// <param name="chapterID">Chapter I.</param>
    /// <param name="buff">Buff.</param>
    /// </summary>
    public static void SendReqTrialsBattleSubmit(uint type,uint chapterID, byte[] buff)
    {
        NGReqTrialsBattleSubmit msg = new NGReqTrialsBattleSubmit();
        msg.buff = buff;
        msg.buffLen = (ushort)buff.Length;
        msg.unEnemyUserID = chapterID;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTrialsBattleSubmit>(msg);
        // The reply AckTrialsBattleSubmit triggers the three refresh requests.
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIALSUBMIT, 4);
        stream = null;
        msg = null;
    }

    /// <summary>
    /// 请求己方阵容列表信息
    /// </summary>
    /// <param name="uid">Uid.</param>
    public static void SendReqTrialsStoreData(ulong uid)
    {
        NGReqTrialsStoreData msg = new NGReqTrialsStoreData();
        msg.unUserID = uid;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTrialsStoreData>(msg);
        // The reply AckTrialsStoreData merges the list into the own-hero dictionary and sends
        // MSG_TRIALS_STORE_DATA.
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIALS_STORE_DATA, 4);
        msg = null;
        stream = null;
    }
    /// <summary>
    /// set the camp of the trials;
    /// </summary>
    /// <param name="uid">Uid.</param>
    public static void SendReqTrialsSetCamp(ulong[] uid)
    {
        // The list is replaced before sending, so the confirmation applies the latest selection;
        // an empty array clears it and the confirmation then marks every hero as out of the camp.
        heroTrailCamp = new List<ulong>();
        NGReqTrialsSetCamp msg = new NGReqTrialsSetCamp();
        for (int i = 0; i < uid.Length; i++)
        {
            // The message carries each id cast unchecked to uint, while heroTrailCamp keeps the
            // full ulong that SaveHeroTrialsCamp compares.
            msg.userCamp.Add((uint)uid[i]);
            heroTrailCamp.Add(uid[i]);
        }

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTrialsSetCamp>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIAISETCAMPO, 4);
        msg = null;
        stream = null;
    }

    public static void SendReqTrialOpenBox(int id)
    {
        NGReqOpenBox msg = new NGReqOpenBox();
        // A negative id wraps under the unchecked cast to uint.
        msg.unBoxID = (uint)id;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqOpenBox>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIALGETBOX, 4);
        msg = null;
        stream = null;
    }

    /// <summary>
    /// 请求购买次数
    /// </summary>
    /// <param name="sum">Sum.</param>
    public static void SendReqBuyRelive(int sum)
    {
        NGReqBuyRelive msg = new NGReqBuyRelive();
        // Unchecked cast to ushort, so e.g. 70000 is sent as 4464.
        msg.nBuyCount = (ushort)sum;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqBuyRelive>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_BUY_RELIVE, 4);
        msg = null;
        stream = null;
    }

    /// <summary>
    /// 请求复活英雄
    /// </summary>
    /// <param name="heroID">Hero I.</param>
    public static void SendReqTrialsReliveHero(uint heroID)
    {
        NGReqTrialsReliveHero msg = new NGReqTrialsReliveHero();
        msg.heroID = heroID;

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqTrialsReliveHero>(msg);
        // The reply AckTrialsReliveHero restores the hero's HP and anger from its hero properties.
        Game.GetNetManager().SendProtocolToGS(stream, (int)Cmd.MSG_TRIALS_RELIVE_HERO, 4);
        stream = null;
        msg = null;
    }

    /// <summary>
    /// 请求扫荡刷新
    /// </summary>
    public static void SendReqTrialsSweet()
    {
        // The reply AckTrialsSweet forwards its reward list to listeners.
        Game.GetNetManager().SendProtocolToGS(null, (int)Cmd.MSG_TRIALS_SWEET, 4);
    }

    /// <summary>
    /// The first pass adds every owned hero that is not yet in the dictionary, with HP and anger
    /// copied from its properties; the second pass overwrites the status of the heroes named in
    /// infoList.
    /// </summary>
    private void HandleTrialOneselfHeroList(List<TTrialsAttr> infoList)
    {
        HeroProxy proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        //如果试炼阵容列表中没有的英雄，自己创建信息
        Dictionary<ulong, RecruitHero>.Enumerator itr = proxy.HeroDataDic.GetEnumerator();

        for (; itr.MoveNext(); )
        {
            uint hp = 0;
            uint.TryParse(DBStore.instance.getTrialBase(10).Value, out hp);
            // Existing entries are skipped, so the flags and HP left by earlier replies survive
            // this pass.
            if (!mTrialOneselfHeroList.ContainsKey(itr.Current.Key))
            {
                TrialOneselfHero oneHero = new TrialOneselfHero();
                oneHero.heroData = itr.Current.Value;
                oneHero.isTrial = false;
                oneHero.isBattle = false;

                oneHero.tTrialsAttr.nAnger = (uint)itr.Current.Value.AllProperty[CommonDefine.HeroProperty.Anger];
                oneHero.tTrialsAttr.nCurHp = (uint)itr.Current.Value.AllProperty[CommonDefine.HeroProperty.HP];
                oneHero.tTrialsAttr.nOriHp = (uint)itr.Current.Value.AllProperty[CommonDefine.HeroProperty.HP];
                mTrialOneselfHeroList.Add(itr.Current.Key, oneHero);
            }
        }

        
        //如果试炼阵容列表中有该英雄，则更新英雄状态
        for (int i = 0; i < infoList.Count; i++)
        {
           
            // Entries for heroes not in the dictionary are ignored, and nOriHp is not changed for
            // the entries that are updated.
            if (mTrialOneselfHeroList.ContainsKey(infoList[i].unHeroTid))
            {
                mTrialOneselfHeroList[infoList[i].unHeroTid].isTrial = true;
                // Nonzero HP sets trial, battle and alive; zero HP keeps isTrial but sets isBattle
                // false and isDie true.
                if (infoList[i].nCurHp != 0)
                {
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isBattle = true;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isTrial = true;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isBattle = true;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isDie = false;
                }
                else
                {
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isBattle = false;
                    mTrialOneselfHeroList[infoList[i].unHeroTid].isDie = true;
                }
                mTrialOneselfHeroList[infoList[i].unHeroTid].tTrialsAttr.npos = infoList[i].npos;
                mTrialOneselfHeroList[infoList[i].unHeroTid].tTrialsAttr.nCurHp = infoList[i].nCurHp;
                mTrialOneselfHeroList[infoList[i].unHeroTid].tTrialsAttr.nAnger = infoList[i].nAnger;
            }
        }
    }
    /// <summary>
    /// Called right after the dictionary is cleared, so the first branch only matches an id
    /// repeated in the history, where the later record wins; the second branch skips ids that
    /// HeroProxy does not own.
    /// </summary>
    private void HandleTrialOnnselfHeroDieList(List<TTrialsCampHistory> info)
    {
        Dictionary<int, HeroBase> heroInfoBase = DBStore.instance.HeroBaseDic();
        HeroProxy proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        for (int i = 0; i < info.Count; i++ )
        {
            if (mTrialOneselfHeroList.ContainsKey(info[i].unHeroID))
            {
                mTrialOneselfHeroList[info[i].unHeroID].tTrialsAttr.nAnger = info[i].unAnger;
                mTrialOneselfHeroList[info[i].unHeroID].tTrialsAttr.nCurHp = info[i].unCurHP;
                if (info[i].unCurHP == 0)
                {
                    mTrialOneselfHeroList[info[i].unHeroID].isDie = true;
                }
                else 
                {
                    mTrialOneselfHeroList[info[i].unHeroID].isDie = false;
                }
                
            }
            else if(proxy.HeroDataDic.ContainsKey(info[i].unHeroID))//如果英雄没上阵,添加英雄阵亡
            {
                // Added with isTrial and isBattle false; the next store-data reply sets them.
                TrialOneselfHero oneHero = new TrialOneselfHero();
                oneHero.heroData = proxy.GetRecruitHero(info[i].unHeroID);
                oneHero.isTrial = false;
                oneHero.isBattle = false;
                oneHero.tTrialsAttr.nAnger = info[i].unAnger;
                oneHero.tTrialsAttr.nCurHp = info[i].unCurHP;
                // nOriHp is the hero's full HP property, while nCurHp keeps the HP from the
                // history.
                oneHero.tTrialsAttr.nOriHp = (uint)proxy.GetRecruitHero(info[i].unHeroID).AllProperty[CommonDefine.HeroProperty.HP];
                if (info[i].unCurHP == 0)
                {
                    oneHero.isDie = true;
                }
                else
                {
                    oneHero.isDie = false;
                }
                mTrialOneselfHeroList.Add(info[i].unHeroID, oneHero);
            }
        }
    }

    /// <summary>
    /// Builds a new enemy object rather than updating the old one, then requests the roles form for
    /// this user id cast to uint.
    /// </summary>
    private void HandleTrialEnemyHeroList(NGAckTrialsItemDetail enemyData)
    {
        mTrialEnemyHero = new TrialEnemyHero();
        mTrialEnemyHero.nVipLevel = (int)enemyData.nVipLevel;
        mTrialEnemyHero.nLevel = (int)enemyData.nLevel;
        mTrialEnemyHero.nZone = (int)enemyData.nZone;
        mTrialEnemyHero.unBattlePower = (int)enemyData.unBattlePower;
        mTrialEnemyHero.unSpeed = (int)enemyData.nspeed;
        mTrialEnemyHero.unTid = enemyData.unPicID;
        mTrialEnemyHero.unUserID = enemyData.unUserID;
        mTrialEnemyHero.unZoneRank = (int)enemyData.unZoneRank;
        mTrialEnemyHero.name = enemyData.szName;
        mTrialEnemyHero.mountTid = (int)enemyData.umMount;

        mTrialEnemyHero.campHeroTIDList = enemyData.CampHeroTIDList;

        List<uint> userID = new List<uint>();
        userID.Add((uint)enemyData.unUserID);
        // The roles-form reply is used only when its sessionId is 1.
        ArenaProxy.SendRolesFormInfo(userID,1,1);
        
    }

    private void HandleTrialEnemyDataHeroList(NGAckRolesFormInfo Info)
    {
        for (int i = 0; i < Info.roles.Count; i++)
        {
            for (int j = 0; j < Info.roles[i].heros.Count; j++)
            {
                // A fashion id of 0 is replaced by the hero's tid, e.g. tid 1203 with fashion 0
                // becomes 1203; Info is changed in place and then stored.
                if (Info.roles[i].heros[j].dwFashionId == 0)
                {
                    Info.roles[i].heros[j].dwFashionId = Info.roles[i].heros[j].tid;
                }

            }
        }
        mTrialEnemyHero.campHeroList = Info;
    }

    /// <summary>
    /// Only heroes already in the dictionary are handled; reliveCount is raised locally and is
    /// reset by the next AckTrials reply.
    /// </summary>
    void HandleTrialReliveHero(int heroID)
    {
        if (mTrialOneselfHeroList.ContainsKey((ulong)heroID))
        {
            trialTollgate.reliveCount++;
            HeroProxy proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            mTrialOneselfHeroList[(ulong)heroID].isDie = false;
            // HP and max HP go back to the full HP property and anger to the anger property;
            // isTrial and isBattle are left as they were.
            mTrialOneselfHeroList[(ulong)heroID].tTrialsAttr.nCurHp  = (uint)proxy.GetRecruitHero((ulong)heroID).AllProperty[CommonDefine.HeroProperty.HP];
            mTrialOneselfHeroList[(ulong)heroID].tTrialsAttr.nOriHp  = (uint)proxy.GetRecruitHero((ulong)heroID).AllProperty[CommonDefine.HeroProperty.HP];
            mTrialOneselfHeroList[(ulong)heroID].tTrialsAttr.nAnger = (uint)proxy.GetRecruitHero((ulong)heroID).AllProperty[CommonDefine.HeroProperty.Anger];
        }
    }
}
