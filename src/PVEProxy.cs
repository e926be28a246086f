/*
 * Keeps the client's copy of PVE campaign progress and drives the requests and responses around
 * PVE battles. Network events arrive as notifications in HandleMSG, which routes each ID to a
 * handler. The handlers decode chapter lists, battle results, sweeps, box notices and key buffers,
 * update shared state (scene stars, open and passed chapters, reset counts, box IDs), and re-send
 * notifications for listeners. Query methods combine that state with DBStore tables to build view
 * models such as ChapterScene, ChapterPrizeBox and PVEMapInfo. openFightModule, curPveRecord and
 * oldHeroInfo link a battle's start to the handling of its result, so they must be set before the
 * result arrives. mCurOpenChapters, mPassChapters and mSceneResetInfo are assigned only when a
 * chapter list is processed, so methods that read them need that to have happened first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using System.IO;
using UnityEngine;

public class PVEProxy : NetProxy
{
    /// <summary>
    /// Groups chapters by the map they belong to. Init rebuilds every instance on each chapter
    /// list, so both dictionaries start empty for each new list.
    /// </summary>
    public class PVEMapInfo
    {
        public int mapID;
        /// <summary>
        /// Filled by DealChapterInfo from passed chapters first, then from current chapters. The
        /// first chapter ID seen for a difficulty is kept and is never replaced by later ones.
        /// </summary>
        public Dictionary<int, int> levelChpaterDic = new Dictionary<int, int>();//难度--章节
        /// <summary>
        /// Filled by Init while it walks ChapterDic. Only the first Chapter seen for each
        /// difficulty is stored; later chapters of the same map and difficulty are skipped.
        /// </summary>
        public Dictionary<int, Chapter> levelChapterInfoDic = new Dictionary<int, Chapter>();//难度--具体章节
    }
    /// <summary>
    /// Built by InitChapterInfo and GetPrizeBoxByChapterID from one entry of Chapter.Boxes. The
    /// entry's id is the star requirement and its count is the dropbox ID. The state is CLOSE when
    /// needStar exceeds the chapter's star total. Otherwise it is OPEN when the dropbox ID is in
    /// chapterAndSceneBoxs, and PASS when it is not.
    /// </summary>
    public class ChapterPrizeBox
    {
        public SanGuo.DB.Dropbox box;//战斗宝箱信息
        public int needStar;//开启宝箱需求星级
        public OpenSate openSate;//0、未满足条件不给开，1、满足条件未领取，2、已领取
        public enum OpenSate
        {
            CLOSE = 0,
            PASS = 1,
            OPEN = 2
        }
    }

    /// <summary>
    /// Created only by InitChapterInfo, which fills curStar with the chapter's star total and
    /// builds one ChapterPrizeBox for each configured box.
    /// </summary>
    public class ChapterInfo : IComparer<ChapterInfo>
    {
        public Chapter chapter;
        public List<ChapterPrizeBox> boxs = new List<ChapterPrizeBox>();//奖励宝箱信息
        public int curStar;
        public OpenSate openSate;
        public enum OpenSate
        {
            CLOSE = 0,
            PASS = 1,
            OPEN = 2
        }

        /// <summary>
        /// Returns 1 when x has the larger ChapterID and -1 otherwise, so a sort with this comparer
        /// lists chapters by ascending ID.
        /// </summary>
        public int Compare(ChapterInfo x, ChapterInfo y)
        {
            if (x.chapter.ChapterID > y.chapter.ChapterID)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }

    /// <summary>
    /// View model for one scene, produced by InitSceneInfo. The caller sets openSate:
    /// GetScenesByChpaterID from the chapter's frontier scene, GetSceneBySceneID from stars and
    /// open records. The fight and reset counts are copied only for scenes that have reset-diamond
    /// costs configured.
    /// </summary>
    public class ChapterScene : IComparer<ChapterScene>
    {
        public Scene scene;
        public int totalStar;
        public int curStar;
        public OpenSate openSate;
        public enum OpenSate
        {
            CLOSE = 0,
            PASS = 1,
            OPEN = 2
        }

        public int curFightCount = 0;
        public int curResetCount = 0;

        /// <summary>
        /// Returns 1 when x has the larger scene ID and -1 otherwise. GetScenesByChpaterID uses a
        /// spare ChapterScene instance as the comparer to order scenes by ascending ID.
        /// </summary>
        public int Compare(ChapterScene x, ChapterScene y)
        {
            if (x.scene.ID > y.scene.ID)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }

    /// <summary>
    /// Snapshot of a battle result for the result screen, built by HandleBattleResult from an
    /// NGBattleNotify. leader holds the player's before-and-after level and exp, and only for
    /// carbon and activity battles. generls holds the non-leader heroes, with pre-battle values
    /// from HeroProxy and post-battle values from the message.
    /// </summary>
    public class BattleResultInfo
    {
        /// <summary>
        /// last* fields hold values from before the battle and cur* fields hold values after it.
        /// curHP, totalHP and isRelive are filled only by SetTrialsCurCampInfo.
        /// </summary>
        public class HeroInfo
        {
            public uint tid;
            public uint skinID;
            public uint lastLevel;
            public uint lastExp;
            public uint lastMaxExp;
            public uint curLevel;
            public uint curExp;
            public uint curMaxExp;
            public uint curHP;
            public uint totalHP;
            public uint grade;
            public uint awakeLv;
            public uint armsLv;
            public uint star;

            public bool isRelive;
        }
        public uint battleType;
        public byte star;
        public HeroInfo leader;
        public List<HeroInfo> generls;

        public List<NGBattleCurrency> currencysInfo;
        public List<NGBattleItem> itemsInfo;

        /// <summary>
        /// Reads the battle module through pveProxy.openFightModule, so the module must already be
        /// set for the battle just fought. Each hero's pre-battle values are read from the roster
        /// before SetAccountValue writes the new level and exp. That order is what lets last* and
        /// cur* differ.
        /// </summary>
        public BattleResultInfo(NGBattleNotify msg, HeroProxy heroProxy, PVEProxy pveProxy, PlayerProxy playerProxy)
        {
            star = msg.star;
            battleType = msg.battleType;
            currencysInfo = msg.currencysInfo;
            itemsInfo = msg.itemsInfo;
            leader = null;
            generls = new List<HeroInfo>();

            // 如果是副本战斗，设置战斗前的经验值
            if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
            {
                // oldHeroInfo comes from RecordPreFightInfo, which SendReqCarbonBattleGround
                // calls. The same object becomes leader. Its cur* fields are read from PlayerProxy
                // at the moment the result is handled, next to the last* values captured before
                // the fight.
                if (pveProxy.oldHeroInfo != null)
                {
                    leader = pveProxy.oldHeroInfo;
                    leader.curLevel = (uint)playerProxy.level;
                    leader.curExp = (uint)playerProxy.curLevelExp;
                    leader.curMaxExp = (uint)playerProxy.curLevelExpMax;
                }
            }

            if (heroProxy != null)
            {
                for (int i = 0; i < msg.herosInfo.Count; i++)
                {
                    // The leader entry updates the account value through HeroProxy and is not
                    // added to generls.
                    if (msg.herosInfo[i].leader == 1)
                    {
                        heroProxy.SetAccountValue(msg.herosInfo[i].tid, (int)msg.herosInfo[i].level, msg.herosInfo[i].exp);
                    }
                    else
                    {
                        HeroInfo info = new HeroInfo();
                        info.tid = msg.herosInfo[i].tid;
                        info.curLevel = msg.herosInfo[i].level;
                        info.curExp = msg.herosInfo[i].exp;

                        // The roster entry is read here, before any update below, so lastLevel,
                        // lastExp and lastMaxExp describe the hero before the battle.
                        RecruitHero hero = heroProxy.GetRecruitHero(info.tid);
                        info.skinID = hero.SkinID;
                        info.lastLevel = hero.Level;
                        info.lastExp = hero.HeroCurExp;
                        info.lastMaxExp = hero.HeroExpMax;
                        info.grade = (uint)hero.Grade;
                        info.awakeLv = (uint)hero.HeroTalentData.AwakeLevel;
                        info.armsLv = (uint)hero.GetHeroArms.GetLevel;
                        info.star = (uint)hero.Star;

                        // Only carbon and activity battles write the hero's new level and exp into
                        // HeroProxy here. For other modules the roster is not updated in this
                        // constructor.
                        if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
                        {
                            heroProxy.SetAccountValue(info.tid, (int)info.curLevel, info.curExp);
                        }
                        // Read after the SetAccountValue call above, while lastMaxExp was read
                        // before it.
                        info.curMaxExp = hero.HeroExpMax;
                        generls.Add(info);
                    }
                }
            }


            // A carbon scene whose table StarNum is 0 always reports 0 stars. For example,
            // msg.star 3 on such a scene becomes star 0, because GetSceneBySceneID copies StarNum
            // into totalStar.
            if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON && pveProxy.curPveRecord != null)
            {
                ChapterScene sceneInfo = pveProxy.GetSceneBySceneID((int)pveProxy.curPveRecord.sceneID);
                if (sceneInfo.totalStar == 0)
                {
                    star = 0;
                }
            }
        }

        /// <summary>
        /// Merges per-hero HP from a camp notice into this result. A null notice does nothing. The
        /// main hero's entry goes to leader when leader exists. Other entries are matched to
        /// generls by tid, and the loop stops at the first match. totalHP is the HP value in the
        /// hero's AllProperty.
        /// </summary>
        public void SetTrialsCurCampInfo(HeroProxy heroProxy, NGNtyTrialsCurCampInfo trialsCurCampInfo)
        {
            if (trialsCurCampInfo != null)
            {
                foreach (NGTTrialsCurCampInfo campInfo in trialsCurCampInfo.curCampInfoList)
                {
                    // When leader is null, a main-hero entry falls through to the generls search
                    // by tid instead. Only the leader takes isRelive from the message; matched
                    // generals always get false.
                    if (campInfo.isMainHero == 1 && leader != null)
                    {
                        leader.curHP = campInfo.curHP;
                        leader.isRelive = campInfo.isRelive == 1 ? true : false;
                        leader.totalHP = (uint)heroProxy.GetRecruitHero(campInfo.tid).AllProperty[CommonDefine.HeroProperty.HP];
                    }
                    else
                    {
                        foreach (HeroInfo hInfo in generls)
                        {
                            if (hInfo.tid == campInfo.tid)
                            {
                                hInfo.curHP = campInfo.curHP;
                                hInfo.isRelive = false;
                                hInfo.totalHP = (uint)heroProxy.GetRecruitHero(campInfo.tid).AllProperty[CommonDefine.HeroProperty.HP];
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    public class PVESweepItemInfo
    {
        public int itemID;
        public int needCount;
        public int curCount;
    }

	/// <summary>
	/// Declared with new, so it hides the base NAME. It is also the name passed to the base
	/// constructor.
	/// </summary>
	public new static string NAME = "PVEProxy";
	// 章节进度: sent with the chapter to show (NGTChapRecord) once the chapter list is dealt with
	public const int MSG_REQ_PVE_CHAPTER_PROCESS = (int)EGameEvent.SGE_ReqChapterList;
	// 战斗掉落更新 (PVEResultWnd handles it as 46079)
	public const int NOTIFICATION_BATTLE_DROPINFO_UPDATE = (int)NET_ID_DEFINE.ID.NotifyBattleDrop;
    /// <summary>
    /// sceneStarDic is created here, so it is never null. The other progress collections stay null
    /// until the first chapter list or box notice arrives.
    /// </summary>
    public PVEProxy() : base(NAME)
    {
        sceneStarDic = new Dictionary<uint, byte>();
        // HandleMSG only tests these IDs. Each handler branch there needs its ID listed here, or
        // it never receives anything.
        mListMSGInterests = new List<int> { (int)EGameEvent.SGE_ReqChapterList, (int)EGameEvent.SGE_ReqOpenChapterBox, (int)EGameEvent.SGE_BattleResult,
            (int)EGameEvent.SGE_ReqPVESweep, (int)EGameEvent.SGE_NtyChpaterBox, (int)EGameEvent.SGE_NtyTeamCopyBossBattle,
            (int)EGameEvent.SGE_NtyTrialsChampionLuckyCopy, (int)EGameEvent.SGE_ReqPVEChapBattleGrndMsg, (int)EGameEvent.SGE_ReqPVEScenBattleGrndReport,
            (int)EGameEvent.SGE_ReqMineCampGrndMsg, (int)EGameEvent.SGE_ReqTrialsResult, (int)EGameEvent.SGE_ReqLeagueBattleGroundMsg,
            (int)EGameEvent.SGE_AckCarbonBattleSubmit, (int)EGameEvent.SGE_ReqPkQualifyOneBattleReport, (int)EGameEvent.SGE_ReqActivePveBattleReport,
            (int)EGameEvent.SGE_ReqCampMineBattleReport, (int)EGameEvent.SGE_ReqActiveTBBattleReport, (int)EGameEvent.SGE_ResetPVEFightCount,
            (int)EGameEvent.SGE_AckKeyBuff, (int)EGameEvent.SGE_NtyStaminaReward };
    }


    /// <summary>
    /// Holds one record per open chapter, and its sceneID is the next scene to fight.
    /// DealChapterInfo replaces the whole list. LoseOrReFight and WinChangeToNextPoint change
    /// records in place to advance sceneID before the server sends a new list.
    /// </summary>
    private List<NGTChapRecord> mCurOpenChapters;//当前开启章节
    /// <summary>
    /// DealChapterInfo assigns the list object from the last chapter list message directly, without
    /// copying it.
    /// </summary>
    private List<uint> mPassChapters;//已经通过的章节
    /// <summary>
    /// Box IDs that count as opened: InitChapterInfo and GetPrizeBoxByChapterID mark a box OPEN
    /// when its ID is in this list. DealPVEDataMsg takes the list from the message.
    /// HandNtyChapterBox appends IDs without duplicates, and SendOpenChapterBox removes an ID when
    /// its request is sent.
    /// </summary>
    public List<uint> chapterAndSceneBoxs;
    //key 场景ID 已经获得的星星个数
    public Dictionary<uint, byte> sceneStarDic;
    //战报信息
    public BattleResultInfo battleReultInfo;
    /// <summary>
    /// Cleared together with battleReultInfo whenever openFightModule is assigned or PVEFightScene
    /// runs. Nothing in this class assigns a non-null value.
    /// </summary>
    public Battle.FightStats fightStats;
    //重置与扫荡用
    private Dictionary<uint, NGTSceneReset> mSceneResetInfo;
    //客户端显示下一关用
    public bool mShowNextScene = false;
    public int lastSelectLevel;

    //扫荡信息

    public uint curSweepSceneID;//目前尝试扫荡的场景ID

    public bool pveSceneFromGuide = false;
    private SERVER_MODULE_ID mOpenFightModule;
    /// <summary>
    /// The setter always clears battleReultInfo and fightStats. For any module other than carbon it
    /// also drops curPveRecord. A non-carbon module set after PVEFightScene therefore discards the
    /// record that PVEFightScene just created.
    /// </summary>
    public SERVER_MODULE_ID openFightModule
    {
        get
        {
            return mOpenFightModule;
        }
        set
        {
            battleReultInfo = null;
            fightStats = null;
            mOpenFightModule = value;
            if (mOpenFightModule != SERVER_MODULE_ID.ID_MODULE_CARBON)
                curPveRecord = null;
        }
    }

    public bool isPlayPrologue = false;
    /// <summary>
    /// SendReqChapterList contacts the server only while this is true. HandlePVEData sets it to
    /// false after processing a list. LoseOrReFight and SendReqChapterList(true) set it back to
    /// true.
    /// </summary>
    public bool shouldRefresh = true;//记录再次打此关时是否需要刷新客户端副本数据 (true until the first chapter list, which the login asks for)

    //服务器副本信息
    public NGTChapRecord curPveRecord;//当前正在挑战的关卡 没有改过星的记录
    /// <summary>
    /// When a list is requested with showNextScene true, DealPVEDataMsg sends this record as the
    /// body of the chapter-list notification. SendReqChapterList clears it whenever it is called.
    /// </summary>
    public NGTChapRecord willShowChap;//打完当前关卡可以看到的下一关 可改星的记录

    public bool showSceneWnd = false;//打完是否显示左右选择界面

    public bool fromGuideFightEnd;

    /// <summary>
    /// Record of map, chapter and scene IDs already marked as seen. It is stored on the server as a
    /// key buffer under PVE_RECORD_INFO_ID. HandlePVENewRecord loads it and SendSetPVERecord writes
    /// it back. It stays null until such a reply arrives or SetPVENewRecord is called, and the
    /// IsNew* methods read it directly.
    /// </summary>
    private NGTPVERecordInfo mPVERecordInfo;

    /// <summary>
    /// Set by RecordPreFightInfo and read by the BattleResultInfo constructor, which can use this
    /// private field because it is a nested type. It is not cleared after use.
    /// </summary>
    private BattleResultInfo.HeroInfo oldHeroInfo;

    /// <summary>
    /// Replaced on each successful stamina reward notice. A notice with an error keeps the previous
    /// value.
    /// </summary>
    public NGNtyStaminaReward ntyStaminaReward;

    /// <summary>
    /// Key for both storing and fetching the record buffer. HandlePVENewRecord ignores key-buffer
    /// replies that carry any other key.
    /// </summary>
    private static uint PVE_RECORD_INFO_ID = 60000;

    /// <summary>
    /// Maps scene ID to chapter ID. Only the first Init call builds it, and later calls leave it as
    /// it is. When a scene appears in several chapters, the first chapter in ChapterDic order wins.
    /// </summary>
    public Dictionary<int, int> sceneToChapterDic;

    //初始化地图,章节及场景信息
    private Dictionary<int, PVEMapInfo> mMapInfoDic = new Dictionary<int, PVEMapInfo>();
    /// <summary>
    /// Rebuilds mMapInfoDic from the chapter table on every call. DealPVEDataMsg calls it, so each
    /// map's levelChpaterDic is empty before DealChapterInfo fills it again.
    /// </summary>
    public void Init()
    {
        mMapInfoDic.Clear();
        foreach (var kv in DBStore.instance.ChapterDic())
        {
            PVEMapInfo map = null;
            if (mMapInfoDic.ContainsKey(kv.Value.MapID))
            {
                map = mMapInfoDic[kv.Value.MapID];
            }
            else
            {
                map = new PVEMapInfo();
                mMapInfoDic.Add(kv.Value.MapID, map);
                map.levelChapterInfoDic.Clear();

            }
            map.mapID = kv.Value.MapID;
            if (!map.levelChapterInfoDic.ContainsKey(kv.Value.Difficulty))
                map.levelChapterInfoDic.Add(kv.Value.Difficulty, kv.Value);
        }

        if (sceneToChapterDic == null)
        {
            sceneToChapterDic = new Dictionary<int, int>();
            foreach (var kv in DBStore.instance.ChapterDic())
            {
                foreach (var f in kv.Value.Fights)
                {
                    if (!sceneToChapterDic.ContainsKey(f))
                        sceneToChapterDic[f] = kv.Value.ChapterID;
                }
            }
        }

    }
    private List<int> mListMSGInterests = null;
    /// <summary>
    /// Returns the list built in the constructor.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }
    /// <summary>
    /// Each ID is tested by its own if, so one notification can run several blocks. For example, a
    /// successful SGE_AckCarbonBattleSubmit updates the record and clears the friend hero, while a
    /// failed one is forwarded with its data further down.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData eData = notification.Body as NetEventData;
        if (notification.ID == (int)EGameEvent.SGE_ReqChapterList)
        {
            HandlePVEData(eData);
        }
        if (notification.ID == (int)EGameEvent.SGE_ReqOpenChapterBox)
        {
            // A successful box-open reply is re-sent with no body. The box ID was already removed
            // from chapterAndSceneBoxs when the request was sent.
            if (eData.head.uMsgErrno == 0)
            {
                this.SendNotification((int)EGameEvent.SGE_ReqOpenChapterBox);
            }
        }
        if (notification.ID == (int)EGameEvent.SGE_BattleResult)
        {
            HandleBattleResult(eData);
        }
        if (notification.ID == (int)EGameEvent.SGE_ReqPVESweep)
        {
            HandlePVESweep(eData);
        }
        if (notification.ID == (int)EGameEvent.SGE_NtyChpaterBox)
        {
            HandNtyChapterBox(eData);
        }
        // Both notices are decoded with the NGNtyTrialsCurCampInfo layout.
        if (notification.ID == (int)EGameEvent.SGE_NtyTeamCopyBossBattle || notification.ID == (int)EGameEvent.SGE_NtyTrialsChampionLuckyCopy)
        {
            HandleNtyTrialsOrMineCampInfo(eData);
        }
        if (notification.ID == (int)EGameEvent.SGE_ReqPVEChapBattleGrndMsg || notification.ID == (int)EGameEvent.SGE_ReqPVEScenBattleGrndReport || notification.ID == (int)EGameEvent.SGE_ReqMineCampGrndMsg ||
            notification.ID == (int)EGameEvent.SGE_ReqTrialsResult || notification.ID == (int)EGameEvent.SGE_ReqLeagueBattleGroundMsg)
        {
            // These battleground and report messages are forwarded unchanged, body included,
            // whatever their error code. Listeners decode them.
            this.SendNotification(notification.ID, notification.Body);
        }
        // On success, marks curPveRecord as having had its plot when the submitted scene matches.
        // This does not change the matching entry in mCurOpenChapters, which is the entry
        // CheckSceneHasPlot and IsFirstFight read.
        if (notification.ID == (int)EGameEvent.SGE_AckCarbonBattleSubmit && eData.head.uMsgErrno == 0)
        {
            NGAckCarbonBattleSubmit msg = new NGAckCarbonBattleSubmit();
            CommonFunc.ReadMSGByStream(msg, eData.buf);
            if (curPveRecord != null && curPveRecord.sceneID == msg.sceneID)
            {
                curPveRecord.plot = 1;
            }

            // After a successful carbon, PK qualify or activity PVE report, the friend hero kept
            // in FriendProxy is cleared.
            FriendProxy fProxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            fProxy.ClearFriendHero();
        }
        if (notification.ID == (int)EGameEvent.SGE_ReqPkQualifyOneBattleReport && eData.head.uMsgErrno == 0)
        {
            FriendProxy fProxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            fProxy.ClearFriendHero();
        }
        if (notification.ID == (int)EGameEvent.SGE_ReqActivePveBattleReport && eData.head.uMsgErrno == 0)
        {
            FriendProxy fProxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            fProxy.ClearFriendHero();
        }
        // 错误消息要通知
        if (notification.ID == (int)EGameEvent.SGE_ReqActivePveBattleReport ||
            notification.ID == (int)EGameEvent.SGE_AckCarbonBattleSubmit ||
            notification.ID == (int)EGameEvent.SGE_ReqCampMineBattleReport ||
            notification.ID == (int)EGameEvent.SGE_ReqPkQualifyOneBattleReport ||
            notification.ID == (int)EGameEvent.SGE_ReqActiveTBBattleReport)
        {
            // Failures for these five IDs are forwarded with eData so listeners can read the error
            // code. Successes for camp mine and TB reports produce no notification here.
            if (eData.head.uMsgErrno != 0)
            {
                this.SendNotification(notification.ID, eData);
            }
        }


        if (notification.ID == (int)EGameEvent.SGE_ResetPVEFightCount)
        {
            HandleAckResetPVEFightCount(notification, eData);
        }

        if (notification.ID == (int)EGameEvent.SGE_AckKeyBuff)
        {
            HandlePVENewRecord(eData);
        }

        if (notification.ID == (int)EGameEvent.SGE_NtyStaminaReward)
        {
            if (eData.head.uMsgErrno == 0)
            {
                ntyStaminaReward = new NGNtyStaminaReward();
                CommonFunc.ReadMSGByStream(ntyStaminaReward, eData.buf);
            }
        }

    }

    /// <summary>
    /// Handles only replies for PVE_RECORD_INFO_ID, and only when the reply has no error, so
    /// otherwise the previous record stays. An empty buffer gives a fresh empty record, which is
    /// not written back. A buffer that fails to decode also gives a fresh record, and
    /// SendSetPVERecord immediately stores that empty record under the same key.
    /// </summary>
    void HandlePVENewRecord(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckKeyBuff msg = new NGAckKeyBuff();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (msg.key == PVE_RECORD_INFO_ID)
            {
                if (msg.buff.Length > 0)
                {
                    mPVERecordInfo = new NGTPVERecordInfo();
                    try
                    {
                        CommonFunc.ReadMSGByStream(mPVERecordInfo, msg.buff);
                    }
                    catch (Exception)
                    {
                        mPVERecordInfo = new NGTPVERecordInfo();
                        SendSetPVERecord();
                    }
                }
                else
                {
                    mPVERecordInfo = new NGTPVERecordInfo();
                }
            }
        }
    }
    /// <summary>
    /// On success, the scene's fight count drops to 0 and its reset count rises by one. For
    /// example, {fight 5, reset 1} becomes {fight 0, reset 2}, and a scene with no entry gets one
    /// with reset 1. Scenes missing from the table are not recorded, but the notification is still
    /// sent. mSceneResetInfo must already exist, so a chapter list must have been processed.
    /// </summary>
    void HandleAckResetPVEFightCount(INotification notification, NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGReqAckResetFight msg = new NGReqAckResetFight();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (mSceneResetInfo.ContainsKey(msg.sceneID))
            {
                Scene curScene = DBStore.instance.getScene((int)msg.sceneID);
                if (curScene != null)
                {
                    mSceneResetInfo[msg.sceneID].curResetCount++;
                    mSceneResetInfo[msg.sceneID].curFightCount = 0;
                }
            }
            else
            {
                Scene curScene = DBStore.instance.getScene((int)msg.sceneID);
                if (curScene != null)
                {
                    NGTSceneReset sceneReset = new NGTSceneReset();
                    sceneReset.sceneID = msg.sceneID;
                    sceneReset.curResetCount = 1;
                    sceneReset.curFightCount = 0;
                    mSceneResetInfo.Add(msg.sceneID, sceneReset);
                }
            }
            this.SendNotification(notification.ID);
        }
    }

    /// <summary>
    /// Merges camp HP into the existing battleReultInfo for trials, camp mine, league fight, team
    /// battle and invade battle, then re-sends SGE_BattleResult. HandleBattleResult sends no
    /// notification for trials, camp mine and league fight, so for those three this is the one that
    /// reaches listeners.
    /// </summary>
    void HandleNtyTrialsOrMineCampInfo(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGNtyTrialsCurCampInfo msg = new NGNtyTrialsCurCampInfo();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (heroProxy != null && battleReultInfo != null)
            {
                if (openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS || openFightModule ==  SERVER_MODULE_ID.ID_MODULE_CAMP_MINE ||
                    openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT || openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE ||
                    openFightModule == SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE)
                {
                    battleReultInfo.SetTrialsCurCampInfo(heroProxy, msg);
                    this.SendNotification((int)EGameEvent.SGE_BattleResult);
                }
            }
        }
    }

    /// <summary>
    /// Adds each new box ID only once. The list is created here if no chapter list has arrived yet.
    /// </summary>
    void HandNtyChapterBox(NetEventData data)
    {
        if (data != null)
        {
            NGNtyChpaterBox msg = new NGNtyChpaterBox();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (chapterAndSceneBoxs == null)
            {
                chapterAndSceneBoxs = new List<uint>();
            }
            for (int i = 0; i < msg.boxes.Count; i++)
            {
                if (!chapterAndSceneBoxs.Contains(msg.boxes[i]))
                {
                    chapterAndSceneBoxs.Add(msg.boxes[i]);
                }
            }
        }
    }

    /// <summary>
    /// 打完副本后该场景需不需要剧情
    /// </summary>
    /// <returns></returns>
    public bool CheckSceneHasPlot()
    {
        // Returns true at most once per user and scene. The current record must match an open
        // chapter's frontier scene whose plot is not 1, and the scene's table entry must list
        // PlotID values. The PlayerPrefs key, user ID + "scene:" + scene ID (for example
        // "1001scene:205"), must also be absent. The key is written before returning true, so
        // every later call for that scene returns false.
        if (curPveRecord == null)
        {
            return false;
        }
        // Set only when a matching open record has a plot other than 1. A match with plot 1
        // returns false at once.
        bool pass = false;
        for (int i = 0; i < mCurOpenChapters.Count; i++)
        {
            if (mCurOpenChapters[i].chapterID == curPveRecord.chapterID && mCurOpenChapters[i].sceneID == curPveRecord.sceneID)
            {
                if (mCurOpenChapters[i].plot == 1)
                {
                    return false;
                }
                else
                {
                    pass = true;
                }
            }
        }
        if (pass)
        {
            Scene dbScene = DBStore.instance.getScene((int)curPveRecord.sceneID);
            if (dbScene != null)
            {
                if (dbScene.PlotID != null)
                {
                    if (dbScene.PlotID.Count > 0)
                    {
                        PlayerProxy pxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        string key = pxy.playerBaseInfo.userID.ToString() + "scene:" + dbScene.ID.ToString();
                        if (PlayerPrefs.HasKey(key))
                        {
                            return false;
                        }
                        PlayerPrefs.SetInt(key, 1);
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 如果加一个关卡字段会更好判断，这里加了一个判断goodStar是为了防止重连时coldData中数据被覆盖。因为没法识别是重连还是重打
    /// </summary>
    /// <returns></returns>
    public bool IsFirstFight()
    {
        // True when the current record is an open chapter's frontier scene and either that
        // record's plot is 0 or the scene has no star entry yet. It is false when there is no
        // current record.
        if (curPveRecord == null)
        {
            return false;
        }
        for (int i = 0; i < mCurOpenChapters.Count; i++)
        {
            if (mCurOpenChapters[i].chapterID == curPveRecord.chapterID && mCurOpenChapters[i].sceneID == curPveRecord.sceneID)
            {
                if (mCurOpenChapters[i].plot == 0 || !sceneStarDic.ContainsKey(mCurOpenChapters[i].sceneID))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// battleReultInfo is cleared first and rebuilt only when HeroProxy is found, so a failed build
    /// leaves no earlier result behind. PVELvUp is reset to false, undoing what
    /// SendReqCarbonBattleGround and SendReqPVESweep set.
    /// </summary>
    void HandleBattleResult(NetEventData data)
    {
        if (data != null)
        {
            NGBattleNotify msg = new NGBattleNotify();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            battleReultInfo = null;
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (heroProxy != null)
            {
                battleReultInfo = new BattleResultInfo(msg, heroProxy, this, playerProxy);
            }

            PlayerLvUpProxy lvProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
            lvProxy.PVELvUp = false;
            // A carbon fight adds one to the scene's local fight count, creating an entry with
            // fight 1 and reset 0 if none exists. That count feeds InitSceneInfo until the next
            // chapter list replaces the table.
            if (mOpenFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON && curPveRecord != null)
            {
                if (mSceneResetInfo.ContainsKey(curPveRecord.sceneID))
                {
                    mSceneResetInfo[curPveRecord.sceneID].curFightCount++;
                }
                else
                {
                    NGTSceneReset sceneReset = new NGTSceneReset();
                    sceneReset.sceneID = curPveRecord.sceneID;
                    sceneReset.curFightCount = 1;
                    sceneReset.curResetCount = 0;
                    mSceneResetInfo.Add(curPveRecord.sceneID, sceneReset);
                }
            }

            // For league PVE, a positive star count is copied into the pending commit data. A
            // result of 0 stars drops that pending data instead. Without pending data, only a
            // warning is logged.
            if (mOpenFightModule ==  SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT)
            {
                LegionCheckpointProxy legionProxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                if (legionProxy.CommitCommPveBattleData != null)
                {
                    if (battleReultInfo.star > 0)
                    {
                        Debug.Log("Ick stat = " + battleReultInfo.star);
                        legionProxy.CommitCommPveBattleData.stars = battleReultInfo.star;
                    }
                    else
                    {
                        Debug.Log("失败，不记录星级，stat = " + battleReultInfo.star);
                        legionProxy.CommitCommPveBattleData = null;
                    }
                }
                else
                {
                    Debug.LogWarning("军团普通副本战报未提交");
                }
            }
// 开启英雄战自己发通知
            if (mOpenFightModule != SERVER_MODULE_ID.ID_MODULE_TRIALS && openFightModule != SERVER_MODULE_ID.ID_MODULE_CAMP_MINE &&
                openFightModule != SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT)
                this.SendNotification((int)EGameEvent.SGE_BattleResult);
        }
    }

    /// <summary>
    /// Adds the number of drop entries, one per sweep, to the fight count of curSweepSceneID. For
    /// example, an entry with fight 2 and 3 drops becomes fight 5. curSweepSceneID is not set by
    /// SendReqPVESweep, so the caller must assign it before the reply arrives. The decoded message
    /// is then forwarded for display.
    /// </summary>
    void HandlePVESweep(NetEventData data)
    {
        if (data != null)
        {
            NGAckPVESweepDrop msg = new NGAckPVESweepDrop();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (mSceneResetInfo.ContainsKey(curSweepSceneID))
            {
                mSceneResetInfo[curSweepSceneID].curFightCount += (ushort)msg.dropList.Count;
            }
            else
            {
                NGTSceneReset sceneReset = new NGTSceneReset();
                sceneReset.sceneID = curSweepSceneID;
                sceneReset.curFightCount = (ushort)msg.dropList.Count;
                sceneReset.curResetCount = 0;
                mSceneResetInfo.Add(curSweepSceneID, sceneReset);
            }

            PlayerLvUpProxy lvProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
            lvProxy.PVELvUp = false;
            this.SendNotification((int)EGameEvent.SGE_ReqPVESweep, msg);
        }
    }

    /// <summary>
    /// 存储PVE信息
    /// </summary>
    /// <returns></returns>
    public ClientWriteCacheDataItem SavePVEData()
    {
        // Packs the current progress, as built by GetPVEData, into a cache item keyed by the
        // chapter-list event, in the same layout as a server chapter list. len is the buffer
        // length cast to ushort.
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = (uint)EGameEvent.SGE_ReqChapterList;
        MemoryStream msStream = CommonFunc.GetMSGStream<NGAckChapterList>(GetPVEData());
        // Rewinding to the start means the whole serialized message is copied into the buffer,
        // wherever the stream position was left.
        msStream.Seek(0, SeekOrigin.Begin);
        byte[] buff = new byte[msStream.Length];
        msStream.Read(buff, 0, buff.Length);

        item.len = (ushort)buff.Length;
        item.data = buff;

        return item;
    }
    public ClientWriteCacheDataItem SavePVERecordData()
    {
        // Same packing as SavePVEData, but for the seen-record under the cache-data event key. It
        // requires mPVERecordInfo to have been loaded or set.
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = (uint)EGameEvent.SGE_ReqCacheData;
        MemoryStream msStream = CommonFunc.GetMSGStream<NGTPVERecordInfo>(GetPVERecordInfo());
        msStream.Seek(0, SeekOrigin.Begin);
        byte[] buff = new byte[msStream.Length];
        msStream.Read(buff, 0, buff.Length);

        item.len = (ushort)buff.Length;
        item.data = buff;

        return item;
    }
    /// <summary>
    /// 获取PVE信息
    /// </summary>
    /// <returns></returns>
    public NGAckChapterList GetPVEData()
    {
        // Builds a chapter list from live state, the reverse of DealPVEDataMsg. Local changes such
        // as advanced frontier scenes and raised stars are included. chapterAndSceneBoxs,
        // mPassChapters and mCurOpenChapters must be non-null, so a chapter list must have been
        // processed first.
        NGAckChapterList msg = new NGAckChapterList();
        msg.boxes.Clear();
        if (chapterAndSceneBoxs.Count > 0)
        {
            msg.boxes.AddRange(chapterAndSceneBoxs);
        }

        msg.sceneStars.Clear();
        if (sceneStarDic.Count > 0)
        {
            // Writes one NGTSceneStar per stored scene, in the dictionary's enumeration order.
            foreach (var kvp in sceneStarDic.Keys)
            {
                NGTSceneStar item = new NGTSceneStar();
                item.id = kvp;
                item.count = sceneStarDic[kvp];
                msg.sceneStars.Add(item);
            }
        }

        msg.sceneResetInfo.Clear();
        if (mSceneResetInfo != null && mSceneResetInfo.Count > 0)
        {
            // These are the same NGTSceneReset objects that the local handlers have been
            // incrementing.
            msg.sceneResetInfo.AddRange(mSceneResetInfo.Values);
        }

        msg.passChapters.Clear();
        if (mPassChapters.Count > 0)
        {
            msg.passChapters.AddRange(mPassChapters);
        }

        msg.curChapters.Clear();
        if (mCurOpenChapters.Count > 0)
        {
            msg.curChapters.AddRange(mCurOpenChapters);
        }

        return msg;
    }

    public NGTPVERecordInfo GetPVERecordInfo()
    {
        return mPVERecordInfo;
    }

    public void SetPVENewRecord(NGTPVERecordInfo pveRecordInfo)
    {
        this.mPVERecordInfo = pveRecordInfo;
    }

    /// <summary>
    /// 处理接收到服务器应答PVE数据，并缓存在本地（同NGAckChapterList只是params此处为实体类，后者入参为序列化对象）
    /// </summary>
    /// <param name="msg"></param>
    public void DealPVEDataMsg(NGAckChapterList msg)
    {
        // Order matters. Init must run first because DealChapterInfo indexes mMapInfoDic by MapID.
        // DealSceneStar must run before DealChapterInfo because the records added there choose
        // their starting scene from sceneStarDic.
        Init();

        // Takes the message's list by reference, so later box notices and open requests change the
        // list held here.
        chapterAndSceneBoxs = msg.boxes;
        DealSceneStar(msg);//存储并初始化场景星级信息（将服务器发来的数据序列化并存储） 
        DealChapterInfo(msg);//存储并初始化章节信息（将服务器发来的数据序列化并存储）
        DealSceneResetInfo(msg);//存储并初始化场景重置信息

        //为了不请求一次服务器，某些时候需要显示下一个场景，但下一个场景未保存到缓存中
        if (mShowNextScene && willShowChap != null)
        {
            // Reached after SendReqChapterList(true). LoseOrReFight re-creates willShowChap after
            // that call clears it, so the refreshed list arrives together with the scene to show.
            this.SendNotification((int)EGameEvent.SGE_ReqChapterList, willShowChap);
        }
        else
        {
            this.SendNotification((int)EGameEvent.SGE_ReqChapterList);
        }
        //战斗已经结束
        curPveRecord = null;
    }

    /// <summary>
    /// After processing, shouldRefresh is cleared, so later SendReqChapterList calls do not contact
    /// the server until something sets it again.
    /// </summary>
    void HandlePVEData(NetEventData data)
    {
        if (data != null)
        {
            NGAckChapterList msg = new NGAckChapterList();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            DealPVEDataMsg(msg);
            shouldRefresh = false;
        }
    }
	
    /// <summary>
    /// The new open list starts as the server's current chapters. For each current chapter C, the
    /// code scans every chapter X with the same difficulty and a lower ChapterID whose map has no
    /// chapter recorded for that difficulty. It records X and adds an open record for X. The record
    /// starts at the first scene with no stars. For example, Fights [101,102,103] with stars only
    /// on 101 starts at 102; if every scene has stars it stays at Fights[0].
    /// </summary>
    private void DealChapterInfo(NGAckChapterList msg)
    {
        List<NGTChapRecord> newOpenChaper = new List<NGTChapRecord>();
        newOpenChaper.AddRange(msg.curChapters);
        //记录已通过章节及记录每个难度通过的最大章节
        if (msg.passChapters.Count > 0)
        {
            for (int i = 0; i < msg.passChapters.Count; i++)
            {
                Chapter chapterDb = DBStore.instance.getChapter((int)msg.passChapters[i]);
                if (chapterDb != null)
                {
                    // The first chapter ID seen per map and difficulty is kept. Passed chapters
                    // are read before current ones.
                    if (!mMapInfoDic[chapterDb.MapID].levelChpaterDic.ContainsKey(chapterDb.Difficulty))
                        mMapInfoDic[chapterDb.MapID].levelChpaterDic.Add(chapterDb.Difficulty, chapterDb.ChapterID);
                }
            }
        }

        //记录当前可见章节
        if (msg.curChapters.Count > 0)
        {
            for (int i = 0; i < msg.curChapters.Count; i++)
            {
                Chapter curChapterDb = DBStore.instance.getChapter((int)msg.curChapters[i].chapterID);
                if (curChapterDb != null)
                {
                    if (!mMapInfoDic[curChapterDb.MapID].levelChpaterDic.ContainsKey(curChapterDb.Difficulty))
                        mMapInfoDic[curChapterDb.MapID].levelChpaterDic.Add(curChapterDb.Difficulty, curChapterDb.ChapterID);
                    //添加下一难度的章节
                    foreach (var chapter in DBStore.instance.ChapterDic().Values)
                    {
                        if (chapter.Difficulty == curChapterDb.Difficulty)
                        {
                            if (curChapterDb.ChapterID > chapter.ChapterID)
                            {
                                //通过某难度最大章节，添加下一难度的章节
                                if (!mMapInfoDic[chapter.MapID].levelChpaterDic.ContainsKey(chapter.Difficulty))
                                {
                                    mMapInfoDic[chapter.MapID].levelChpaterDic.Add(chapter.Difficulty, chapter.ChapterID);
                                    //并添加下一难度的第一个场景
                                    NGTChapRecord pveRecord = new NGTChapRecord();
                                    pveRecord.chapterID = (uint)chapter.ChapterID;
                                    pveRecord.plot = 0;
                                    pveRecord.sceneID = (uint)chapter.Fights[0];
                                    for (int j = 0; j < chapter.Fights.Count; j++)
                                    {
                                        if (!sceneStarDic.ContainsKey((uint)chapter.Fights[j]) && pveRecord.sceneID <= chapter.Fights[j])
                                        {
                                            pveRecord.sceneID = (uint)chapter.Fights[j];
                                            break;
                                        }
                                    }
                                    newOpenChaper.Add(pveRecord);
                                }
                            }
                        }
                    }
                }
            }
        }
        mCurOpenChapters = newOpenChaper;
        // Keeps the message's list object itself.
        mPassChapters = msg.passChapters;
    }

    /// <summary>
    /// Replaces all stored stars with the server's values. If the message lists a scene twice, the
    /// first entry is kept.
    /// </summary>
    private void DealSceneStar(NGAckChapterList msg)
    {
        sceneStarDic.Clear();

        //在后端记录信息中，将scene全部拿出来加进字典，都按下面的顺序，可能会导致中间的scene没有记录因而未加进字典
        foreach (NGTSceneStar sceneStar in msg.sceneStars)
        {
            if (!sceneStarDic.ContainsKey(sceneStar.id))
            {
                sceneStarDic.Add(sceneStar.id, sceneStar.count);
            }
        }
    }

    /// <summary>
    /// Uses a new dictionary on every list. The entries are the message's own objects, so later
    /// count increments change them in place and GetPVEData sends them back out.
    /// </summary>
    private void DealSceneResetInfo(NGAckChapterList msg)
    {
        mSceneResetInfo = new Dictionary<uint, NGTSceneReset>();
        mSceneResetInfo.Clear();
        foreach (NGTSceneReset sceneReset in msg.sceneResetInfo)
        {
            if (!mSceneResetInfo.ContainsKey(sceneReset.sceneID))
            {
                mSceneResetInfo.Add(sceneReset.sceneID, sceneReset);
            }
        }
    }

    // 输了或者胜利选择了重打
    public void LoseOrReFight(int star = 0, bool refight = false)
    {
        // Stars only go up. Stored 2 with star 3 becomes 3, stored 3 with star 1 stays 3, and a
        // scene with no entry gets an entry even with 0 stars. On refight, the current scene
        // becomes willShowChap and the scene-select window is flagged. A win then either advances
        // the chapter's frontier or, after its last scene, asks for a new list. Without refight,
        // willShowChap is set to the current scene and the side-by-side view is used.
        if (curPveRecord != null)
        {
            if (!sceneStarDic.ContainsKey(curPveRecord.sceneID))
            {
                sceneStarDic.Add(curPveRecord.sceneID, (byte)star);
            }
            else if (sceneStarDic[curPveRecord.sceneID] < star)
            {
                sceneStarDic[curPveRecord.sceneID] = (byte)star;
            }
            //refight没得选择看剧情的选项，所以不能等请求下一关的数据
            if (refight == true)
            {
                willShowChap = new NGTChapRecord();
                willShowChap.chapterID = this.curPveRecord.chapterID;
                willShowChap.sceneID = this.curPveRecord.sceneID;
                showSceneWnd = true;//打完直接跳转到副本选关界面


                //战斗胜利才刷新副本界面，如果输了就不用了，战斗内选择重新开始，也会从客户端刷新副本请求，两条协议很蛋疼
                if (star > 0)
                {
                    foreach (NGTChapRecord chapterInfo in this.mCurOpenChapters)
                    {
                        if (chapterInfo.chapterID == this.curPveRecord.chapterID &&
                                chapterInfo.sceneID == this.curPveRecord.sceneID)
                        {
                            //服务器数据已经更新了，这里客户端判断还是这一章的最后一关才刷新
                            Chapter chapter = DBStore.instance.getChapter((int)this.curPveRecord.chapterID);
                            bool needRefresh = true;
                            // A scene counts as the chapter's last when no ID in Fights is
                            // greater. With Fights [201,202,203], scene 202 is not last and scene
                            // 203 is.
                            for (int j = 0; j < chapter.Fights.Count; j++)
                            {
                                if (chapter.Fights[j] > this.curPveRecord.sceneID)
                                {
                                    needRefresh = false;
                                    break;
                                }
                            }
                            if (needRefresh)//如果一个难度的章节打完了
                            {
                                shouldRefresh = true;//这个标志，打完一整个章节，如果再一次打，则要刷新战场
                                // Above difficulty 1, the list is requested with showNextScene.
                                // That call clears willShowChap, so it is set again afterwards for
                                // DealPVEDataMsg to pass on. Difficulty 1 requests silently.
                                if (chapter.Difficulty > 1)
                                {
                                    SendReqChapterList(true);//直接请求服务器数据并显示
                                    //下一次若剧情需要播放，传下一关数据给剧情app
                                    this.willShowChap = new NGTChapRecord();
                                    this.willShowChap.chapterID = this.curPveRecord.chapterID;
                                    this.willShowChap.sceneID = this.curPveRecord.sceneID;
                                    showSceneWnd = true;//打完直接跳转到副本选关界面
                                }
                                else
                                {
                                    SendReqChapterList(false);//直接请求服务器数据，不立即显示
                                }
                            }
                            else
                            {
                                // The next scene is taken to be the current frontier ID plus one.
                                // For example, 202 advances to 203.
                                chapterInfo.sceneID = chapterInfo.sceneID + 1;
                            }
                        }
                    }
                }
            }
            else
            {
                //下一次若剧情需要播放，传下一关数据给剧情app
                this.willShowChap = new NGTChapRecord();
                this.willShowChap.chapterID = this.curPveRecord.chapterID;
                this.willShowChap.sceneID = this.curPveRecord.sceneID;
                showSceneWnd = false;//左右选择版，则旁边显示下一关背景
            }
        }
    }

    // 胜利选择了切换下一场景
    public bool WinChangeToNextPoint(int star)
    {
        // Returns true only when the current scene is its chapter's frontier and the chapter's
        // last scene; curPveRecord and willShowChap are then cleared. In every other case the
        // stars are raised and false is returned. A passed chapter or an earlier scene being
        // replayed points willShowChap at the current scene. A frontier scene that is not last
        // advances the frontier by one, sets its plot to 0, and points willShowChap at scene+1.
        // With no record or no matching open chapter, willShowChap is cleared.
        if (this.curPveRecord != null)
        {
            //精英和普通场景扫荡了，是通过逻辑模块直接扣的次数，不通过服务器返回了，所以客户端自己记录
            if (mPassChapters.Contains(this.curPveRecord.chapterID))
            {
                //下一大关的场景开启了是按顺序出来的,所以这里干脆不判断服务器发来的场景记录了，直接弄个next显示
                willShowChap = new NGTChapRecord();
                willShowChap.chapterID = this.curPveRecord.chapterID;
                willShowChap.sceneID = this.curPveRecord.sceneID;
                showSceneWnd = false;//左右选择版，则旁边显示下一关背景

                if (!sceneStarDic.ContainsKey(willShowChap.sceneID))
                {
                    sceneStarDic.Add(willShowChap.sceneID, (byte)star);
                }
                else if (sceneStarDic[willShowChap.sceneID] < star)
                {
                    sceneStarDic[willShowChap.sceneID] = (byte)star;
                }

                return false;
            }

            foreach (NGTChapRecord chapterInfo in this.mCurOpenChapters)
            {
                if (chapterInfo.chapterID == this.curPveRecord.chapterID)
                {
                    //提前领取关卡宝箱的情况
                    if (this.curPveRecord.sceneID < chapterInfo.sceneID)
                    {
                        willShowChap = new NGTChapRecord();
                        willShowChap.chapterID = this.curPveRecord.chapterID;
                        willShowChap.sceneID = this.curPveRecord.sceneID;
                        showSceneWnd = false;//左右选择版，则旁边显示下一关背景

                        if (!sceneStarDic.ContainsKey(this.curPveRecord.sceneID))
                        {
                            sceneStarDic.Add(this.curPveRecord.sceneID, (byte)star);
                        }
                        else if (sceneStarDic[this.curPveRecord.sceneID] < star)
                        {
                            sceneStarDic[this.curPveRecord.sceneID] = (byte)star;
                        }

                        return false;
                    }

                    if (this.curPveRecord.sceneID == chapterInfo.sceneID)
                    {
                        if (!sceneStarDic.ContainsKey(this.curPveRecord.sceneID))
                        {
                            sceneStarDic.Add(this.curPveRecord.sceneID, (byte)star);
                        }
                        else if (sceneStarDic[this.curPveRecord.sceneID] < star)
                        {
                            sceneStarDic[this.curPveRecord.sceneID] = (byte)star;
                        }

                        Chapter chapter = DBStore.instance.getChapter((int)this.curPveRecord.chapterID);
                        bool needRefresh = true;
                        for (int j = 0; j < chapter.Fights.Count; j++)
                        {
                            if (chapter.Fights[j] > this.curPveRecord.sceneID)
                            {
                                needRefresh = false;
                                break;
                            }
                        }

                        if (needRefresh)//如果一个难度的章节打完了
                        {
                            curPveRecord = null;
                            willShowChap = null;
                            showSceneWnd = false;
                            return true; //难度大关打完才返回true
                        }

                        //若未打完这章节
                        willShowChap = new NGTChapRecord();
                        willShowChap.chapterID = this.curPveRecord.chapterID;
                        willShowChap.sceneID = this.curPveRecord.sceneID + 1;
                        chapterInfo.sceneID = chapterInfo.sceneID + 1;
                        chapterInfo.plot = 0;
                        showSceneWnd = false;//左右选择版，则旁边显示下一关背景
                        return false;
                    }
                }
            }
        }
        willShowChap = null;//这个可改星的记录
        return false;
    }
    /// <summary>
    /// Returns true the first time a map ID is checked. The ID is added and the whole record is
    /// stored on the server at once. mPVERecordInfo must already be loaded.
    /// </summary>
    public bool IsNewMapAndSave(uint mapID)
    {
        if (mPVERecordInfo.maps.Contains(mapID))
        {
            return false;
        }
        else
        {
            mPVERecordInfo.maps.Add(mapID);
            SendSetPVERecord();
            return true;
        }
    }

    /// <summary>
    /// Only counts a scene when it is the frontier of the given open chapter and that chapter
    /// exists in the table. The first such check adds the scene to the record, stores it on the
    /// server and returns true. Any later check returns false.
    /// </summary>
    public bool IsNewScene(uint chapterID, int sceneID)
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        foreach (NGTChapRecord chapterInfo in this.mCurOpenChapters)
        {
            if (chapterInfo.chapterID == chapterID && chapterInfo.sceneID == sceneID)
            {
                Chapter chapter = DBStore.instance.getChapter((int)chapterID);
                if (chapter == null)
                {
                    return false;
                }

                if (mPVERecordInfo.scenes.Contains((uint)sceneID))
                {
                    return false;
                }
                else
                {
                    mPVERecordInfo.scenes.Add((uint)sceneID);
                    SendSetPVERecord();
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same add-once-and-store rule as IsNewMapAndSave, applied to chapter IDs.
    /// </summary>
    public bool IsNewChapter(uint chapterID)
    {
        if (mPVERecordInfo.chapters.Contains(chapterID))
        {
            return false;
        }
        else
        {
            mPVERecordInfo.chapters.Add(chapterID);
            SendSetPVERecord();
            return true;
        }
    }

    /// <summary>
    /// True when the current scene's table StarNum is above 0. It is false when there is no current
    /// record or the scene is unknown.
    /// </summary>
    public bool CurFightIsBigPoint()
    {
        if (this.curPveRecord != null)
        {
            Scene tempScene = DBStore.instance.getScene((int)curPveRecord.sceneID);
            if (tempScene != null)
            {
                if (tempScene.StarNum > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Always clears showSceneWnd and willShowChap. The record fetch and the chapter-list request
    /// are sent only while shouldRefresh is true, and passing true forces that. Their replies are
    /// handled independently, by HandlePVENewRecord and HandlePVEData.
    /// </summary>
    public void SendReqChapterList(bool showNextScene = false)
    {
        mShowNextScene = showNextScene;
        if (mShowNextScene == true)
        {
            shouldRefresh = true;
        }

        showSceneWnd = false;
        willShowChap = null;//进入副本场景选择界面将这两个值设为false

        if (shouldRefresh)
        {
            SendGetPVERecord();
            Game.GetNetManager().SendProtocolToGS(null, (int)EGameEvent.SGE_SendReqChapterList, (int)MessageProtocol.Message);
        }
    }

    public void SendReqSceneReset(uint sceneID)
    {
        // On success, HandleAckResetPVEFightCount updates the local fight and reset counts for
        // this scene.
        NGReqAckResetFight msg = new NGReqAckResetFight();
        msg.sceneID = sceneID;

        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_SendResetPVEFightCount, (int)MessageProtocol.Message);
    }

    public void SendReqPVESweep(int chapterID, int sceneID, ushort count)
    {
        // Sets the bag's in-sweep flag and PVELvUp before sending. HandlePVESweep resets PVELvUp
        // when the drops arrive and credits them to curSweepSceneID, not to the sceneID passed
        // here.
        Debug.Log(DateTime.Now.ToString("SendReqPVESweep yyyy:MM:dd hh:mm:ss.ffff"));
        PlayerBagProxy.isInSweep = true;
        PlayerLvUpProxy lvProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
        lvProxy.PVELvUp = true;
        NGReqPVESweep msg = new NGReqPVESweep();
        msg.chapterID = (uint)chapterID;
        msg.sceneID = (uint)sceneID;
        msg.count = count;

        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_SendReqPVESweep, (int)MessageProtocol.Message);
    }

	public void SendOpenChapterBox(uint boxID)
	{
		NGReqOpenChapterBox msg = new NGReqOpenChapterBox();
		msg.boxID = boxID;
        // The ID leaves the local list before the server answers. A successful reply is only
        // re-sent as a notification and does not put the ID back.
        chapterAndSceneBoxs.Remove(boxID);

		MemoryStream msStream = CommonFunc.GetMSGStream(msg);
		Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_SendReqOpenChapterBox, (int)MessageProtocol.Message);
	}
	/// <summary>
	/// 根据已开启章节，获取大地图开启数量
	/// </summary>
	/// <returns></returns>
	public int OpenMaxMapID()
	{
		// Returns the highest MapID among the open chapters, or 0 when none are open.
		int maxMapID = 0;
        for (int i = 0; i < mCurOpenChapters.Count; i++)
		{
			Chapter chapterDB = DBStore.instance.getChapter((int)mCurOpenChapters[i].chapterID);
			if (chapterDB.MapID > maxMapID)
			{
				maxMapID = chapterDB.MapID;
			}
		}
		return maxMapID;
	}
    /// <summary>
    /// 根据已开章节获取地图信息
    /// </summary>
    /// <returns></returns>
	public Dictionary<int, PVEMapInfo> GetMapInfo()
	{
		return mMapInfoDic;
	}
    /// <summary>
    /// curStar is the sum of the stored stars over the chapter's scenes. Each box is CLOSE when its
    /// requirement exceeds that sum, OPEN when its dropbox ID is in chapterAndSceneBoxs, and PASS
    /// otherwise. For example, with 7 stars and boxes needing 5 and 10, the first box is PASS or
    /// OPEN and the second is CLOSE.
    /// </summary>
    private ChapterInfo InitChapterInfo(Chapter chapter)
    {
        ChapterInfo newInfo = new ChapterInfo();
        newInfo.chapter = chapter;//章节信息
        newInfo.curStar = GetChapterStars(chapter.Fights);//总计获得星星

        newInfo.boxs.Clear();
        foreach (IDCount box in chapter.Boxes)
        {
            ChapterPrizeBox prizeBox = new ChapterPrizeBox();
            prizeBox.needStar = box.id;
            prizeBox.box = DBStore.instance.getDropbox(box.count);

            if (box.id > newInfo.curStar)//当前占地点数小于宝箱需要的占领点数
            {
                prizeBox.openSate = ChapterPrizeBox.OpenSate.CLOSE;
            }
            else
            {
                if (chapterAndSceneBoxs.Contains((uint)box.count))//宝箱ID
                {
                    prizeBox.openSate = ChapterPrizeBox.OpenSate.OPEN;
                }
                else
                {
                    prizeBox.openSate = ChapterPrizeBox.OpenSate.PASS;
                }
            }
            newInfo.boxs.Add(prizeBox);
        }

        return newInfo;
    }

    //获取精英或者英雄章节内场景信息
    public List<ChapterScene> GetScenesByChpaterID(int chapterID)
    {
        // A passed chapter lists every scene as PASS. An open chapter compares each scene with its
        // frontier: lower IDs are PASS, the frontier is OPEN when the player's level reaches
        // chapter.OpenLv and CLOSE otherwise, and higher IDs are CLOSE. With frontier 202 in
        // [201,202,203], that gives PASS, OPEN, CLOSE. A chapter that is neither passed nor open,
        // or unknown, gives an empty list. The result is sorted by ascending scene ID.
        List<ChapterScene> list = new List<ChapterScene>();
        Chapter chapter = DBStore.instance.getChapter(chapterID);
        if (chapter != null)
        {
            if (mPassChapters.Contains((uint)chapter.ChapterID))
            {
                for (int a = 0; a < chapter.Fights.Count; a++)
                {
                    int sceneID = chapter.Fights[a];
                    ChapterScene scene = InitSceneInfo(sceneID);
                    scene.openSate = ChapterScene.OpenSate.PASS;
                    list.Add(scene);
                }
            }
            else
            {
                for (int i = 0; i < mCurOpenChapters.Count; i++)
                {
                    if (mCurOpenChapters[i].chapterID == chapterID)
                    {
                        for (int j = 0; j < chapter.Fights.Count; j++)
                        {
                            int sceneID = chapter.Fights[j];
                            ChapterScene scene = InitSceneInfo(sceneID);
                            if (scene.scene.ID < mCurOpenChapters[i].sceneID)
                            {
                                scene.openSate = ChapterScene.OpenSate.PASS;
                            }
                            else if (scene.scene.ID == mCurOpenChapters[i].sceneID)
                            {
                                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                if (chapter.OpenLv <= playerProxy.level)
                                {
                                    scene.openSate = ChapterScene.OpenSate.OPEN;
                                }
                                else
                                {
                                    scene.openSate = ChapterScene.OpenSate.CLOSE;
                                }
                            }
                            else
                            {
                                scene.openSate = ChapterScene.OpenSate.CLOSE;
                            }
                            list.Add(scene);
                        }
                        break;
                    }
                }
            }
        }
        list.Sort(new ChapterScene());
        return list;
    }

    ChapterScene InitSceneInfo(int sceneID)
    {
        // For a scene missing from the table, scene stays null and every other field keeps its
        // default.
        ChapterScene scene = new ChapterScene();
        scene.scene = DBStore.instance.getScene(sceneID);
        if (scene.scene != null)
        {
            scene.totalStar = scene.scene.StarNum;
            if (sceneStarDic.ContainsKey((ushort)scene.scene.ID))//已挑战获得星级
            {
                scene.curStar = sceneStarDic[(ushort)scene.scene.ID];
            }
            else
            {
                scene.curStar = 0;
            }
        }
        // Fight and reset counts are copied only for scenes with reset-diamond costs. Scenes
        // without an entry in mSceneResetInfo get 0 and 0.
        if (scene.scene != null && scene.scene.FightResetDiamond.Count > 0)
        {
            if (mSceneResetInfo.ContainsKey((uint)sceneID))
            {
                scene.curFightCount = mSceneResetInfo[(uint)sceneID].curFightCount;
                scene.curResetCount = mSceneResetInfo[(uint)sceneID].curResetCount;
            }
            else
            {
                scene.curFightCount = 0;
                scene.curResetCount = 0;
            }
        }
        return scene;
    }

    /// <summary>
    /// Uses the same CLOSE, OPEN and PASS rule as InitChapterInfo, but recomputes the chapter's
    /// stars for every box. An unknown chapter gives an empty list.
    /// </summary>
    public List<ChapterPrizeBox> GetPrizeBoxByChapterID(int chapterID)
    {
        Chapter chapter = DBStore.instance.getChapter(chapterID);
        List<ChapterPrizeBox> list = new List<ChapterPrizeBox>();
        if (chapter != null)
        {
            foreach (IDCount box in chapter.Boxes)
            {
                ChapterPrizeBox prizeBox = new ChapterPrizeBox();
                prizeBox.needStar = box.id;
                prizeBox.box = DBStore.instance.getDropbox(box.count);

                int nowGetStars = GetChapterStars(chapter.Fights);
                if (box.id > nowGetStars)//当前占地点数小于宝箱需要的占领点数
                {
                    prizeBox.openSate = ChapterPrizeBox.OpenSate.CLOSE;
                }
                else
                {
                    if (chapterAndSceneBoxs.Contains((uint)box.count))//宝箱ID
                    {
                        prizeBox.openSate = ChapterPrizeBox.OpenSate.OPEN;
                    }
                    else
                    {
                        prizeBox.openSate = ChapterPrizeBox.OpenSate.PASS;
                    }
                }
                list.Add(prizeBox);
            }
        }
        return list;
    }

    /// <summary>
    /// Scenes with no stored stars add 0. For example, scenes [101,102,103] holding 3 and 2 stars
    /// sum to 5.
    /// </summary>
    public int GetChapterStars(List<int> scenes)
    {
        int currentStars = 0;//获得总星星数
        foreach (int sceneID in scenes)
        {
            if (sceneStarDic.ContainsKey((ushort)sceneID))
            {
                currentStars += sceneStarDic[(ushort)sceneID];
            }
        }
        return currentStars;
    }

    /// <summary>
    /// A scene with a star entry is PASS with its stored stars. Otherwise it is OPEN when it is the
    /// frontier of any open chapter, and CLOSE otherwise. BattleResultInfo reads totalStar from
    /// this method to zero the stars of scenes that have none configured.
    /// </summary>
    public ChapterScene GetSceneBySceneID(int sceneID)
    {
        ChapterScene newInfo = InitSceneInfo(sceneID);
        if (newInfo.scene != null)
        {
            newInfo.totalStar = newInfo.scene.StarNum;
            if (sceneStarDic.ContainsKey((ushort)sceneID))
            {
                newInfo.openSate = ChapterScene.OpenSate.PASS;//已打过,通关
                newInfo.curStar = sceneStarDic[(ushort)sceneID];
            }
            else
            {
                //判断是否为当前该打的关卡
                bool isCurFight = false;
                foreach (NGTChapRecord chapterInfo in this.mCurOpenChapters)
                {
                    if (chapterInfo.sceneID == sceneID)
                    {
                        isCurFight = true;
                        break;
                    }
                }
                if (isCurFight)
                {
                    newInfo.openSate = ChapterScene.OpenSate.OPEN;//可挑战
                }
                else
                {
                    newInfo.openSate = ChapterScene.OpenSate.CLOSE;//未开启
                }
                newInfo.curStar = 0;
            }
            if (newInfo.scene.StarNum > 0)
            {
                return newInfo;
            }
        }
        return newInfo;
    }

    //是否精英或英雄副本，修改战斗中重新开始时，重新选择的关卡记录
    public void PVEFightScene(uint chapterID, uint sceneID)
    {
        // Starts a new current record, with plot left at its default, and discards the previous
        // result and stats. This is done when a scene is chosen again during a fight.
        curPveRecord = new NGTChapRecord();
        curPveRecord.chapterID = chapterID;
        curPveRecord.sceneID = sceneID;
        battleReultInfo = null;//战报
        fightStats = null;//战斗记录
    }
	//授权认证服务器
	public void SendReqBattlePVE(uint type ,uint id ,uint chapterID ,uint sceneID)
	{
        Debug.Log("SendReqBattlePVE");
		NGReqBattlePVE msg = new NGReqBattlePVE();
		msg.type = type;
		msg.id = id;
		msg.chapterID = chapterID;
		msg.sceneID = sceneID;
		MemoryStream msStream = CommonFunc.GetMSGStream(msg);
		Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_SendReqBattlePVE, (int)MessageProtocol.Message);
	}


    /// <summary>
    /// Captures only the player's level and exp before a carbon fight. The BattleResultInfo
    /// constructor later fills the cur* fields of this same object.
    /// </summary>
    public void RecordPreFightInfo()
    {
        oldHeroInfo = new BattleResultInfo.HeroInfo();

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        oldHeroInfo.lastLevel = (uint)playerProxy.level;
        oldHeroInfo.lastExp = (uint)playerProxy.curLevelExp;
        oldHeroInfo.lastMaxExp = (uint)playerProxy.curLevelExpMax;
    }
    //授权认证服务器
    public void SendReqCarbonBattleGround(uint type, uint id, uint chapterID, uint sceneID)
    {
        // The snapshot is taken before the request is sent, so it reflects the state before the
        // fight. PVELvUp stays true until HandleBattleResult clears it.
        RecordPreFightInfo();
        Debug.Log("SendReqCarbonBattleGround");
        PlayerLvUpProxy lvProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
        lvProxy.PVELvUp = true;

        NGReqCarbonBattleGround msg = new NGReqCarbonBattleGround();
        msg.type = type;
        msg.chapterID = chapterID;
        msg.sceneID = sceneID;
        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_ReqCarbonBattleGround, (int)MessageProtocol.Message);
    }

    //上报战报
    public void SendReqCarbonBattleSubmit(uint type, uint id, uint chapterID, uint sceneID, byte[] buff)
    {
        Debug.Log("SendReqCarbonBattleGround");
        // On success, the SGE_AckCarbonBattleSubmit branch in HandleMSG marks the plot on
        // curPveRecord. A failure is forwarded with its data. buffLen is the buffer length cast to
        // ushort.
        NGReqCarbonBattleSubmit msg = new NGReqCarbonBattleSubmit();
        msg.type = type;
        msg.chapterID = chapterID;
        msg.sceneID = sceneID;
        msg.buffLen = (ushort)buff.Length;
        msg.buff = buff;
        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_ReqCarbonBattleSubmit, (int)MessageProtocol.Message);
    }

    //活动Pve战斗相关
    public NGReqAcitivityBattleGround lastAcitivityBattleGround;

    /// <summary>
    /// Set by SendReqOnLeaguePveBattleGround to the ID of the last league PVE battle requested.
    /// </summary>
    public uint lastLeaguePveBattleID;

    public PVESweepItemInfo cacheSweepItemInfo;
	//授权认证服务器
	public void SendReqAcitivityBattleGround(uint unActID, uint unFightID, List<uint> form)
	{
		Debug.Log("SendReqAcitivityBattleGround");

		// The request object is kept after sending. Its formation is copied from the given list
		// with AddRange.
		lastAcitivityBattleGround = new NGReqAcitivityBattleGround();
		lastAcitivityBattleGround.unActID = unActID;
		lastAcitivityBattleGround.unFightID = unFightID;
		lastAcitivityBattleGround.form.AddRange(form);
		MemoryStream msStream = CommonFunc.GetMSGStream(lastAcitivityBattleGround);
		Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_ReqAcitivityBattleGround, (int)MessageProtocol.Message);
	}

    //上报战报
    public void SendReqAcitivityBattleSubmit(uint unActID, uint unFightID, byte[] buff)
	{
        Debug.Log("SendReqAcitivityBattleSubmit");
		NGReqAcitivityBattleSubmit msg = new NGReqAcitivityBattleSubmit();
		msg.unActID = unActID;
		msg.unFightID = unFightID;
		msg.nBattleBufLen = (ushort)buff.Length;
        msg.cBattleBuf = buff;
		MemoryStream msStream = CommonFunc.GetMSGStream(msg);
		Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_ReqAcitivityBattleSubmit, (int)MessageProtocol.Message);
	}

	public void SendReqBattleErrReport(byte[] buff)
	{
		Debug.Log("SendReqBattleErrReport");
		NGBattleErrReport msg = new NGBattleErrReport();
		// The battle type comes from openFightModule, so the module must still match the battle
		// being reported.
		msg.battleType = (uint)openFightModule;
		msg.buffLen = (ushort)buff.Length;
        msg.battleBuf = buff;
		MemoryStream msStream = CommonFunc.GetMSGStream(msg);
		Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_ReqBattleErrReport, (int)MessageProtocol.Message);
	}
    //上报军团普通副本战斗数据
    public void SendReqOnLeaguePveBattleGround(uint unPveID)
    {
        Debug.Log("SendReqOnLeaguePveBattleGround");
        // Remembers the requested ID before sending.
        lastLeaguePveBattleID = unPveID;
        NGReqOnLeaguePveBattleGround msg = new NGReqOnLeaguePveBattleGround();
        msg.unPveID = unPveID;
        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_ReqOnLeaguePveBattleGround, (int)MessageProtocol.Message);
    }
    //活动Pve战斗相关-战斗结束
    public void SendReqOnLeaguePveBattleSubmit(uint unPveID, byte[] buff)
    {
        Debug.Log("SendReqOnLeaguePveBattleSubmit");
        NGReqOnLeaguePveBattleSubmit msg = new NGReqOnLeaguePveBattleSubmit();
        msg.unPveID = unPveID;
        msg.bufLen = (ushort)buff.Length;
        msg.cBattleBuf = buff;
        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_ReqOnLeaguePveBattleSubmit, (int)MessageProtocol.Message);
    }

    //获得主动升级英雄
    public List<uint> GetHeroLevelUpList()
    {
        // Lists embattled heroes that are not at their table maximum level, are below
        // roleMaxLevel, and would reach HeroExpMax with one run of the current scene. The gain is
        // ExpSpiritHero from the player's RoleExp row times the scene's SpiritNeed. For example,
        // exp 900 of 1000 with 20 × 6 = 120 gives 1020, so the hero is listed. The list is empty
        // when there is no current record or a table row is missing.
        List<uint> heroUIDList = new List<uint>();
        if (curPveRecord != null)
        {
            Scene sceneDB = DBStore.instance.getScene((int)curPveRecord.sceneID);
            if (sceneDB != null)
            {
                HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                List<RecruitHero> emToNatureHeroList = heroProxy.EmbattleHero;
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                int curLevel = playerProxy.level;
                RoleExp roleExP = DBStore.instance.getRoleExp(curLevel);
                if (roleExP != null && emToNatureHeroList != null)
                {
                    foreach (RecruitHero hero in emToNatureHeroList)
                    {
                        if (hero.Level != hero.HeroDB.MaxLV && hero.Level < heroProxy.roleMaxLevel && hero.HeroCurExp + roleExP.ExpSpiritHero * sceneDB.SpiritNeed >= hero.HeroExpMax)
                        {
                            heroUIDList.Add((uint)hero.Uid);
                        }
                    }
                }
            }
        }
        return heroUIDList;
    }


    /// <summary>
    /// Serializes the whole record and stores it on the server under PVE_RECORD_INFO_ID.
    /// mPVERecordInfo must be non-null. The stream is rewound so the full message is copied into
    /// the buffer.
    /// </summary>
    public void SendSetPVERecord()
    {
        MemoryStream msStream = CommonFunc.GetMSGStream(mPVERecordInfo);
        byte[] buff = new byte[msStream.Length];
        msStream.Seek(0, SeekOrigin.Begin);
        msStream.Read(buff, 0, buff.Length);

        SendReqRecordBuffByKey(PVE_RECORD_INFO_ID, buff);
    }


    public void SendGetPVERecord()
    {
        // AckKeyBuff notifications carrying this key are decoded by HandlePVENewRecord into
        // mPVERecordInfo.
        SendReqGetBuffByKey(PVE_RECORD_INFO_ID);
    }

    private void SendReqGetBuffByKey(uint key)
    {
        NGReqAckKey msg = new NGReqAckKey();
        msg.key = key;

        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_SendReqGetKeyBuff, (int)MessageProtocol.Message);
    }
    private void SendReqRecordBuffByKey(uint key, byte[] buff)
    {
        // buffLen is the buffer length cast to ushort.
        NGReqKeyBuff msg = new NGReqKeyBuff();
        msg.key = key;
        msg.buffLen = (ushort)buff.Length;
        msg.buff = buff;

        MemoryStream msStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msStream, (int)EGameEvent.SGE_SendReqSetKeyBuff, (int)MessageProtocol.Message);
    }
    /// <summary>
    /// Adds nothing to the base registration.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
    }
}
