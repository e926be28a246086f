/*
 * Keeps the client's copy of the player's hero lineups and sends lineup requests to the game
 * server. The static Send methods build a request message, serialize it with
 * CommonFunc.GetMSGStream, send it through Game.GetNetManager() and set the static mEmbattleType.
 * Server replies come back through HandleMSG, which decodes them and passes lineup data to
 * HandMatrixFrom. HandMatrixFrom stores each lineup in the field for its dwType; for the main
 * lineup it also rewrites every owned hero's ServerInfo.pos in HeroProxy and the player's
 * battlePower in PlayerProxy. The query methods read these cached lineups, each a fixed set of six
 * hero id slots where 0 marks an empty slot, to answer membership, free-slot and battle power
 * questions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CALNEREN;
using CALNEREN.Interfaces;
using SanGuo;
using SanGuo.Protocol;
using SanGuo.DB;
using ProtoBuf;
using System.IO;

/// <summary>
/// Holds one NGAckMatrixFrom per lineup kind it handles and answers queries about them. The
/// instance fields are filled when server replies reach HandleMSG, while mEmbattleType and
/// heroIDList are static and are also written by the static send methods, so every instance shares
/// them.
/// </summary>
public class EmbattleProxy : NetProxy
{
    //阵型是否改变
    private bool mIsInfoUpdata = false;

	/// <summary>
	/// Passed to the base constructor as this proxy's name; other proxies in this class are fetched
	/// the same way, through Facade.RetrieveProxy with their own NAME.
	/// </summary>
	public static string NAME = "EmbattleProxy";
	public EmbattleProxy() : base(NAME)
	{
		// The five message IDs this proxy subscribes to, returned by ListMSGInterests; HandleMSG
		// has one branch for each of them, so a new branch there also needs its ID added to this
		// list.
		mListMSGInterests = new List<int> { (int)MessageTypeID.MSG_GS_EMBATTLE_SAVE, (int)MessageTypeID.MSG_GS_Camp_SAVE, (int)MessageTypeID.MSG_GS_EMBATTLE_ADD,
			(int)MessageTypeID.MSG_GS_MATRIX_INFO, (int)MessageTypeID.MSG_GS_Camp_INFO };
	}
	/// <summary>
	/// Static backing field shared by all instances; it starts as the main lineup and is
	/// overwritten by SendNewSaveFrom, SendHeroMatrixForm, SendCreateCampTeam, SendHeroCampForm and
	/// by every successful lineup reply in HandMatrixFrom.
	/// </summary>
	private static EmbattleType embattleType = EmbattleType.kMainFormId;
	public static EmbattleType mEmbattleType
	{
		get { return embattleType; }
		set { embattleType = value; }
	}

	/// <summary>
	/// The numeric values are the dwType numbers exchanged with the server: send methods cast them
	/// to uint and HandMatrixFrom switches on the received uint, so changing a value changes what
	/// is sent and which cache a reply lands in. The values are not contiguous; for example 3 to 10
	/// and 42 to 59 have no member.
	/// </summary>
	public enum EmbattleType
	{ 
		none                = 0,
		kMainFormId         = 1,//主城阵容
		kTrialsFormId       = 2,//试练阵容
	    kArenaFormId        = 11,	//竞技场阵容
        kArenaFormId1       = 21,	//竞技场防守阵容1
        kArenaFormId2       = 22,	//竞技场防守阵容2
        kArenaFormId3       = 23,	//竞技场防守阵容3
        kArenaFormId4       = 24,	//竞技场防守阵容4
        kArenaFormId5       = 25,	//竞技场防守阵容5
        kLeagueFormId1      = 31,	//联盟战进攻阵容1
        kLeagueFormId2      = 32,   //联盟战进攻阵容2
        kLeagueFormId3      = 33,   //联盟战进攻阵容3
        kLeagueFormId4      = 34,   //联盟战进攻阵容4
        kLeagueFormId5      = 35,   //联盟战进攻阵容5
        kLeagueFormId6      = 36,   //联盟战进攻阵容6
        kLeagueFormId7      = 37,   //联盟战进攻阵容7
        kLeagueFormId8      = 38,   //联盟战进攻阵容8
        kLeagueFormId9      = 39,   //联盟战进攻阵容9
        kLeagueFormId10     = 40,   //联盟战进攻阵容10
        kLeagueFormId11     = 41,   //联盟战进攻阵容11
        kCampFightFormId1   = 60,   //争霸赛阵容1 
        kCampFightFormId2   = 61,	//争霸赛阵容2
        kCampFightFormId3   = 62,	//争霸赛阵容3
        kTempFormId         = 70,	//上阵布阵临时阵容
		kPeakednessForm1    = 80,	//巅峰竞技场阵容1
		kPeakednessForm2    = 81,   //巅峰竞技场阵容2
		kPeakednessForm3    = 82,   //巅峰竞技场阵容3
		kPeakednessForm4    = 83,   //巅峰竞技场阵容4
		kPeakednessForm5    = 84,   //巅峰竞技场阵容5
		kPeakednessForm6    = 85,   //巅峰竞技场阵容6
		kPeakednessForm7    = 86,   //巅峰竞技场阵容7
		kPeakednessForm8    = 87,   //巅峰竞技场阵容8
        kPeakednessForm9    = 88,   //巅峰竞技场阵容9
        kPeakednessForm10   = 89,   //巅峰竞技场阵容10
        LegionCheckpoint    = 99,//军团试炼
        LegionCheckpointBOSS = 100,//军团试炼BOSS
        PVE = 101,  //pve
        Activity = 102, //活动
        LeagueFight = 103,  //联盟战
        Carriage = 104,     //联盟镖车
        AttackArena = 105, //攻打竞技场对手
        AttackMine = 106,   //攻打矿的对手
        TowerFormId = 107,  //爬塔阵容
        CarriageAttack = 108,  //押运镖车
        PlotForm = 109,  //剧情战斗阵容
		AttackPromotedArena = 110,  //攻打晋级赛擂台
        TeamPveForm = 111, //组队pve战斗
		WorldBoss = 120,	// 世界boss
		
		// 入侵模式
		InvadeForm = 130,
	};

    public enum FriendType
    {
        none = 0,
        PVE = 1,
        Trial = 2,
        Activity = 3,
    };

    /// <summary>
    /// The camp number the tournament save and request messages carry instead of the
    /// kCampFightFormId values; EmbattleTypeConvertCamp and CampConvertEmbattleType map between the
    /// two.
    /// </summary>
    public enum CampType
    {
        One = 1,
        Two = 2,
        Three = 3,
    }

    public enum HeroType
    {
        Mine = 1,       //主城
        Friend = 2,     //查看好友
        Plot = 3,       //剧情
    }

    /// <summary>
    /// The six hero ids of the last SendHeroEnterCamp call, in slot order, kept so SaveMainCamp can
    /// assign positions; it is static, so all instances share it.
    /// </summary>
    private static ulong[] heroIDList;
	//主城阵容数据
    private NGAckMatrixFrom mainEmbattle;
	/// <summary>
	/// Set by HandMatrixFrom when a reply carries kMainFormId. otherEmbattle and EmbattleFight read
	/// it for kMainFormId without a null check, so those calls need a main lineup reply to have
	/// arrived first.
	/// </summary>
	public NGAckMatrixFrom MainEmbattle
	{
		get { return this.mainEmbattle; }
		set { this.mainEmbattle = value; }
	}
	//试练阵容数据
	private NGAckMatrixFrom trialsEmbattle;
	/// <summary>
	/// Filled by HandMatrixFrom for kTrialsFormId replies; storing it does not change any hero's
	/// pos, which only follows the main lineup.
	/// </summary>
	public NGAckMatrixFrom TrialsEmbattle
	{
		get { return this.trialsEmbattle; }
		set { this.trialsEmbattle = value; }
	}
    //竞技场阵容数据
    private NGAckMatrixFrom arenaEmbattle;
    /// <summary>
    /// Filled by HandMatrixFrom for kArenaFormId replies; ArenaEmbattleVacancy, assistantEmbattle,
    /// OtherEmbattleNum, otherEmbattle and EmbattleFight all check it for null before reading its
    /// slots.
    /// </summary>
    public NGAckMatrixFrom ArenaEmbattle
    {
        get { return this.arenaEmbattle; }
        set { this.arenaEmbattle = value; }
    }

    /// <summary>
    /// Returns true when the arena lineup has fewer filled slots than CommonDefine.FormMax(). With
    /// no arena lineup loaded the count is 0, so it reports a vacancy whenever the maximum is above
    /// 0.
    /// </summary>
    public bool ArenaEmbattleVacancy()
    {
        int fightersCount = 0;
        // This local hides the static heroIDList field inside this method, so the static array is
        // neither read nor changed here.
        List<ulong> heroIDList;                    //用来存放武将ID
        if (arenaEmbattle != null)
        {
            heroIDList = new List<ulong>();
            heroIDList.Add(arenaEmbattle.heros.id1);
            heroIDList.Add(arenaEmbattle.heros.id2);
            heroIDList.Add(arenaEmbattle.heros.id3);
            heroIDList.Add(arenaEmbattle.heros.id4);
            heroIDList.Add(arenaEmbattle.heros.id5);
            heroIDList.Add(arenaEmbattle.heros.id6);
            // Counts the nonzero slots. For example, slots {5, 0, 9, 0, 0, 0} give a count of 2;
            // if FormMax() returned 5, the method would report a vacancy because 2 < 5.
            for(int i = 0; i < heroIDList.Count; i++)
            {
                if (heroIDList[i] != 0)
                {
                    //武将ID不为0的话表示此阵位有武将
                    fightersCount++;
                }
            }
        }
        int fightersMax = CommonDefine.FormMax();     //阵型上阵武将的最大数量
        return fightersCount < fightersMax;           //如果实际阵法的数量小于这个阵型可以有的最大数量，那么就返回true表示阵型有空位
    }

	//防守1竞技场阵容数据
	private NGAckMatrixFrom minedefendEmbattle1;
	/// <summary>
	/// The five defence lineups kArenaFormId1 to kArenaFormId5 each have their own field, filled by
	/// HandMatrixFrom when dwType matches. They stay null until such a reply arrives, and each
	/// reader checks for null before use.
	/// </summary>
	public NGAckMatrixFrom MinedefendEmbattle1
	{
		get { return this.minedefendEmbattle1; }
		set { this.minedefendEmbattle1 = value; }
	}
	//防守2竞技场阵容数据
	private NGAckMatrixFrom minedefendEmbattle2;
	public NGAckMatrixFrom MinedefendEmbattle2
	{
		get { return this.minedefendEmbattle2; }
		set { this.minedefendEmbattle2 = value; }
	}
	//防守3竞技场阵容数据
	private NGAckMatrixFrom minedefendEmbattle3;
	public NGAckMatrixFrom MinedefendEmbattle3
	{
		get { return this.minedefendEmbattle3; }
		set { this.minedefendEmbattle3 = value; }
	}
	//防守4竞技场阵容数据
	private NGAckMatrixFrom minedefendEmbattle4;
	public NGAckMatrixFrom MinedefendEmbattle4
	{
		get { return this.minedefendEmbattle4; }
		set { this.minedefendEmbattle4 = value; }
	}
	//防守5竞技场阵容数据
	private NGAckMatrixFrom minedefendEmbattle5;
	public NGAckMatrixFrom MinedefendEmbattle5
	{
		get { return this.minedefendEmbattle5; }
		set { this.minedefendEmbattle5 = value; }
	}
	//争霸赛阵容数据1
    private NGAckMatrixFrom campEmbattle1;
    /// <summary>
    /// The three tournament lineups are filled by HandMatrixFrom only when a reply's dwType is
    /// exactly 60, 61 or 62. otherEmbattle is the only query method here that looks at them;
    /// assistantEmbattle, OtherEmbattleNum and EmbattleFight do not.
    /// </summary>
    public NGAckMatrixFrom CampEmbattle1
    {
        get { return this.campEmbattle1; }
        set { this.campEmbattle1 = value; }
    }
    //争霸赛阵容数据2
    private NGAckMatrixFrom campEmbattle2;
    public NGAckMatrixFrom CampEmbattle2
    {
        get { return this.campEmbattle2; }
        set { this.campEmbattle2 = value; }
    }
    //争霸赛阵容数据3
    private NGAckMatrixFrom campEmbattle3;
    public NGAckMatrixFrom CampEmbattle3
    {
        get { return this.campEmbattle3; }
        set { this.campEmbattle3 = value; }
    }

    //是否雇佣
    private bool asEmbattle;
    public bool AssEmbattle
    {
        get { return this.asEmbattle; }
        set { this.asEmbattle = value; }
    }

	private List<int> mListMSGInterests;

	/// <summary>
	/// Returns the list built in the constructor itself, not a copy.
	/// </summary>
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	/// <summary>
	/// Dispatches on notification.ID, and each branch expects notification.Body to be a
	/// NetEventData. A reply is acted on only when head.uMsgErrno equals ERR.NONE: the branches for
	/// the two save replies and the add reply check it here, and the lineup info branch relies on
	/// the check inside HandMatrixFrom.
	/// </summary>
	public override void HandleMSG(INotification notification)
	{   
        //当前阵型数据更新
        if (notification.ID == (int)MessageTypeID.MSG_GS_EMBATTLE_SAVE)
        {
            NetEventData _Data = notification.Body as NetEventData;
            if (_Data.head.uMsgErrno == (uint)ERR.NONE)
            {
                NGAckSaveForm _ack = new NGAckSaveForm();
                CommonFunc.ReadMSGByStream<NGAckSaveForm>(_ack, _Data.buf);
                // Runs before the two notices below, so the lineup caches, hero positions and
                // battle power are already updated when MSG_GS_EMBATTLE_SAVE and
                // NT_FIGHT_POWER_UPDATE are sent on to other listeners.
                HandMatrixFrom(_Data);
                Facade.SendNotification((int)MessageTypeID.MSG_GS_EMBATTLE_SAVE);              
                Facade.SendNotification((int)NotifyTypeID.NT_FIGHT_POWER_UPDATE);
            }
        }
        /*争霸赛保存成功回调*/
        else if (notification.ID == (int)MessageTypeID.MSG_GS_Camp_SAVE)
        {
            NetEventData _Data = notification.Body as NetEventData;
            if (_Data.head.uMsgErrno == (uint)ERR.NONE)
            {
                NGAckSaveForm _ack = new NGAckSaveForm();
                CommonFunc.ReadMSGByStream<NGAckSaveForm>(_ack, _Data.buf);
                HandCampFrom(_Data);
                // A tournament save is announced with the ordinary MSG_GS_EMBATTLE_SAVE notice,
                // not MSG_GS_Camp_SAVE, so views listening for a lineup save also react to it.
                Facade.SendNotification((int)MessageTypeID.MSG_GS_EMBATTLE_SAVE);
                Facade.SendNotification((int)NotifyTypeID.NT_FIGHT_POWER_UPDATE);
            }
        }
		// 更新战斗力
        else if (notification.ID == (int)MessageTypeID.MSG_GS_EMBATTLE_ADD)
        {
            NetEventData _Data = notification.Body as NetEventData;
			if (_Data.head.uMsgErrno == (uint)ERR.NONE)
			{
				// The reply names one hero, fid, and its new slot, fpos. Only that hero's pos is
				// written; all other heroes keep theirs. An fpos of 0 takes the hero out of the
				// battle power sum below, because only heroes with a nonzero pos are added.
				NGAckLeveCamp _ack = new NGAckLeveCamp();
				CommonFunc.ReadMSGByStream<NGAckLeveCamp>(_ack, _Data.buf);
				HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				// Indexing HeroDataDic throws KeyNotFoundException if fid is not an owned hero.
				heroProxy.HeroDataDic[_ack.fid].ServerInfo.pos = (byte)_ack.fpos;

                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                HeroProxy hp = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                int tempFight = 0;
                // Walks every owned hero rather than a stored lineup. For example, heroes with pos
                // 1 (MaxFight 1200), pos 0 (800) and pos 3 (1500) give 2700; the 800 is left out
                // because its pos is 0.
                foreach (KeyValuePair<ulong, RecruitHero> item in hp.HeroDataDic)
                {
                    if (item.Value.ServerInfo.pos != 0)
                        tempFight += item.Value.MaxFight;
                }
                // tempFight is the sum of the battle power of every hero that still holds a position.
                playerProxy.playerBaseInfo.battlePower = (uint)tempFight;
			}
        }
        /*推送更新阵型                           
         * (上阵下阵时需要先发请求才会收到回调)
         * 收到回调再送出请求显示动画
         * */
        else if (notification.ID == (int)MessageTypeID.MSG_GS_MATRIX_INFO)
        {
            // Unlike the save reply, the error number is not checked here; HandMatrixFrom checks
            // it itself and ignores failed replies.
            NetEventData _Data = notification.Body as NetEventData;
            HandMatrixFrom(_Data);
            // This notice is sent even when HandMatrixFrom ignored a reply with an error number,
            // so listeners can receive it while the cached lineups are unchanged.
            Facade.SendNotification((int)MessageTypeID.MSG_GS_MATRIX_INFO);
        }
        /*争霸赛更新阵型*/
        else if (notification.ID == (int)MessageTypeID.MSG_GS_Camp_INFO)
        {
            NetEventData _Data = notification.Body as NetEventData;
            HandCampFrom(_Data);
            // The camp reply raises the same MSG_GS_MATRIX_INFO notice as a normal lineup update,
            // so listeners cannot tell the two apart.
            Facade.SendNotification((int)MessageTypeID.MSG_GS_MATRIX_INFO);
        }
	}

	/// <summary>
	/// Decodes a lineup reply as NGAckMatrixFrom and routes it by dwType into the matching cache
	/// field. The main lineup case also rebuilds hero positions, HeroProxy.EmbattleHero, the gift
	/// type and the player's battle power. The arena case triggers its follow-up calls. The other
	/// handled types only replace their field.
	/// </summary>
	private void HandMatrixFrom(NetEventData data)
	{
		if (data.head.uMsgErrno == (uint)ERR.NONE)
		{
			// A fresh object is decoded for each reply and stored by reference in the cache field,
			// so each reply replaces the previous lineup object rather than merging into it.
			NGAckMatrixFrom _ack = new NGAckMatrixFrom();
			CommonFunc.ReadMSGByStream<NGAckMatrixFrom>(_ack, data.buf);
			
			HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		
            // The static type follows whatever type the server sent back, even one with no case
            // below, so it reflects the last reply and not only the last request.
            mEmbattleType = (EmbattleType)_ack.dwType;
			// The cases compare against enum values cast to uint, because dwType arrives as a raw
			// uint.
			switch (_ack.dwType)
			{
                case (uint)EmbattleType.kMainFormId:
				{
					mainEmbattle = _ack;
					// Slot order matters: the index of an id in this list plus one becomes the
					// hero's pos, so id1 is position 1 and id6 is position 6. Empty slots hold 0
					// and never match a real hero id.
					List<ulong> eheroIDList = new List<ulong>();
					eheroIDList.Add(_ack.heros.id1);
					eheroIDList.Add(_ack.heros.id2);
					eheroIDList.Add(_ack.heros.id3);
					eheroIDList.Add(_ack.heros.id4);
					eheroIDList.Add(_ack.heros.id5);
					eheroIDList.Add(_ack.heros.id6);
					// Walks the owned heroes rather than the six slots, so a slot id that is not a
					// key of HeroDataDic is never looked up. EmbattleHero is filled in HeroDataDic
					// key order, not slot order.
					List<ulong> ownHeroIDList = new List<ulong>(heroProxy.HeroDataDic.Keys);
					// EmbattleHero is rebuilt from scratch on every main lineup reply; every owned
					// hero not in the six slots gets pos 0, so the hero data always matches the
					// latest server lineup.
					heroProxy.EmbattleHero.Clear();
					for (int i = 0; i < ownHeroIDList.Count;i++)
					{
						if (eheroIDList.Contains(ownHeroIDList[i]))
						{
							// IndexOf gives the first matching slot. For example, with slots {0,
							// 42, 0, 17, 0, 0}, hero 42 gets pos 2, hero 17 gets pos 4 and every
							// other owned hero gets pos 0. A hero listed in two slots would take
							// the lower position.
							heroProxy.HeroDataDic[ownHeroIDList[i]].ServerInfo.pos = (byte)(eheroIDList.IndexOf(ownHeroIDList[i]) + 1);
							heroProxy.EmbattleHero.Add(heroProxy.HeroDataDic[ownHeroIDList[i]]);
						}
						else
							heroProxy.HeroDataDic[ownHeroIDList[i]].ServerInfo.pos = 0;
					}

					// A gift id of 0 leaves the previous SkillTreeProxy.giftType unchanged.
					if (_ack.dwGiftId != 0)
						SkillTreeProxy.giftType = (int)_ack.dwGiftId;

                    PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME)as PlayerProxy;
                    // Battle power is recalculated after mainEmbattle and the hero positions are
                    // updated above; running it earlier would sum the old lineup.
                    playerProxy.playerBaseInfo.battlePower = (uint)EmbattleFight(EmbattleType.kMainFormId);
				}
                break;
                case (uint)EmbattleType.kTrialsFormId:
				{
					// Only the cached trial lineup changes; hero positions and battle power still
					// describe the main lineup.
					trialsEmbattle = _ack;
				}
                break;
                // Storing the arena lineup also runs the arena prompt, the hero power refresh and
                // a top menu notice; the other types only store the data.
                case (uint)EmbattleType.kArenaFormId:
				{
					arenaEmbattle = _ack;
                    ArenaProxy arenaProxy = Facade.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
                    // Runs after arenaEmbattle has been replaced, so the arena prompt and
                    // EmbattlePower are called with the new arena lineup already stored on this
                    // proxy.
                    arenaProxy.ShowArenaPrompt();
					heroProxy.EmbattlePower();
                    Facade.SendNotification((int)TopMenu.MsgAddNewWindow);
                }
                break;
                // Types with no case here, such as tournament league, peak or temporary lineups,
                // are ignored apart from the mEmbattleType update above.
                case (uint)EmbattleType.kArenaFormId1:
				{
					// This case and the defence cases below it only replace their cached lineup;
					// hero positions, battle power and notices are left as they were.
					minedefendEmbattle1 = _ack;
				}
                break;
                case (uint)EmbattleType.kArenaFormId2:
				{
					minedefendEmbattle2 = _ack;
				}
                break;
                case (uint)EmbattleType.kArenaFormId3:
				{
					minedefendEmbattle3 = _ack;
				}
                break;
                case (uint)EmbattleType.kArenaFormId4:
				{
					minedefendEmbattle4 = _ack;
				}
                break;
                case (uint)EmbattleType.kArenaFormId5:
				{
					minedefendEmbattle5 = _ack;
				}
                break;
                // Reached only when dwType equals 60, 61 or 62 exactly, the full EmbattleType
                // values, not the camp numbers 1 to 3.
                case (uint)EmbattleType.kCampFightFormId1:
                {
                    campEmbattle1 = _ack;
                }
                break;
                case (uint)EmbattleType.kCampFightFormId2:
                {
                    campEmbattle2 = _ack;
                }
                break;
                case (uint)EmbattleType.kCampFightFormId3:
                {
                    campEmbattle3 = _ack;
                }
                break;
			}
		}
	}


	private void HandCampFrom(NetEventData data)
	{
	}

	private void SetAssistantEmbattle()
	{
		HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		List<RecruitHero> ownRecruitHeroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
		//雇佣武将变更调用单独入口
		for (int i = 0; i < ownRecruitHeroList.Count; i++)
		{
		}
	}

    /// <summary>
    /// Returns true if uid is in the trial, arena or any of the five defence lineups; lineups not
    /// yet received are skipped. The main and tournament lineups are not checked.
    /// </summary>
    public bool assistantEmbattle(uint uid)
    {
        bool check = false;
        if (trialsEmbattle != null)
        {
            List<ulong> idlist = new List<ulong>();
            // Because empty slots hold 0, passing uid 0 returns true whenever any received lineup
            // checked here has an empty slot.
            idlist.Add(trialsEmbattle.heros.id1);
            idlist.Add(trialsEmbattle.heros.id2);
            idlist.Add(trialsEmbattle.heros.id3);
            idlist.Add(trialsEmbattle.heros.id4);
            idlist.Add(trialsEmbattle.heros.id5);
            idlist.Add(trialsEmbattle.heros.id6);
            // uid is a uint and is widened to ulong for Contains, so only hero ids within the uint
            // range can be passed in. The checks go on after a match; the result does not change,
            // because check is only ever set to true.
            if (idlist.Contains(uid))
            {
                check = true;
            }
        }

        if (arenaEmbattle != null)
        {
            List<ulong> idlist = new List<ulong>();
            idlist.Add(arenaEmbattle.heros.id1);
            idlist.Add(arenaEmbattle.heros.id2);
            idlist.Add(arenaEmbattle.heros.id3);
            idlist.Add(arenaEmbattle.heros.id4);
            idlist.Add(arenaEmbattle.heros.id5);
            idlist.Add(arenaEmbattle.heros.id6);
            if (idlist.Contains(uid))
            {
                check = true;
            }
        }

        if (minedefendEmbattle1 != null)
        {
            List<ulong> idlist = new List<ulong>();
            idlist.Add(minedefendEmbattle1.heros.id1);
            idlist.Add(minedefendEmbattle1.heros.id2);
            idlist.Add(minedefendEmbattle1.heros.id3);
            idlist.Add(minedefendEmbattle1.heros.id4);
            idlist.Add(minedefendEmbattle1.heros.id5);
            idlist.Add(minedefendEmbattle1.heros.id6);
            if (idlist.Contains(uid))
            {
                check = true;
            }
        }

		if (minedefendEmbattle2 != null)
        {
            List<ulong> idlist = new List<ulong>();
            idlist.Add(minedefendEmbattle2.heros.id1);
            idlist.Add(minedefendEmbattle2.heros.id2);
            idlist.Add(minedefendEmbattle2.heros.id3);
            idlist.Add(minedefendEmbattle2.heros.id4);
            idlist.Add(minedefendEmbattle2.heros.id5);
            idlist.Add(minedefendEmbattle2.heros.id6);
            if (idlist.Contains(uid))
            {
                check = true;
            }
        }

		if (minedefendEmbattle3 != null)
        {
            List<ulong> idlist = new List<ulong>();
            idlist.Add(minedefendEmbattle3.heros.id1);
            idlist.Add(minedefendEmbattle3.heros.id2);
            idlist.Add(minedefendEmbattle3.heros.id3);
            idlist.Add(minedefendEmbattle3.heros.id4);
            idlist.Add(minedefendEmbattle3.heros.id5);
            idlist.Add(minedefendEmbattle3.heros.id6);
            if (idlist.Contains(uid))
            {
                check = true;
            }
        }

		if (minedefendEmbattle4 != null)
        {
            List<ulong> idlist = new List<ulong>();
            idlist.Add(minedefendEmbattle4.heros.id1);
            idlist.Add(minedefendEmbattle4.heros.id2);
            idlist.Add(minedefendEmbattle4.heros.id3);
            idlist.Add(minedefendEmbattle4.heros.id4);
            idlist.Add(minedefendEmbattle4.heros.id5);
            idlist.Add(minedefendEmbattle4.heros.id6);
            if (idlist.Contains(uid))
            {
                check = true;
            }
        }

		if (minedefendEmbattle5 != null)
        {
            List<ulong> idlist = new List<ulong>();
            idlist.Add(minedefendEmbattle5.heros.id1);
            idlist.Add(minedefendEmbattle5.heros.id2);
            idlist.Add(minedefendEmbattle5.heros.id3);
            idlist.Add(minedefendEmbattle5.heros.id4);
            idlist.Add(minedefendEmbattle5.heros.id5);
            idlist.Add(minedefendEmbattle5.heros.id6);
            if (idlist.Contains(uid))
            {
                check = true;
            }
        }

        return check;
    }

    //对应阵型还可上阵武将的数量
    public int OtherEmbattleNum(EmbattleType type)
    {
        int hasNum = 0;
        int maxNum = 0;
        int heroNum = 0;
        List<ulong> nidlist = new List<ulong>();
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Takes FormNum from the last entry whose RoleLevel does not exceed the player's level,
        // and stops at the first entry that does, so FormDic must enumerate in ascending
        // RoleLevel. For example, with entries RoleLevel 1 giving 2, 10 giving 3 and 20 giving 4,
        // a level 15 player gets 3. If the first entry is already above the player's level, maxNum
        // stays 0.
        foreach (KeyValuePair<int, Form> item in DBStore.instance.FormDic())
        {
            if (playerProxy.level < item.Value.RoleLevel)
            {
                break;
            }
            maxNum = item.Value.FormNum;
        }

        // Each case counts the nonzero slots of its lineup; a lineup that has not been received
        // counts as 0 filled slots. Tournament and other unlisted types fall through with hasNum
        // 0.
        switch (type)
        {
            case EmbattleType.kMainFormId:
                // The main lineup is not counted, so for kMainFormId, and for any type without a
                // case, the result is the full maxNum.
                break;
            case EmbattleType.kTrialsFormId:            //试炼阵型
                hasNum = 0;
                if (trialsEmbattle != null)                      //有没有这个阵型的其他数据
                {
                    nidlist = new List<ulong>();
                    nidlist.Add(trialsEmbattle.heros.id1);
                    nidlist.Add(trialsEmbattle.heros.id2);
                    nidlist.Add(trialsEmbattle.heros.id3);
                    nidlist.Add(trialsEmbattle.heros.id4);
                    nidlist.Add(trialsEmbattle.heros.id5);
                    nidlist.Add(trialsEmbattle.heros.id6);
                    for (int i = 0; i < nidlist.Count; i++)
                    {
                        if (nidlist[i] != 0)
                        {
                            hasNum++;
                        }
                    }
                }
                break;
            case EmbattleType.kArenaFormId:             //竞技场阵型
                hasNum = 0;
                if (arenaEmbattle != null)                       //有没有这个阵型的其他数据
                {
                    nidlist = new List<ulong>();
                    nidlist.Add(arenaEmbattle.heros.id1);
                    nidlist.Add(arenaEmbattle.heros.id2);
                    nidlist.Add(arenaEmbattle.heros.id3);
                    nidlist.Add(arenaEmbattle.heros.id4);
                    nidlist.Add(arenaEmbattle.heros.id5);
                    nidlist.Add(arenaEmbattle.heros.id6);
                    for (int i = 0; i < nidlist.Count; i++)
                    {
                        if (nidlist[i] != 0)
                        {
                            hasNum++;
                        }
                    }
                }
                break;
            case EmbattleType.kArenaFormId1:            //防守阵型1
                hasNum = 0;
                if (minedefendEmbattle1 != null)                 //有没有这个阵型的其他数据
                {
                    nidlist = new List<ulong>();
                    nidlist.Add(minedefendEmbattle1.heros.id1);
                    nidlist.Add(minedefendEmbattle1.heros.id2);
                    nidlist.Add(minedefendEmbattle1.heros.id3);
                    nidlist.Add(minedefendEmbattle1.heros.id4);
                    nidlist.Add(minedefendEmbattle1.heros.id5);
                    nidlist.Add(minedefendEmbattle1.heros.id6);
                    for (int i = 0; i < nidlist.Count; i++)
                    {
                        if (nidlist[i] != 0)
                        {
                            hasNum++;
                        }
                    }
                }
                break;
            case EmbattleType.kArenaFormId2:            //防守阵型2
                hasNum = 0;
                if (minedefendEmbattle2 != null)                //有没有这个阵型的其他数据
                {
                    nidlist = new List<ulong>();
                    nidlist.Add(minedefendEmbattle2.heros.id1);
                    nidlist.Add(minedefendEmbattle2.heros.id2);
                    nidlist.Add(minedefendEmbattle2.heros.id3);
                    nidlist.Add(minedefendEmbattle2.heros.id4);
                    nidlist.Add(minedefendEmbattle2.heros.id5);
                    nidlist.Add(minedefendEmbattle2.heros.id6);
                    for (int i = 0; i < nidlist.Count; i++)
                    {
                        if (nidlist[i] != 0)
                        {
                            hasNum++;
                        }
                    }
                }
                break;
            case EmbattleType.kArenaFormId3:                //防守阵型3
                hasNum = 0;
                if (minedefendEmbattle3 != null)                //有没有这个阵型的其他数据
                {
                    nidlist = new List<ulong>();
                    nidlist.Add(minedefendEmbattle3.heros.id1);
                    nidlist.Add(minedefendEmbattle3.heros.id2);
                    nidlist.Add(minedefendEmbattle3.heros.id3);
                    nidlist.Add(minedefendEmbattle3.heros.id4);
                    nidlist.Add(minedefendEmbattle3.heros.id5);
                    nidlist.Add(minedefendEmbattle3.heros.id6);
                    for (int i = 0; i < nidlist.Count; i++)
                    {
                        if (nidlist[i] != 0)
                        {
                            hasNum++;
                        }
                    }
                }
                break;
            case EmbattleType.kArenaFormId4:                //防守阵型4
                hasNum = 0;
                if (minedefendEmbattle4 != null)                //有没有这个阵型的其他数据
                {
                    nidlist = new List<ulong>();
                    nidlist.Add(minedefendEmbattle4.heros.id1);
                    nidlist.Add(minedefendEmbattle4.heros.id2);
                    nidlist.Add(minedefendEmbattle4.heros.id3);
                    nidlist.Add(minedefendEmbattle4.heros.id4);
                    nidlist.Add(minedefendEmbattle4.heros.id5);
                    nidlist.Add(minedefendEmbattle4.heros.id6);
                    for (int i = 0; i < nidlist.Count; i++)
                    {
                        if (nidlist[i] != 0)
                        {
                            hasNum++;
                        }
                    }
                }
                break;
            case EmbattleType.kArenaFormId5:                //防守阵型5
                hasNum = 0;
                if (minedefendEmbattle5 != null)                //有没有这个阵型的其他数据
                {
                    nidlist = new List<ulong>();
                    nidlist.Add(minedefendEmbattle5.heros.id1);
                    nidlist.Add(minedefendEmbattle5.heros.id2);
                    nidlist.Add(minedefendEmbattle5.heros.id3);
                    nidlist.Add(minedefendEmbattle5.heros.id4);
                    nidlist.Add(minedefendEmbattle5.heros.id5);
                    nidlist.Add(minedefendEmbattle5.heros.id6);
                    for (int i = 0; i < nidlist.Count; i++)
                    {
                        if (nidlist[i] != 0)
                        {
                            hasNum++;
                        }
                    }
                }
                break;
        }
        // The result is free slots. For example, maxNum 3 with an arena lineup holding two ids
        // gives 1. It goes negative when a lineup holds more ids than maxNum, for instance when
        // maxNum stayed 0.
        return maxNum - hasNum;
    }

    // 判断某武将是否上某个阵型
    public bool otherEmbattle(EmbattleType type, ulong uid)
    {
        // Returns false for types without a case, such as league, peak or temporary lineups, and
        // for lineups not yet received. As in assistantEmbattle, uid 0 matches any empty slot.
        bool check = false;
        List<ulong> nidlist = new List<ulong>();

        switch (type)
        {
            // Unlike the other cases, this one reads mainEmbattle without checking it for null, so
            // it needs a main lineup reply to have been stored.
            case EmbattleType.kMainFormId:
                nidlist.Add(mainEmbattle.heros.id1);
                nidlist.Add(mainEmbattle.heros.id2);
                nidlist.Add(mainEmbattle.heros.id3);
                nidlist.Add(mainEmbattle.heros.id4);
                nidlist.Add(mainEmbattle.heros.id5);
                nidlist.Add(mainEmbattle.heros.id6);
                if (nidlist.Contains(uid))
                {
                    check = true;
                }
                break;
            case EmbattleType.kTrialsFormId:            //试炼阵型
                if (trialsEmbattle != null)             //有没有这个阵型的其他数据
                {
                    nidlist.Add(trialsEmbattle.heros.id1);
                    nidlist.Add(trialsEmbattle.heros.id2);
                    nidlist.Add(trialsEmbattle.heros.id3);
                    nidlist.Add(trialsEmbattle.heros.id4);
                    nidlist.Add(trialsEmbattle.heros.id5);
                    nidlist.Add(trialsEmbattle.heros.id6);
                    if (nidlist.Contains(uid))
                    {
                        check = true;
                    }
                }
                break;
            case EmbattleType.kArenaFormId:             //竞技场阵型
                if (arenaEmbattle != null)
                {
                    nidlist.Add(arenaEmbattle.heros.id1);
                    nidlist.Add(arenaEmbattle.heros.id2);
                    nidlist.Add(arenaEmbattle.heros.id3);
                    nidlist.Add(arenaEmbattle.heros.id4);
                    nidlist.Add(arenaEmbattle.heros.id5);
                    nidlist.Add(arenaEmbattle.heros.id6);
                    if (nidlist.Contains(uid))
                    {
                        check = true;
                    }
                }
                break;
            case EmbattleType.kArenaFormId1:            //防守阵型1
                if (minedefendEmbattle1 != null)
                {
                    nidlist.Add(minedefendEmbattle1.heros.id1);
                    nidlist.Add(minedefendEmbattle1.heros.id2);
                    nidlist.Add(minedefendEmbattle1.heros.id3);
                    nidlist.Add(minedefendEmbattle1.heros.id4);
                    nidlist.Add(minedefendEmbattle1.heros.id5);
                    nidlist.Add(minedefendEmbattle1.heros.id6);
                    if (nidlist.Contains(uid))
                    {
                        check = true;
                    }
                }
                break;
            case EmbattleType.kArenaFormId2:            //防守阵型2
                if (minedefendEmbattle2 != null)
                {
                    nidlist.Add(minedefendEmbattle2.heros.id1);
                    nidlist.Add(minedefendEmbattle2.heros.id2);
                    nidlist.Add(minedefendEmbattle2.heros.id3);
                    nidlist.Add(minedefendEmbattle2.heros.id4);
                    nidlist.Add(minedefendEmbattle2.heros.id5);
                    nidlist.Add(minedefendEmbattle2.heros.id6);
                    if (nidlist.Contains(uid))
                    {
                        check = true;
                    }
                }
                break;
            case EmbattleType.kArenaFormId3:            //防守阵型3
                if (minedefendEmbattle3 != null)
                {
                    nidlist.Add(minedefendEmbattle3.heros.id1);
                    nidlist.Add(minedefendEmbattle3.heros.id2);
                    nidlist.Add(minedefendEmbattle3.heros.id3);
                    nidlist.Add(minedefendEmbattle3.heros.id4);
                    nidlist.Add(minedefendEmbattle3.heros.id5);
                    nidlist.Add(minedefendEmbattle3.heros.id6);
                    if (nidlist.Contains(uid))
                    {
                        check = true;
                    }
                }
                break;
            case EmbattleType.kArenaFormId4:            //防守阵型4
                if (minedefendEmbattle4 != null)
                {
                    nidlist.Add(minedefendEmbattle4.heros.id1);
                    nidlist.Add(minedefendEmbattle4.heros.id2);
                    nidlist.Add(minedefendEmbattle4.heros.id3);
                    nidlist.Add(minedefendEmbattle4.heros.id4);
                    nidlist.Add(minedefendEmbattle4.heros.id5);
                    nidlist.Add(minedefendEmbattle4.heros.id6);
                    if (nidlist.Contains(uid))
                    {
                        check = true;
                    }
                }
                break;
            case EmbattleType.kArenaFormId5:            //防守阵型5
                if (minedefendEmbattle5 != null)
                {
                    nidlist.Add(minedefendEmbattle5.heros.id1);
                    nidlist.Add(minedefendEmbattle5.heros.id2);
                    nidlist.Add(minedefendEmbattle5.heros.id3);
                    nidlist.Add(minedefendEmbattle5.heros.id4);
                    nidlist.Add(minedefendEmbattle5.heros.id5);
                    nidlist.Add(minedefendEmbattle5.heros.id6);
                    if (nidlist.Contains(uid))
                    {
                        check = true;
                    }
                }
                break;
            case EmbattleType.kCampFightFormId1:        //争霸赛阵容1
                {
                    if (campEmbattle1 != null)
                    {
                        nidlist.Add(campEmbattle1.heros.id1);
                        nidlist.Add(campEmbattle1.heros.id2);
                        nidlist.Add(campEmbattle1.heros.id3);
                        nidlist.Add(campEmbattle1.heros.id4);
                        nidlist.Add(campEmbattle1.heros.id5);
                        nidlist.Add(campEmbattle1.heros.id6);
                        if (nidlist.Contains(uid))
                        {
                            check = true;
                        }
                    }
                }
                break;
            case EmbattleType.kCampFightFormId2:        //争霸赛阵容2
                {
                    if (campEmbattle2 != null)
                    {
                        nidlist.Add(campEmbattle2.heros.id1);
                        nidlist.Add(campEmbattle2.heros.id2);
                        nidlist.Add(campEmbattle2.heros.id3);
                        nidlist.Add(campEmbattle2.heros.id4);
                        nidlist.Add(campEmbattle2.heros.id5);
                        nidlist.Add(campEmbattle2.heros.id6);
                        if (nidlist.Contains(uid))
                        {
                            check = true;
                        }
                    }
                }
                break;
            case EmbattleType.kCampFightFormId3:        //争霸赛阵容3
                {
                    if (campEmbattle3 != null)
                    {
                        nidlist.Add(campEmbattle3.heros.id1);
                        nidlist.Add(campEmbattle3.heros.id2);
                        nidlist.Add(campEmbattle3.heros.id3);
                        nidlist.Add(campEmbattle3.heros.id4);
                        nidlist.Add(campEmbattle3.heros.id5);
                        nidlist.Add(campEmbattle3.heros.id6);
                        if (nidlist.Contains(uid))
                        {
                            check = true;
                        }
                    }
                }
                break;
        }
        return check;
    }

    //算出当前阵型的战力
    public int EmbattleFight(EmbattleType type)
    {
        // Sums MaxFight over the nonzero slots of the chosen lineup, using
        // HeroProxy.GetRecruitHero. Slots whose id GetRecruitHero cannot find add nothing. For
        // example, ids {11, 0, 12, 99, 0, 0}, where 11 has 1000, 12 has 1500 and 99 is not found,
        // give 2500. Types without a case, including the tournament lineups, return 0.
        int fight = 0;
		List<ulong> nidlist = new List<ulong>();
		HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        switch (type)
        {
            // Reads mainEmbattle without a null check; HandMatrixFrom calls this only after
            // storing the main lineup, so that path always has data.
            case EmbattleType.kMainFormId:
                nidlist.Add(mainEmbattle.heros.id1);
                nidlist.Add(mainEmbattle.heros.id2);
                nidlist.Add(mainEmbattle.heros.id3);
                nidlist.Add(mainEmbattle.heros.id4);
                nidlist.Add(mainEmbattle.heros.id5);
                nidlist.Add(mainEmbattle.heros.id6);
				for (int i = 0; i < nidlist.Count;i++)
				{
					// GetRecruitHero is called twice per slot, once for the null check and once
					// for MaxFight, and both calls use the same id.
					if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
						fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
				}
                break;
            case EmbattleType.kTrialsFormId:            //试炼阵型
                if (trialsEmbattle != null)             //有没有这个阵型的其他数据
                {
                    nidlist.Add(trialsEmbattle.heros.id1);
                    nidlist.Add(trialsEmbattle.heros.id2);
                    nidlist.Add(trialsEmbattle.heros.id3);
                    nidlist.Add(trialsEmbattle.heros.id4);
                    nidlist.Add(trialsEmbattle.heros.id5);
                    nidlist.Add(trialsEmbattle.heros.id6);
					for (int i = 0; i < nidlist.Count; i++)
					{
						if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
							fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
					}
                }
                break;
            case EmbattleType.kArenaFormId:             //竞技场阵型
                if (arenaEmbattle != null)
                {
                    nidlist.Add(arenaEmbattle.heros.id1);
                    nidlist.Add(arenaEmbattle.heros.id2);
                    nidlist.Add(arenaEmbattle.heros.id3);
                    nidlist.Add(arenaEmbattle.heros.id4);
                    nidlist.Add(arenaEmbattle.heros.id5);
                    nidlist.Add(arenaEmbattle.heros.id6);
					for (int i = 0; i < nidlist.Count; i++)
					{
						if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
							fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
					}
                }
                break;
            case EmbattleType.kArenaFormId1:            //防守阵型1
                if (minedefendEmbattle1 != null)
                {
                    nidlist.Add(minedefendEmbattle1.heros.id1);
                    nidlist.Add(minedefendEmbattle1.heros.id2);
                    nidlist.Add(minedefendEmbattle1.heros.id3);
                    nidlist.Add(minedefendEmbattle1.heros.id4);
                    nidlist.Add(minedefendEmbattle1.heros.id5);
                    nidlist.Add(minedefendEmbattle1.heros.id6);
					for (int i = 0; i < nidlist.Count; i++)
					{
						if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
							fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
					}
                }
                break;
            case EmbattleType.kArenaFormId2:            //防守阵型2
                if (minedefendEmbattle2 != null)
                {
                    nidlist.Add(minedefendEmbattle2.heros.id1);
                    nidlist.Add(minedefendEmbattle2.heros.id2);
                    nidlist.Add(minedefendEmbattle2.heros.id3);
                    nidlist.Add(minedefendEmbattle2.heros.id4);
                    nidlist.Add(minedefendEmbattle2.heros.id5);
                    nidlist.Add(minedefendEmbattle2.heros.id6);
					for (int i = 0; i < nidlist.Count; i++)
					{
						if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
							fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
					}
                }
                break;
            case EmbattleType.kArenaFormId3:            //防守阵型3
                if (minedefendEmbattle3 != null)
                {
                    nidlist.Add(minedefendEmbattle3.heros.id1);
                    nidlist.Add(minedefendEmbattle3.heros.id2);
                    nidlist.Add(minedefendEmbattle3.heros.id3);
                    nidlist.Add(minedefendEmbattle3.heros.id4);
                    nidlist.Add(minedefendEmbattle3.heros.id5);
                    nidlist.Add(minedefendEmbattle3.heros.id6);
					for (int i = 0; i < nidlist.Count; i++)
					{
						if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
							fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
					}
                }
                break;
            case EmbattleType.kArenaFormId4:            //防守阵型4
                if (minedefendEmbattle4 != null)
                {
                    nidlist.Add(minedefendEmbattle4.heros.id1);
                    nidlist.Add(minedefendEmbattle4.heros.id2);
                    nidlist.Add(minedefendEmbattle4.heros.id3);
                    nidlist.Add(minedefendEmbattle4.heros.id4);
                    nidlist.Add(minedefendEmbattle4.heros.id5);
                    nidlist.Add(minedefendEmbattle4.heros.id6);
					for (int i = 0; i < nidlist.Count; i++)
					{
						if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
							fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
					}
                }
                break;
            case EmbattleType.kArenaFormId5:            //防守阵型5
                if (minedefendEmbattle5 != null)
                {
                    nidlist.Add(minedefendEmbattle5.heros.id1);
                    nidlist.Add(minedefendEmbattle5.heros.id2);
                    nidlist.Add(minedefendEmbattle5.heros.id3);
                    nidlist.Add(minedefendEmbattle5.heros.id4);
                    nidlist.Add(minedefendEmbattle5.heros.id5);
                    nidlist.Add(minedefendEmbattle5.heros.id6);
					for (int i = 0; i < nidlist.Count; i++)
					{
						if (nidlist[i] != 0 && heroProxy.GetRecruitHero(nidlist[i]) != null)
							fight += heroProxy.GetRecruitHero(nidlist[i]).MaxFight;
					}
                }
                break;
        }
        return fight;
    }

	// 保存主城阵容信息
	private void SaveMainCamp()
	{
		// Assigns positions locally from the ids last sent by SendHeroEnterCamp, without waiting
		// for a reply. The cast to the non-generic IList below lets the ulong array answer
		// Contains; the boxed key is compared by value.
		HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		//首先要匹配上阵的设置阵位
		foreach (KeyValuePair<ulong, RecruitHero> item in heroProxy.HeroDataDic)
		{
			// Positions are 1-based: the id in heroIDList[0] gets pos 1 and heroIDList[5] gets pos
			// 6. If an id appears more than once, the last matching index wins. Heroes not in the
			// list keep their old pos. heroIDList is null until SendHeroEnterCamp has run.
			if (((IList)heroIDList).Contains(item.Key))
			{
				for (int i = 0; i < heroIDList.Length; i++)
				{
					if (heroIDList[i] == item.Key)
						item.Value.ServerInfo.pos = (byte)(i + 1);
				}
			}
		}
	}

	/// <summary>
	/// 上阵
	/// </summary>
	/// <param name="uid"></param>
	public static void SendHeroEnterCamp(ulong[] uid)
	{
		// uid must hold at least six entries; fewer throws IndexOutOfRangeException. The six ids
		// are also kept in the static heroIDList, which SaveMainCamp reads to assign positions.
		heroIDList = new ulong[6];
		NGReqSaveCamp _send = new NGReqSaveCamp();
		_send.id1 = uid[0]; heroIDList[0] = uid[0];
		_send.id2 = uid[1]; heroIDList[1] = uid[1];
		_send.id3 = uid[2]; heroIDList[2] = uid[2];
		_send.id4 = uid[3]; heroIDList[3] = uid[3];
		_send.id5 = uid[4]; heroIDList[4] = uid[4];
		_send.id6 = uid[5]; heroIDList[5] = uid[5];
		// Sent on GS_REQ_EMBATTLE_SAVE, the same protocol SendNewSaveFrom and SendHeroLeaveCamp
		// use; the three differ only in body type: NGReqSaveCamp here, NGReqSaveFromFormat and
		// NGReqHeroLeveCamp there.
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqSaveCamp>(_send);
		Game.GetNetManager().SendProtocolToGS(stream, GS_PROTOCOL.GS_REQ_EMBATTLE_SAVE, (int)HEAD_PRO.CMD_GUILD);
		stream = null;
		_send = null;
	}

	/// <summary>
	/// 上阵框中布阵使用的保存
	/// </summary>
	/// <param name="uid">上阵武将ID</param>
	/// <param name="dwGiftID">天赋编号</param>
    public static void SendNewSaveFrom(ulong[] uid, uint dwGiftID = 0, EmbattleType type = EmbattleType.kMainFormId)
    {
        // The static type is set to the main lineup whatever type is passed, while dwType below
        // carries the requested type; the two can differ until a reply arrives.
        mEmbattleType = EmbattleType.kMainFormId;
        // uid must hold at least six ids, read in slot order uid[0] to uid[5]. dwGiftID defaults
        // to 0; in a main lineup reply, a gift id of 0 leaves SkillTreeProxy.giftType as it was.
        NGReqSaveFromFormat _send = new NGReqSaveFromFormat();
        _send.dwGiftId = dwGiftID;
        // The requested type is sent as its enum number; for example, kArenaFormId is sent as
        // dwType 11 and kArenaFormId1 as 21.
        _send.dwType = (uint)type;
        _send.form = new NGReqSaveCamp();
        _send.form.id1 = uid[0];
        _send.form.id2 = uid[1];
        _send.form.id3 = uid[2];
        _send.form.id4 = uid[3];
        _send.form.id5 = uid[4];
        _send.form.id6 = uid[5];

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqSaveFromFormat>(_send);
        Game.GetNetManager().SendProtocolToGS(stream, GS_PROTOCOL.GS_REQ_EMBATTLE_SAVE, (int)HEAD_PRO.CMD_GUILD);
        stream = null;
        _send = null;
    }
    /// <summary>
    /// 武将下阵
    /// </summary>
    /// <param name="pos"></param>
    public static void SendHeroLeaveCamp(ushort pos)
    {
        // Only a slot number is sent, with no hero id. The ServerInfo.pos values this proxy stores
        // run from 1 to 6, and 0 means the hero is not placed.
        NGReqHeroLeveCamp _send = new NGReqHeroLeveCamp();
        _send.pos = pos;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqHeroLeveCamp>(_send);
        Game.GetNetManager().SendProtocolToGS(stream, GS_PROTOCOL.GS_REQ_EMBATTLE_SAVE, (int)HEAD_PRO.CMD_GUILD);
        _send = null;
        stream = null;
    }
    /// <summary>
    /// 发送请求阵型
    /// </summary>
    /// <param name="type">2为试练阵营 1或者不填为主城阵营</param>
    public static void SendHeroMatrixForm(EmbattleType type = EmbattleType.kMainFormId)
    {
        // mEmbattleType is set to the requested type before sending, so until the reply arrives it
        // reads as the request. HandMatrixFrom then overwrites it with the dwType the server
        // returns. For example, SendHeroMatrixForm(EmbattleType.kArenaFormId1) sends dwType 21.
        NGReqMatrixFrom _send = new NGReqMatrixFrom();
        _send.dwType = (uint)type;
        mEmbattleType = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqMatrixFrom>(_send);
        Game.GetNetManager().SendProtocolToGS(stream, GS_PROTOCOL.GS_REQ_MATRIX_INFO, (int)HEAD_PRO.CMD_GUILD);
        _send = null;
        stream = null;
    }
    /// <summary>
    /// 争霸赛保存阵型
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="dwGiftID"></param>
    /// <param name="type"></param>
    public static void SendCreateCampTeam(ulong[] uid, uint dwGiftID = 0,EmbattleType type = EmbattleType.kMainFormId)
    {
        // The static type is reset to the main lineup here, not set to the camp type that is sent,
        // so later reads of mEmbattleType see kMainFormId until a reply overwrites it.
        mEmbattleType = EmbattleType.kMainFormId;
        NGReqSaveFromFormat _send = new NGReqSaveFromFormat();
        _send.dwGiftId = dwGiftID;
        // The wire type is the camp number 1 to 3, not the EmbattleType value 60 to 62; for
        // example kCampFightFormId2 (61) is sent as 2.
        _send.dwType = (uint)EmbattleTypeConvertCamp(type);
        _send.form = new NGReqSaveCamp();
        _send.form.id1 = uid[0];
        _send.form.id2 = uid[1];
        _send.form.id3 = uid[2];
        _send.form.id4 = uid[3];
        _send.form.id5 = uid[4];
        _send.form.id6 = uid[5];

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqSaveFromFormat>(_send);
        // Sent on its own protocol, GS_REQ_Camp_SAVE, while the body type NGReqSaveFromFormat and
        // the six-id layout are the same as in SendNewSaveFrom.
        Game.GetNetManager().SendProtocolToGS(stream, GS_PROTOCOL.GS_REQ_Camp_SAVE, (int)HEAD_PRO.CMD_GUILD);
        stream = null;
        _send = null;
    }

    /// <summary>
    /// 争霸赛请求布阵
    /// </summary>
    /// <param name="type"></param>
    public static void SendHeroCampForm(EmbattleType type = EmbattleType.kMainFormId)
    {
        // Called with no argument, the type is kMainFormId: it is sent as camp One (dwType 1), and
        // mEmbattleType is set to kMainFormId. The request goes out on GS_REQ_Camp_INFO rather
        // than GS_REQ_MATRIX_INFO.
        NGReqMatrixFrom _send = new NGReqMatrixFrom();
        // As when saving, the request carries camp number 1 to 3 while mEmbattleType keeps the
        // full EmbattleType value.
        _send.dwType = (uint)EmbattleTypeConvertCamp(type);
        mEmbattleType = type;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqMatrixFrom>(_send);
        Game.GetNetManager().SendProtocolToGS(stream, GS_PROTOCOL.GS_REQ_Camp_INFO, (int)HEAD_PRO.CMD_GUILD);
        _send = null;
        stream = null;
    }

    /// <summary>
    /// Maps a tournament lineup type to the camp number the server expects. Every type other than
    /// the three kCampFightFormId values, including the default kMainFormId, becomes CampType.One,
    /// so a caller that forgets to pass the type saves or requests camp 1.
    /// </summary>
    static CampType EmbattleTypeConvertCamp(EmbattleType type)
    {
        switch(type)
        {
            case EmbattleType.kCampFightFormId1:
                return CampType.One;
            case EmbattleType.kCampFightFormId2:
                return CampType.Two;
            case EmbattleType.kCampFightFormId3:
                return CampType.Three;
            default: 
                return CampType.One;
        }
    }

    /// <summary>
    /// Inverse of EmbattleTypeConvertCamp for the three camp values; any other CampType falls back
    /// to kCampFightFormId1, so One and an unknown value give the same result.
    /// </summary>
    EmbattleType CampConvertEmbattleType(CampType type)
    {
        switch(type)
        {
            case CampType.One:
                return EmbattleType.kCampFightFormId1;
            case CampType.Two:
                return EmbattleType.kCampFightFormId2;
            case CampType.Three:
                return EmbattleType.kCampFightFormId3;
        }

        return EmbattleType.kCampFightFormId1;
    }
}
