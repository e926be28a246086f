/*
 * Runs a six-slot hero formation screen. It picks one of four child layouts and loads the lineup
 * for the requested formation type, from proxy data, a saved PlayerPrefs string or scene data. The
 * player can then place or remove their own heroes and at most one borrowed friend hero. Shared
 * state is held in mineEmbattleHeros and friendEmbattleHeros (six entries each, 0 meaning empty),
 * the efp slot widgets, and the counters sum, allSum, totalForce and totalSpeed. The Gain* entry
 * points bind widgets, compute the slot limit, fill slots, wire the combat button and page the
 * hero list, in that order. Clicks go through MSGUpBattle and MSGUnBattle, while the combat button
 * checks job limits and then either saves the lineup or enters a battle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Expects child objects named MainWnd, AttackWnd, DefendWnd and TowerWnd under its own GameObject.
/// The public fields below are rebound from whichever of those layouts SetWndObj activates, so
/// inspector values are replaced on each Gain* call.
/// </summary>
public class NEWEmbattleWndComponent : MonoBehaviour {

	/// <summary>
	/// Template cloned by EmbattleHeroItem for every slot icon and every flying icon, so its layout
	/// (bg, name, Arrows child) is what all of them share.
	/// </summary>
	public UI_EmbattleHeroItem heroItem;//左侧上阵英雄模板
	/// <summary>
	/// These numbers are the ones cast from EmbattleHeroTypeBtn.type in MSGHeroType. They are not
	/// the HeroDB.Job codes that ClassifyHeroType switches on: there job 4 fills assistList and job
	/// 5 fills mAtkList.
	/// </summary>
	private enum EmbattleHeroType
	{
		All=0,
		Defense=1,
		Atk=2,
		Snipe=3,
		Assist=5,
		MAtk=4
	};

	public GameObject close;//关闭
	public GameObject movePar;//移动父节点
	public GameObject combatBtn;
	public PUIWrapContent wrap;
	public PUIWrapContent friendWrap;
	/// <summary>
	/// Count of heroes in the list page that is currently shown. NewShowHeroItem sets it, and
	/// InitHeroItemDataMain compares cell indexes against it to hide cells past the end.
	/// </summary>
	public int num = 0;//英雄列表
	/// <summary>
	/// Cells per wrap row. NewShowHeroItem overwrites it from wrap.EachPageNum, so this starting
	/// value only lasts until the first list is shown.
	/// </summary>
	protected int EachTypeNum = 5;//每页几行
	protected int EachTypeSpacing = 400;//间距
	/// <summary>
	/// Every own hero passed to a Gain* method, in sorted order. It is the source for the All tab
	/// and the pool that ISEmbattleHeroUp searches for heroes that could still be added.
	/// </summary>
	private List<RecruitHero> heroSortList = new List<RecruitHero>();
	public UILabel sumLab;//当前上下阵数量
	public UILabel fight;//战力
	private UILabel speed;//速度

	public UILabel limitLab;//队伍数量

	/// <summary>
	/// oneTime is the flash length passed to EffOne after a normal place, remove or swap. twoTime
	/// is the longer flash used on the occupied slots when the limit blocks a placement.
	/// </summary>
	private float oneTime = 1;//时间
	private float twoTime = 2;//失败闪烁时间
	/// <summary>
	/// The five job lists are cleared and rebuilt by ClassifyHeroType from heroSortList, so their
	/// order follows the sort.
	/// </summary>
	private List<RecruitHero> defenseList = new List<RecruitHero>();//防御
	private List<RecruitHero> atkList = new List<RecruitHero>();//物伤
	private List<RecruitHero> snipeList = new List<RecruitHero>();//远程
	private List<RecruitHero> assistList = new List<RecruitHero>();//辅助
	private List<RecruitHero> mAtkList = new List<RecruitHero>();//法伤

	/// <summary>
	/// Six slot widgets from Lift/Embattle_1 to Lift/Embattle_6. efp[i] pairs with
	/// mineEmbattleHeros[i] and friendEmbattleHeros[i]. EmbattleFormationPos.pos is read as
	/// 1-based: the remove handlers use pos - 1.
	/// </summary>
	public EmbattleFormationPos[] efp;//阵容位置
	private ulong currentID;//记录无方法移动

	/// <summary>
	/// 总上阵上限
	/// </summary>
	private int MaxSum=6;
	/// <summary>
	/// 上阵数量
	/// </summary>
	private int sum = 0;
	/// <summary>
	/// 记录TID相同问题
	/// </summary>
	private int allSum = 0;
	/// <summary>
	/// Running sum of MaxFight for own heroes and power for friend heroes on the slots, plus any
	/// scene story power. The loaders and place/remove handlers add and subtract it. Only Refresh
	/// resets it to 0.
	/// </summary>
	private float totalForce = 0;//阵容总战力
	private int totalSpeed = 0;//阵容总速度
	/// <summary>
	/// Current tab. InitHeroItemData reads it to choose which list a cell index refers to, so it
	/// must match the list last handed to NewShowHeroItem.
	/// </summary>
	private EmbattleHeroType type = EmbattleHeroType.All;//英雄类型
	private int index = 0;//当前索引
	/// <summary>
	/// Open parameters from the caller. Depending on the formation type, value1 is an activity id,
	/// chapter or tower key part, and value2 is a scene or tower id. index selects a world boss and
	/// the guide cell, and value4 lists extra hero ids that get arrows.
	/// </summary>
	private EmbattleSceneWnd.OpenEmbattleData mData;
	public EmbattleProxy.EmbattleType embattleType;
	/// <summary>
	/// Baseline that the power and speed tweens count up or down from. It is set after loading, and
	/// FightMoveOver/SpeedMoveOver replace it with the new total once a tween finishes.
	/// </summary>
	private int originalFight = 0;//原始战斗值
	private int originalSpeed = 0;
	/// <summary>
	/// Never assigned in this class, so 0 is what every SendNewSaveFrom and EnterStarFight call
	/// passes as the skill.
	/// </summary>
	private int skill = 0;//默认技能
	/// <summary>
	/// Set only by GainHeroFriendEmbattle. The PVE battle entry uses chapterID and sceneID, and the
	/// Plot* helpers use sceneID to read story monster stats.
	/// </summary>
	private int chapterID = 0;
	private int sceneID = 0;

	/// <summary>
	/// Friend heroes offered for hire whose use flag was false when loaded. GainFriendHero searches
	/// this list by the friend's uid, and friendEmbattleHeros stores that same uid.
	/// </summary>
	private List<NGTEmployHero> friendHeroList = new List<NGTEmployHero>();//友方雇用英雄列表

	/// <summary>
	/// Set by GainTowerEmbattle before the slots are filled. SetTowerEmbattleDic reads
	/// AvailableHeroNum from it for the saved-lineup key and the auto-fill rule.
	/// </summary>
	private Tower tower;//限制

	/// <summary>
	/// Only the tower layout binds this label. The other layouts leave it as it was.
	/// </summary>
	private UILabel limit;//限制

	/// <summary>
	/// Decides which child layout SetWndObj shows. Main can still end up showing AttackWnd when the
	/// friend feature is locked for the player's level.
	/// </summary>
	private enum WndType
	{
		Main=1,
		defend=2,
		Tower=3,
		Attack=4,
	}

	//布阵
	private List<ulong> mineEmbattleHeros = new List<ulong>(){0,0,0,0,0,0};
	/// <summary>
	/// Parallel to mineEmbattleHeros but holds the friend's uid per slot. SetEmbattlePosData zeroes
	/// the friend entry and SetFriendEmbattlePosData zeroes the own entry, so a slot is filled in
	/// at most one of the two lists at a time.
	/// </summary>
	private List<ulong> friendEmbattleHeros = new List<ulong>(){0,0,0,0,0,0};
	/// <summary>
	/// Hero ids from GetStarProxy's vecHeros whose hero row has a nonzero Job. SetTowerEmbattleDic
	/// rebuilds it, and it is used to keep those heroes off the tower formation and to cover their
	/// list cells.
	/// </summary>
	private List<ulong> overdueTid = new List<ulong>();

	private GameObject mainWnd;
	private GameObject defendWnd;
	private GameObject towerWnd;
	private GameObject attackWnd;
	private WndType wndType = WndType.Main;

	//剧情
	private bool isPlot = true;
	/// <summary>
	/// Set to true just before the PVE battle is entered from ShowBattleWnd. It is public, so code
	/// outside this class reads it.
	/// </summary>
	public bool isRefresh = false;
	/// <summary>
	/// Per-slot story monster ids read from the scene. A nonzero entry reserves that slot: PosEmpty
	/// reports it as full, and plot monster icons are drawn there.
	/// </summary>
	private List<int> plotEmbattleMoster = new List<int>(){
		0,0,0,0,0,0
	};

	/// <summary>
	/// Set when a save or battle entry starts so a second tap does nothing. RefreshFriendHero is
	/// the only place in this class that clears it.
	/// </summary>
	public bool clickLock = false;//点击锁 避免一直点

	/// <summary>
	/// Reports only own heroes. A slot holding a friend hero or a story monster returns false,
	/// because those live in other lists.
	/// </summary>
	public bool PosHasUp(int index)
	{
		if(mineEmbattleHeros[index]==0)
		{
			return false;
		}
		return true;
	}

	//引导
	private  GameObject guideObj;//引导按钮

	private int heroNum;
	/// <summary>
	/// Localized lock text from JudgeData. MSGUpBattle passes it to GetLanguageByKey as the tip
	/// when the limit is hit on a formation type that has no dedicated message.
	/// </summary>
	private string descStr = string.Empty;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Looks up the four layouts by fixed child names, shows exactly one, and lets the matching
	/// Set*WndObj rebind efp, buttons, labels and list wraps to that layout. Any wndType other than
	/// Main, Tower or Attack (that is, defend) uses DefendWnd.
	/// </summary>
	private void SetWndObj()
	{
		mainWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"MainWnd").gameObject;
		attackWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"AttackWnd").gameObject;
		defendWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"DefendWnd").gameObject;
		towerWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"TowerWnd").gameObject;
		
		if(wndType == WndType.Main)
		{
			// When the friend feature is locked for the player's level, the Main request falls
			// back to the attack layout, which has no friend list. This is why Refresh checks
			// mainWnd.activeSelf before loading friends.
			if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_FRIEND))
			{
				SetMainWndObj();
				mainWnd.SetActive(true);
				attackWnd.SetActive(false);
			}
			else
			{
				SetAttackWndObj();
				mainWnd.SetActive(false);
				attackWnd.SetActive(true);
			}
			
			defendWnd.SetActive(false);
			towerWnd.SetActive(false);
		}
		else if(wndType == WndType.Tower)
		{
            mainWnd.SetActive(false);
			defendWnd.SetActive(false);
			towerWnd.SetActive(true);
			attackWnd.SetActive(false);
			
			SetTowerWndObj();
		}
		else if (wndType == WndType.Attack)
		{
			SetAttackWndObj();
			
			mainWnd.SetActive(false);
			attackWnd.SetActive(true);
			defendWnd.SetActive(false);
			towerWnd.SetActive(false);
		}
		else
		{
			SetDefendWndObj();
			
			mainWnd.SetActive(false);
			defendWnd.SetActive(true);
			towerWnd.gameObject.SetActive(false);
			attackWnd.SetActive(false);
		}
		
		// Must come after the layout setter because each setter replaces close with that layout's
		// own button.
		UIEventListener.Get(close).onClick = MSGCloseWnd;
	}

	/// <summary>
	/// Only this layout also binds friendWrap. The other setters leave friendWrap pointing at
	/// whatever it held before, yet SetHeroEnterCamp, MSGUpBattle and MSGUnBattle still call
	/// RefreshList on it.
	/// </summary>
	private void SetMainWndObj()
	{
		// The array order fixes slot indexes: Embattle_1 is efp[0] through Embattle_6 as efp[5].
		// Every 0-based slot index in this class relies on that order.
		efp = new EmbattleFormationPos[]{PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd,"Lift/Embattle_1"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd,"Lift/Embattle_2"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd,"Lift/Embattle_3"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd,"Lift/Embattle_4"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd,"Lift/Embattle_5"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd,"Lift/Embattle_6")
		};//上6个阵位置
		movePar = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd,"Lift/MovePar").gameObject;//移动父件
		combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd,"Lift/CombatBtn").gameObject;//战斗英雄列表按钮
		wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mainWnd,"Right/Scroll View/Items");//滑动列表模板
		friendWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mainWnd,"Right/FriendWnd/Scroll View/Items");//滑动列表模板
		
		close = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd,"BG/Close").gameObject;//关闭
		fight = PublicFunction.GetComponentByLocalPath<UILabel>(mainWnd,"Lift/BG/Fight/Fight");//战力
		speed = PublicFunction.GetComponentByLocalPath<UILabel>(mainWnd,"Lift/BG/Speed/Speed");//速度
	}

	/// <summary>
	/// Same bindings as the main layout, read from AttackWnd, without a friend list.
	/// </summary>
	private void SetAttackWndObj()
	{
		efp = new EmbattleFormationPos[]{PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd,"Lift/Embattle_1"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd,"Lift/Embattle_2"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd,"Lift/Embattle_3"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd,"Lift/Embattle_4"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd,"Lift/Embattle_5"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd,"Lift/Embattle_6")
		};//上6个阵位置
		movePar = PublicFunction.GetComponentByLocalPath<Transform>(attackWnd,"Lift/MovePar").gameObject;//移动父件
		combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(attackWnd,"Lift/CombatBtn").gameObject;//战斗英雄列表按钮
		wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(attackWnd,"Right/Scroll View/Items");//滑动列表模板
		
		close = PublicFunction.GetComponentByLocalPath<Transform>(attackWnd,"BG/Close").gameObject;//关闭
		fight = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd,"Lift/BG/Fight/Fight");//战力
		speed = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd,"Lift/BG/Speed/Speed");//速度
	}

	/// <summary>
	/// Same bindings, read from DefendWnd.
	/// </summary>
	private void SetDefendWndObj()
	{
		efp = new EmbattleFormationPos[]{PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd,"Lift/Embattle_1"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd,"Lift/Embattle_2"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd,"Lift/Embattle_3"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd,"Lift/Embattle_4"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd,"Lift/Embattle_5"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd,"Lift/Embattle_6")
		};//上6个阵位置
		movePar = PublicFunction.GetComponentByLocalPath<Transform>(defendWnd,"Lift/MovePar").gameObject;//移动父件
		combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(defendWnd,"Lift/CombatBtn").gameObject;//战斗英雄列表按钮
		wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(defendWnd,"Right/Scroll View/Items");//滑动列表模板
		
		close = PublicFunction.GetComponentByLocalPath<Transform>(defendWnd,"BG/Close").gameObject;//关闭
		fight = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd,"Lift/BG/Fight/Fight");//战力
		speed = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd,"Lift/BG/Speed/Speed");//速度
	}
	
	/// <summary>
	/// Same bindings, read from TowerWnd, plus the limit label that GainTowerEmbattle fills from
	/// the tower row.
	/// </summary>
	private void SetTowerWndObj()
	{
		efp = new EmbattleFormationPos[]{PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd,"Lift/Embattle_1"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd,"Lift/Embattle_2"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd,"Lift/Embattle_3"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd,"Lift/Embattle_4"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd,"Lift/Embattle_5"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd,"Lift/Embattle_6")
		};//上6个阵位置
		movePar = PublicFunction.GetComponentByLocalPath<Transform>(towerWnd,"Lift/MovePar").gameObject;//移动父件
		combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(towerWnd,"Lift/CombatBtn").gameObject;//战斗英雄列表按钮
		wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(towerWnd,"Right/Scroll View/Items");//滑动列表模板
		
		close = PublicFunction.GetComponentByLocalPath<Transform>(towerWnd,"BG/Close").gameObject;//关闭
		fight = PublicFunction.GetComponentByLocalPath<UILabel>(towerWnd,"Lift/BG/Fight/Fight");//战力
		speed = PublicFunction.GetComponentByLocalPath<UILabel>(towerWnd,"Lift/BG/Speed/Speed");//速度
		limit = PublicFunction.GetComponentByLocalPath<UILabel>(towerWnd,"Right/Limit");
	}

	//布阵阵位上阵英雄信息
	public void GainHeroEmbattle(Dictionary<ulong, RecruitHero> infos, EmbattleSceneWnd.OpenEmbattleData data,EmbattleProxy.EmbattleType embattleType = EmbattleProxy.EmbattleType.kMainFormId)
	{
		// Entry point for defend and attack formations. Legion checkpoint, legion boss and world
		// boss use the attack layout; every other type uses the defend layout. The steps must run
		// in this order: widgets are bound before anything touches efp or combatBtn, JudgeData
		// sets MaxSum before slots are counted, and EmbattleHeroDic fills mineEmbattleHeros before
		// the sort reads it.
		this.mData = data;
		if (embattleType == EmbattleProxy.EmbattleType.LegionCheckpoint ||
		    embattleType == EmbattleProxy.EmbattleType.LegionCheckpointBOSS ||
		    embattleType == EmbattleProxy.EmbattleType.WorldBoss)
		{
			wndType = WndType.Attack;
		}
		else
		{
			wndType = WndType.defend;
		}
		SetWndObj();
		this.embattleType = embattleType;
		PlayerProxy pModel = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		JudgeData (pModel.level);
		this.index = data.value1;
		// Copies the dictionary values into a new list, so sorting it and removing from it later
		// (SelectActrictHero) leave the caller's dictionary unchanged.
		heroSortList = new List<RecruitHero>(infos.Values);
		EmbattleHeroDic(embattleType);
		// The sort runs after the slots are filled because SortHeroList puts heroes already in
		// mineEmbattleHeros ahead of the rest.
		heroSortList.Sort(SortHeroList);
		ClassifyHeroType (heroSortList);
		SelectType (type);
		Scene scene = DBStore.instance.getScene (sceneID);

		ShowFight ();
		sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
		ShowSpeed();

		// Records the loaded totals as the tween baseline, so the first place or remove animates
		// from these numbers.
		originalFight = (int)totalForce;
		originalSpeed = totalSpeed;
		ShowNoIcon ();
	}

	/// <summary>
	/// Order used for the hero list. During the hero guide, one fixed hero id is moved to the
	/// front. Next, heroes on a slot come before heroes that are not. Remaining ties are broken by
	/// MaxFight, Star, Grade, Level and HeroID, each descending. Example: both unplaced, a.MaxFight
	/// 500 and b.MaxFight 800 gives 300 &gt; 0, so 1 is returned and b sorts before a.
	/// </summary>
	private int SortHeroList(RecruitHero a ,RecruitHero b) {
		if(GuideProxy.inHeroGuide)
		{
			// Both directions are checked, so the comparison stays antisymmetric when only one
			// side is the guide hero. When both are the guide hero it falls through to the normal
			// keys.
			if (a.HeroDB.HeroID == 10020004 && b.HeroDB.HeroID != 10020004)
			{
				return -1;
			}
			if (b.HeroDB.HeroID == 10020004 && a.HeroDB.HeroID != 10020004)
			{
				return 1;
			}
		}
		// Two placed heroes are compared by raw difference (larger MaxFight first) and never reach
		// the star, grade or level tie-breaks.
		if (mineEmbattleHeros.Contains (a.Uid) && mineEmbattleHeros.Contains (b.Uid))
		{
			return b.MaxFight - a.MaxFight;
		}
		if (mineEmbattleHeros.Contains (a.Uid) && !mineEmbattleHeros.Contains (b.Uid))
		{
			return -1;
		}
		if (!mineEmbattleHeros.Contains (a.Uid) && mineEmbattleHeros.Contains (b.Uid))
		{
			return 1;
		}

		// Each key returns only 1 or -1, so only the sign of the difference matters, never its
		// size.
		if(a.MaxFight != b.MaxFight) {
			return b.MaxFight - a.MaxFight > 0?1:-1;
		}
		if(a.Star != b.Star) {
			return b.Star - a.Star > 0?1:-1;
		}
		if(a.Grade != b.Grade) {
			return b.Grade - a.Grade > 0?1:-1;
		}
		if(a.Level != b.Level) {
			// Level is cast to int after subtraction before the sign test, so the key keeps
			// descending order when Level is an unsigned type.
			return (int)(b.Level - a.Level) > 0?1:-1;
		}
		if(a.HeroDB.HeroID != b.HeroDB.HeroID) {
			return b.HeroDB.HeroID - a.HeroDB.HeroID > 0?1:-1;
		}

		return 0;
	}

	/// <summary>
	/// Reloads the current formation type without re-sorting or reclassifying the hero list. The
	/// totals are zeroed first because every loader adds to them. Friend heroes are reloaded only
	/// when the main layout is the one showing.
	/// </summary>
	public void Refresh()
	{
		totalForce = 0;
		totalSpeed = 0;

		// Besides refilling the slots, this rebinds combatBtn for the current type, since
		// EmbattleHeroDic sets the listener as part of loading.
		EmbattleHeroDic (embattleType);
		ShowFight ();
		sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
		ShowSpeed();

		originalFight = (int)totalForce;
		originalSpeed = totalSpeed;
		
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_FRIEND) && mainWnd.activeSelf) {
			SetFriendHero ();
		}

		ShowNoIcon ();
	}

	/// <summary>
	/// Hides the whole speed row (the label's parent) when the total is 0 or less, and shows it
	/// otherwise.
	/// </summary>
	private void ShowSpeed()
	{
		if (totalSpeed > 0) 
		{
			speed.transform.parent.gameObject.SetActive (true);
		} 
		else 
		{
			speed.transform.parent.gameObject.SetActive (false);
		}
		speed.text = string.Format ("[b]{0}", totalSpeed);
	}

	private void ShowFight()
	{
		if (totalForce > 0f) 
		{
			fight.transform.parent.gameObject.SetActive(true);
		} 
		else 
		{
			fight.transform.parent.gameObject.SetActive(true);
		}
		fight.text = string.Format("[b]{0}[-]", totalForce);
	}

	//好友布阵
	public void GainHeroFriendEmbattle(Dictionary<ulong, RecruitHero> infos, EmbattleSceneWnd.OpenEmbattleData data)
	{
		// Entry point for stage and activity formations, which include the friend hire list.
		// isPlot is taken from the scene's story monster list, and keeps its previous value
		// (starting true) when the scene id finds no row.
		wndType = WndType.Main;
		SetWndObj();
		// The scene is looked up here because isPlot must be known before EmbattleHeroDic chooses
		// between the story and normal PVE loaders.
		Scene scene = DBStore.instance.getScene (data.value2);
		if (scene != null) 
		{
			isPlot = scene.StoryMonster.Count > 0;
		}
		this.mData = data;
		this.embattleType = data.embattleType;
		PlayerProxy pModel = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		JudgeData (pModel.level);
		// chapterID and sceneID are stored before EmbattleHeroDic because the story loader and the
		// Plot* stat helpers read sceneID.
		this.chapterID = data.value1;
		this.sceneID = data.value2;
		heroSortList = new List<RecruitHero>(infos.Values);
		// For Activity, EmbattleHeroDic filters friendHeroList while it still holds the previous
		// contents. SetFriendHero below clears it, refills it and filters it again.
		EmbattleHeroDic (embattleType);
		heroSortList.Sort(SortHeroList);
		ClassifyHeroType (heroSortList);
		SelectType (type);
		sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
		ShowFight ();
		ShowSpeed();

		originalFight = (int)totalForce;
		originalSpeed = totalSpeed;
		// Loaded last, so the friend list and its NoFriend label reflect slots that are already
		// placed.
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_FRIEND)) {
			SetFriendHero ();
		}

		ShowNoIcon ();
	}

	//布阵阵位上阵英雄信息
	public void GainTowerEmbattle(Dictionary<ulong, RecruitHero> infos, EmbattleSceneWnd.OpenEmbattleData data,EmbattleProxy.EmbattleType embattleType = EmbattleProxy.EmbattleType.kMainFormId)
	{
		// The tower row must be loaded first, because the TowerFormId loader inside
		// EmbattleHeroDic reads tower.AvailableHeroNum for its saved-lineup key.
		tower = DBStore.instance.getTower (data.value2);
		this.mData = data;
		wndType = WndType.Tower;
		SetWndObj();
		this.embattleType = embattleType;
		PlayerProxy pModel = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		JudgeData (pModel.level);
		this.index = data.value1;
		heroSortList = new List<RecruitHero>(infos.Values);
		// Normally reached with TowerFormId, which builds overdueTid and fills the slots from the
		// tower's saved or auto lineup.
		EmbattleHeroDic (embattleType);
		heroSortList.Sort(SortHeroList);
		
		ClassifyHeroType (heroSortList);
		SelectType (type);
		sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
		ShowFight ();
		ShowSpeed();
		
		originalFight = (int)totalForce;
		originalSpeed = totalSpeed;
		
		// From here on, the tower's own hero limit replaces the level-based limit from JudgeData,
		// both for ShowNoIcon and for later placement checks.
		MaxSum = tower.AvailableHeroNum;
		limit.text = Game.GetLanguageByKey(tower.TeamLimitDesLanguage);

		ShowNoIcon ();
	}

	#region 阵营战

	/// <summary>
	/// The three camp formations that IsUpCampBattle checks against each other, so a hero can sit
	/// in at most one active camp team.
	/// </summary>
	private List<EmbattleProxy.EmbattleType> campEmbattle = new List<EmbattleProxy.EmbattleType>(){ 
		EmbattleProxy.EmbattleType.kCampFightFormId1,
		EmbattleProxy.EmbattleType.kCampFightFormId2,
		EmbattleProxy.EmbattleType.kCampFightFormId3
	};

	/// <summary>
	/// Loads a camp formation from PlayerPrefs under the player's userID followed by the type's int
	/// value. For example, userID 5001 and a type value of 3 give the key 50013. SendSaveEmbattle
	/// writes to the same key. Each entry fills the slot at the same position if the hero is owned
	/// and not already in another active camp team.
	/// </summary>
	private void SetCampBattle(EmbattleProxy.EmbattleType type)
	{
		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		
		// The two parts are joined with no separator, so the key is just the digits of both values
		// side by side.
		string prefsKey = string.Format("{0}{1}",proxy.playerBaseInfo.userID,(int)type);
		
		string positionStr = PlayerPrefs.GetString(prefsKey);
		sum = 0;
		allSum = 0;
		// The slot list is reset before filling, so positions missing from the string stay empty.
		mineEmbattleHeros = new List<ulong>(){0,0,0,0,0,0};
		
		HeroProxy hero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if(positionStr != string.Empty)
		{
			string[] strs = positionStr.Split(',');
			for (int i = 0; i < strs.Length; i++)
			{
				int heroUid;
				// TryParse leaves heroUid at 0 when parsing fails, for example on an empty entry
				// or a value beyond int range, and 0 is skipped by the next test.
				int.TryParse(strs[i],out heroUid);
				// A hero that is part of another camp formation with a team status entry is left
				// off, even if it was saved here.
				if(heroUid != 0 && IsUpCampBattle(heroUid,type))
				{
					if (hero.HeroDataDic.ContainsKey((ulong)heroUid))
					{
						allSum ++;
						sum ++;
						SetEmbattlePosData(i,hero.GetRecruitHero((ulong)heroUid));
						totalForce += hero.GetRecruitHero((ulong)heroUid).MaxFight;
						totalSpeed += hero.GetRecruitHero((ulong)heroUid).MaxSpeed;
					}
				}
			}
		}
	}

	//副本界面聚拢数据处理，不同布阵数据去拿
	private void EmbattleHeroDic(EmbattleProxy.EmbattleType embattleType)
	{
		// Fills the slots for one formation type and binds the combat button's click and label to
		// match. Data comes from hero flags, proxy formations, PlayerPrefs or scene data depending
		// on the type. Types without a case leave the slots and the button as they were.
		EmbattleProxy proxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
		switch (embattleType)
		{
		// The main formation reads each hero's MainEmbattleBL and MainEmbattlePos flags from
		// heroSortList, so the list must be loaded before this call.
		case EmbattleProxy.EmbattleType.kMainFormId:
			SetMainEmbattleHeroDic(heroSortList);
			UIEventListener.Get(combatBtn).onClick = MSGSaveMain;
			break;
		// Trials loads from the proxy but does not bind combatBtn, so its click handler stays
		// whatever an earlier call set.
		case EmbattleProxy.EmbattleType.kTrialsFormId:
			SetEmbattleHeroDic(proxy.TrialsEmbattle.heros);
			break;
		// Arena and the mine defense formations below load from the proxy's NGReqSaveCamp, relabel
		// the button, and save through MSGSaveDefend.
		case EmbattleProxy.EmbattleType.kArenaFormId:
			SetEmbattleHeroDic(proxy.ArenaEmbattle.heros);
			
			UILabel arenaLabel = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			arenaLabel.text = Game.GetLanguageByKey("WuShuang000035");//保存

			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		// The five mine defense formations differ only in which proxy formation they read.
		case EmbattleProxy.EmbattleType.kArenaFormId1:
			SetEmbattleHeroDic(proxy.MinedefendEmbattle1.heros);
			UILabel mine1Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			mine1Label.text = Game.GetLanguageByKey("CampMineTitle00041");//防守矿点
			
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId2:
			SetEmbattleHeroDic(proxy.MinedefendEmbattle2.heros);
			UILabel mine2Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			mine2Label.text = Game.GetLanguageByKey("CampMineTitle00041");//防守矿点
			
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId3:
			SetEmbattleHeroDic(proxy.MinedefendEmbattle3.heros);
			UILabel mine3Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			mine3Label.text = Game.GetLanguageByKey("CampMineTitle00041");//防守矿点
			
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId4:
			SetEmbattleHeroDic(proxy.MinedefendEmbattle4.heros);
			UILabel mine4Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			mine4Label.text = Game.GetLanguageByKey("CampMineTitle00041");//防守矿点
			
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId5:
			SetEmbattleHeroDic(proxy.MinedefendEmbattle5.heros);
			UILabel mine5Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			mine5Label.text = Game.GetLanguageByKey("CampMineTitle00041");//防守矿点
			
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		// Carriage types reuse the main formation's flags and save as the main formation.
		// MSGSaveMain keeps the window open only for CarriageAttack.
		case EmbattleProxy.EmbattleType.Carriage:
		case EmbattleProxy.EmbattleType.CarriageAttack:
			SetMainEmbattleHeroDic(heroSortList);
			UIEventListener.Get(combatBtn).onClick = MSGSaveMain;

			UILabel carriageLabel = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			carriageLabel.text = Game.GetLanguageByKey("CampMineUI00000018");//布阵按钮
			break;
		// League fight also shows and saves the main formation, with its own button label.
		case EmbattleProxy.EmbattleType.LeagueFight:
			UILabel leagueFightLabel = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			leagueFightLabel.text = Game.GetLanguageByKey("FormRestrict100002");//布阵按钮
			SetMainEmbattleHeroDic(heroSortList);
			UIEventListener.Get(combatBtn).onClick = MSGSaveMain;
			break;
		// The camp formations load from PlayerPrefs rather than from a proxy, and save through
		// MSGSaveDefend, which needs a confirmation and a minimum team size.
		case EmbattleProxy.EmbattleType.kCampFightFormId1:
			SetCampBattle (embattleType);
				
			UILabel campFight1Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			campFight1Label.text = Game.GetLanguageByKey("WuShuang000035");//保存
				
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		case EmbattleProxy.EmbattleType.kCampFightFormId2:
			SetCampBattle (embattleType);
				
			UILabel campFight2Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			campFight2Label.text = Game.GetLanguageByKey("WuShuang000035");//保存
				
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		case EmbattleProxy.EmbattleType.kCampFightFormId3:
			SetCampBattle (embattleType);
				
			UILabel campFight3Label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject,"Label");
			campFight3Label.text = Game.GetLanguageByKey("WuShuang000035");//保存
				
			UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
			break;
		case EmbattleProxy.EmbattleType.LegionCheckpoint:
			// 99 is both the PlayerPrefs type id read here and the one SaveEmbattle writes when
			// the battle starts, so the last lineup used comes back next time.
			SetEmbattleHeroPos(99);
			combatBtn.SetActive(true);
			
			// Battle button for a legion checkpoint. Every placed own hero must pass its job
			// limit, or a tip and an error sound stop the entry. An empty own lineup shows the
			// Friend00103 tip instead. If the team is full, or no further hero could be added, the
			// battle starts at once. Otherwise a confirmation dialog asks first. clickLock stops a
			// second entry either way.
			UIEventListener.Get(combatBtn).onClick = (go) =>
			{
				bool isMineHero = false;
				for (int i = 0; i < mineEmbattleHeros.Count; i++)
				{
					if (mineEmbattleHeros[i] != 0)
					{
						isMineHero = true;
						// The stored slot value is cast to int and passed as the id to the
						// job-limit check, which also uses it to name the hero in the tip.
						if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
						{
							ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
							Game.GetAudioManager().PlayUIAudio (1002);
							return;
						}
					}
				}

				// Friend slots are not counted here, so a lineup made only of a borrowed hero is
				// refused.
				if(!isMineHero)
				{
					Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00103"));
					return;
				}
				
				Game.GetAudioManager().PlayUIAudio (700007);
				// True means no reminder is needed. See ISEmbattleHeroMax for the three conditions
				// that skip the confirmation.
				if (ISEmbattleHeroMax())
				{
					if (!clickLock)
					{
						clickLock = true;
						SaveEmbattle(99, mineEmbattleHeros);
						LegionCheckpointProxy checkpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
						BattleScene battleScene = Game.GetScenesManager ().GetBattleScene ();
						battleScene.EnterLegionCommBattle((uint)checkpointProxy.NowChoosId, mineEmbattleHeros.ToArray ());
					}
				}
				else
				{
					// The confirmation callback checks clickLock again, because the button can be
					// tapped again while the dialog is open.
					ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), delegate {
						if (!clickLock)
						{
							clickLock = true;
							SaveEmbattle(99, mineEmbattleHeros);
							LegionCheckpointProxy checkpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
							BattleScene battleScene = Game.GetScenesManager ().GetBattleScene ();
							battleScene.EnterLegionCommBattle((uint)checkpointProxy.NowChoosId, mineEmbattleHeros.ToArray ());
						}
			}, (ErrorCodeWnd.Callback)null);
				}
			};
			break;
		case EmbattleProxy.EmbattleType.LegionCheckpointBOSS:
			// Same flow as the checkpoint button, under its own saved-lineup id and with the boss
			// battle entry.
			SetEmbattleHeroPos(100);
			combatBtn.SetActive(true);
			
			// Same checks and confirmation as the checkpoint handler above; only the save id and
			// the battle call differ.
			UIEventListener.Get(combatBtn).onClick = (go) =>
			{
				bool isMineHero = false;
				for (int i = 0; i < mineEmbattleHeros.Count; i++)
				{
					if (mineEmbattleHeros[i] != 0)
					{
						isMineHero = true;
						if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
						{
							ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
							Game.GetAudioManager().PlayUIAudio (1002);
							return;
						}
					}
				}

				if(!isMineHero)
				{
					Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00103"));
					return;
				}
				
				Game.GetAudioManager().PlayUIAudio (700007);
				if (ISEmbattleHeroMax())
				{
					if (!clickLock)
					{
						clickLock = true;
						SaveEmbattle(100, mineEmbattleHeros);
						LegionCheckpointProxy checkpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
						BattleScene battleScene = Game.GetScenesManager ().GetBattleScene ();
						battleScene.EnterLegionBossBattle ((uint)checkpointProxy.NowChoosId, mineEmbattleHeros.ToArray ());
					}
				}
				else
				{
					ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), delegate {
						if (!clickLock)
						{
							clickLock = true;
							SaveEmbattle(100, mineEmbattleHeros);
							LegionCheckpointProxy checkpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
							BattleScene battleScene = Game.GetScenesManager ().GetBattleScene ();
							battleScene.EnterLegionBossBattle ((uint)checkpointProxy.NowChoosId, mineEmbattleHeros.ToArray ());
						}
					}, (ErrorCodeWnd.Callback)null);
				}
			};
			break;
		case EmbattleProxy.EmbattleType.WorldBoss:
			// Each world boss index gets its own saved lineup. For example, mData.index 3 reads
			// and writes type id 123.
			SetEmbattleHeroPos(120+mData.index);
			combatBtn.SetActive(true);
			
			// Same validation as the legion handlers. It then sends all six slot values, including
			// zeros, to the world boss entry.
			UIEventListener.Get(combatBtn).onClick = (go) =>
			{
				bool isMineHero = false;
				for (int i = 0; i < mineEmbattleHeros.Count; i++)
				{
					if (mineEmbattleHeros[i] != 0)
					{
						isMineHero = true;
						if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
						{
							ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
							Game.GetAudioManager().PlayUIAudio (1002);
							return;
						}
					}
				}

				if(!isMineHero)
				{
					Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00103"));
					return;
				}
				
				Game.GetAudioManager().PlayUIAudio (700007);
				if (ISEmbattleHeroMax())
				{
					if (!clickLock)
					{
						clickLock = true;
						SaveEmbattle(120+mData.index, mineEmbattleHeros);
						LegionCheckpointProxy checkpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
						BattleScene battleScene = Game.GetScenesManager ().GetBattleScene ();
						// Keeps one entry per slot, zeros included, so the battle side receives
						// the lineup in slot order.
						List<uint> heros = new List<uint>();
						for (int i = 0; i < mineEmbattleHeros.Count; i++)
						{
							heros.Add((uint)mineEmbattleHeros[i]);
						}
						battleScene.EnterWorldBoss (heros);
					}
				}
				else
				{
					ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), delegate {
						if (!clickLock)
						{
							clickLock = true;
							SaveEmbattle(120+mData.index, mineEmbattleHeros);
							LegionCheckpointProxy checkpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
							BattleScene battleScene = Game.GetScenesManager ().GetBattleScene ();
							List<uint> heros = new List<uint>();
							for (int i = 0; i < mineEmbattleHeros.Count; i++)
							{
								heros.Add((uint)mineEmbattleHeros[i]);
							}
							battleScene.EnterWorldBoss (heros);
						}
					}, (ErrorCodeWnd.Callback)null);
				}
			};
			break;
		// Story stages fill their reserved monster slots first and then place the saved own lineup
		// around them. Other stages load the lineup saved under 101, or fall back to the main
		// formation.
		case EmbattleProxy.EmbattleType.PVE:
			
			// SetPlotEmbattleList must run before SetPlotEmbattlePos, because the latter checks
			// plotEmbattleMoster to skip reserved slots and story-linked heroes.
			if (isPlot) 
			{
				SetPlotEmbattleList();
				SetPlotEmbattlePos(101);
			} 
			else 
			{
				SetEmbattleHeroPos(101);
			}
			combatBtn.SetActive (true);
			UIEventListener.Get(combatBtn).onClick = (go) =>
			{
				MSGBattle();
			};
			break;
		case EmbattleProxy.EmbattleType.Activity:
			// Activities keep one saved lineup per activity id (mData.value1). After the slots are
			// filled, both the own and the friend hero lists are narrowed by the activity's
			// limits.
			SetActivityEmbattle();
			combatBtn.SetActive(true);
			// Filtering comes after the slots are filled. It changes which heroes the list pages
			// show, but leaves the slots as loaded.
			SelectActrictHero(heroSortList,mData.value1);
			SelectActrictHero(friendHeroList,mData.value1);
			UIEventListener.Get(combatBtn).onClick = (go) =>
			{
				Game.GetAudioManager().PlayUIAudio (700005);
				bool isMineHero = false;
				for (int i = 0; i < mineEmbattleHeros.Count; i++)
				{
					if (mineEmbattleHeros[i] != 0)
					{
						isMineHero = true;
						if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
						{
							ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
							Game.GetAudioManager().PlayUIAudio (1002);
							return;
						}
					}
				}

				if(!isMineHero)
				{
					Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00103"));
					return;
				}
				
				Game.GetAudioManager().PlayUIAudio (700007);
				if (ISEmbattleHeroMax())
				{
					if (!clickLock)
					{
						clickLock = true;
						if (!FriendFight ()) 
						{
							ShowBattleWnd();
						}
					}
				}
				else
				{
					ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), delegate {
						if (!clickLock)
						{
							clickLock = true;
							if (!FriendFight ()) 
							{
								ShowBattleWnd();
							}
						}
					}, (ErrorCodeWnd.Callback)null);
				}
			};
			break;
		case EmbattleProxy.EmbattleType.TowerFormId:
			// Tower fights load their lineup from SetTowerEmbattleDic and go straight to
			// EnterStarFight without a local save.
			SetTowerEmbattleDic();
			combatBtn.SetActive(true);
			
			UIEventListener.Get(combatBtn).onClick = (go) =>
			{
				GetStarProxy GetStarModel = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;

				bool isMineHero = false;
				// Unlike the own-hero check, this collects every slot, so heroIDs always has one
				// entry per slot in slot order, zeros included.
				List<uint> heroIDs = new List<uint>();
				for (int i = 0; i < mineEmbattleHeros.Count; i++)
				{
					if (mineEmbattleHeros[i] != 0)
					{
						isMineHero = true;
						if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
						{
							ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
							Game.GetAudioManager().PlayUIAudio (1002);
							return;
						}
					}
					// Runs for empty slots too, which keeps the positions aligned.
					heroIDs.Add((uint)mineEmbattleHeros[i]);
				}

				if(!isMineHero)
				{
					Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00103"));
					return;
				}
				
				Game.GetAudioManager().PlayUIAudio (700007);
				if (ISEmbattleHeroMax())
				{
					if (!clickLock)
					{
						clickLock = true;
						BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
						// Passes the current layer, the tower id from value2, the skill, the slot
						// list and value1, the same value1 that forms part of the saved-lineup
						// key.
						battleScene.EnterStarFight(GetStarModel.mGetStarBaseInfo.unCurLayer, (uint)mData.value2, (uint)skill, heroIDs, (uint)mData.value1);
					}
				}
				else
				{
					ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), delegate {
						if (!clickLock)
						{
							clickLock = true;
							BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
							battleScene.EnterStarFight(GetStarModel.mGetStarBaseInfo.unCurLayer, (uint)mData.value2, (uint)skill, heroIDs, (uint)mData.value1);
						}
					}, (ErrorCodeWnd.Callback)null);
				}
			};
			break;
		}
	}
	#endregion
	
	/// <summary>
	/// PVE battle button. It checks the same things as the activity handler: every own hero must
	/// pass its job limit and at least one own hero must be placed. It then starts the friend hire
	/// request, or the battle, with the same confirmation and clickLock rules.
	/// </summary>
	public void MSGBattle()
	{
		bool isMineHero = false;
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			if (mineEmbattleHeros[i] != 0)
			{
				isMineHero = true;
				if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
				{
					ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
					Game.GetAudioManager().PlayUIAudio (1002);
					return;
				}
			}
		}

		if(!isMineHero)
		{
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00103"));
			return;
		}
		
		// The start sound plays only after both checks pass, so a refused tap only hears the error
		// sound or sees the tip.
		Game.GetAudioManager().PlayUIAudio (700005);
		if (ISEmbattleHeroMax())
		{
			if (!clickLock)
			{
				clickLock = true;
				// FriendFight returns true for PVE and Activity whether or not a friend is placed,
				// so ShowBattleWnd runs here only when the formation type is something else.
				if (!FriendFight ()) 
				{
					ShowBattleWnd();
				}
			}
		}
		else
		{
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), delegate {
				if (!clickLock)
				{
					clickLock = true;
					if (!FriendFight ()) 
					{
						ShowBattleWnd();
					}
				}
			}, (ErrorCodeWnd.Callback)null);
		}
	}

	/// <summary>
	/// Drops heroes that match any of the activity's limit codes: codes 1 to 4 match
	/// HeroDB.Country, code 5 matches Male == 1 and code 6 matches Male == 2. For example, Limit
	/// [2, 5] removes a hero with Country 2 at the first code and stops checking it. An activity
	/// with no limits keeps the list as it is.
	/// </summary>
	private void SelectActrictHero(List<RecruitHero> info,int activityID)
	{
		Activity activity = DBStore.instance.getActivity (activityID);
		// An empty Limit list leaves the list untouched.
		if (activity.Limit.Count != 0) {
			// Walks backwards so RemoveAt(i) does not shift heroes that have not been checked yet.
			for (int i = info.Count - 1; i >= 0; i--) 
			{
				bool isRemove = false;
				for (int j = 0; j < activity.Limit.Count; j++) 
				{
					// Limit codes other than 1 to 6 match nothing, so they never remove a hero.
					switch (activity.Limit[j])
					{
					case 1:
						if(info[i].HeroDB.Country == 1)
						{
							isRemove = true;
						}
						break;
					case 2:
						if(info[i].HeroDB.Country == 2)
						{
							isRemove = true;
						}
						break;
					case 3:
						if(info[i].HeroDB.Country == 3)
						{
							isRemove = true;
						}
						break;
					case 4:
						if(info[i].HeroDB.Country == 4)
						{
							isRemove = true;
						}
						break;
					case 5:
						if(info[i].HeroDB.Male == 1)
						{
							isRemove = true;
						}
						break;
					case 6:
						if(info[i].HeroDB.Male == 2)
						{
							isRemove = true;
						}
						break;
					}
					if(isRemove)
					{
						info.RemoveAt(i);
						break;
					}
				}
			}
		} 
		else 
		{
		}
	}

	/// <summary>
	/// Friend variant of the activity filter. It uses the same codes, but reads Country and Male
	/// from the hero row looked up by the friend's heroid.
	/// </summary>
	private void SelectActrictHero(List<NGTEmployHero> info,int activityID)
	{
		Activity activity = DBStore.instance.getActivity (activityID);
		if (activity.Limit.Count != 0) {
			for (int i = info.Count - 1; i >= 0; i--) 
			{
				// A friend whose heroid has no hero row skips every code and stays in the list.
				Hero heroRow = DBStore.instance.getHero((int)info[i].heroid);
				bool isRemove = false;
				if(heroRow != null)
				{
					for (int j = 0; j < activity.Limit.Count; j++) 
					{
						switch (activity.Limit[j])
						{
						case 1:
							if(heroRow.Country == 1)
							{
								isRemove = true;
							}
							break;
						case 2:
							if(heroRow.Country == 2)
							{
								isRemove = true;
							}
							break;
						case 3:
							if(heroRow.Country == 3)
							{
								isRemove = true;
							}
							break;
						case 4:
							if(heroRow.Country == 4)
							{
								isRemove = true;
							}
							break;
						case 5:
							if(heroRow.Male == 1)
							{
								isRemove = true;
							}
							break;
						case 6:
							if(heroRow.Male == 2)
							{
								isRemove = true;
							}
							break;
						}
						if(isRemove)
						{
							friendHeroList.RemoveAt(i);
							break;
						}
					}
				}
			}
		} 
		else 
		{
		}
	}

	/// <summary>
	/// Starts a PVE or activity battle from the current slots. The two branches are independent if
	/// blocks, and any other formation type does nothing here.
	/// </summary>
	public void ShowBattleWnd()
	{
		if (embattleType == EmbattleProxy.EmbattleType.PVE) 
		{
			if(isPlot)
			{
			}
			else
			{
				// Story stages skip the local save, so the lineup stored under 101 is the one set
				// on a normal stage.
				SaveEmbattle(101,mineEmbattleHeros);
			}
			isRefresh = true;
			// The slot list is sent as the temporary formation before the stage is entered with
			// the stored chapter and scene ids.
			EmbattleProxy.SendNewSaveFrom (mineEmbattleHeros.ToArray (),(uint)skill,EmbattleProxy.EmbattleType.kTempFormId);

			BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
			battleScene.EnterPVE((uint)chapterID, (uint)sceneID);
		}

		// Activities save the lineup through ActivityProxy under the activity id, then enter the
		// battle with all six slot values.
		if (embattleType == EmbattleProxy.EmbattleType.Activity) 
		{
			BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
			ActivityProxy proxy = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
			proxy.SaveEmbattle(mData.value1,mineEmbattleHeros);
			// Reads indexes 0 to 5 directly, which relies on mineEmbattleHeros having six entries;
			// every place that rebuilds it creates six zeros.
			List<uint> heros = new List<uint>() {
				(uint)mineEmbattleHeros[0],
				(uint)mineEmbattleHeros[1],
				(uint)mineEmbattleHeros[2],
				(uint)mineEmbattleHeros[3],
				(uint)mineEmbattleHeros[4],
				(uint)mineEmbattleHeros [5],
			};
			battleScene.EnterAcitivityBattle((uint)mData.value1, (uint)mData.value2,heros ,mData.value3);
		}

	}

	/// <summary>
	/// 保存布阵
	/// </summary>
	/// <param name="typeID">识别ID</param>
	/// <param name="fom">阵容（uid）</param>
	public void SaveEmbattle(int typeID,List<ulong> fom)
	{
		// Writes the lineup as six comma-separated values under a key of userID followed by
		// typeID. For example, [101, 0, 0, 205, 0, 0] with userID 5001 and type id 99 stores
		// "101,0,0,205,0,0" under "500199".
		object[] objs = new object[fom.Count];
		PlayerProxy Model = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		for (int i = 0; i < fom.Count; i++)
		{
			objs [i] = fom [i];
		}
		// The format has six placeholders, so a list with fewer than six entries throws a
		// FormatException and any entries beyond six are ignored.
		string positionStr = string.Format("{0},{1},{2},{3},{4},{5}", objs);
		PlayerProxy proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		// This is the same key shape that SetEmbattleHeroPos, SetPlotEmbattlePos and
		// SetActivityEmbattle read back.
		string prefsKey = string.Format ("{0}{1}",proxy.playerBaseInfo.userID,typeID);
		PlayerPrefs.SetString (prefsKey, positionStr);
	}

	//活动布阵
	private void SetActivityEmbattle()
	{
		// Loads an activity lineup from the key userID followed by mData.value1. Each saved
		// nonzero uid that the player still owns goes to the slot at its position, and adds its
		// power and speed.
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		PlayerProxy proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		sum = 0;
		allSum = 0;
		// Only the counters are reset here; mineEmbattleHeros is not rebuilt, so positions missing
		// from the saved string keep whatever they held before.
		string prefsKey = string.Format ("{0}{1}", proxy.playerBaseInfo.userID, mData.value1);
		string positionStr = PlayerPrefs.GetString (prefsKey);
		if (positionStr != string.Empty) 
		{
			string[] strs = positionStr.Split(',');
			for (int i = 0; i < strs.Length; i++) 
			{
				// ulong.Parse throws on an entry that is not a number, so the stored string must
				// be in the format SaveEmbattle writes.
				if(ulong.Parse(strs[i]) != 0)
				{
					if(hero.GetRecruitHero(ulong.Parse(strs[i])) != null)
					{
						allSum++;
						sum++;
						SetEmbattlePosData(i, hero.GetRecruitHero(ulong.Parse(strs[i])));
						totalForce += hero.GetRecruitHero(ulong.Parse(strs[i])).MaxFight;
						totalSpeed += hero.GetRecruitHero(ulong.Parse(strs[i])).MaxSpeed;
					}
					else
					{
						Debug.LogError("错误ID" + strs[i]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Loads a lineup saved under the given type id (99, 100, 101 or 120 plus a boss index). When
	/// nothing is stored, it falls back to the main formation flags.
	/// </summary>
	private void SetEmbattleHeroPos(int TypeID)
	{
		sum = 0;
		allSum = 0;
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		PlayerProxy proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string prefsKey = string.Format ("{0}{1}", proxy.playerBaseInfo.userID, TypeID);
		string positionStr = PlayerPrefs.GetString (prefsKey);
		// An empty string means no save exists, which is also what GetString returns for a missing
		// key.
		if(positionStr != string.Empty)
		{
			string[] strs = positionStr.Split(',');
			for (int i = 0; i < strs.Length; i++) 
			{
				if(ulong.Parse(strs[i]) != 0)
				{
					if(hero.GetRecruitHero(ulong.Parse(strs[i])) != null)
					{
						sum++;
						allSum++;
						SetEmbattlePosData(i, hero.GetRecruitHero(ulong.Parse(strs[i])));
						totalForce += hero.GetRecruitHero(ulong.Parse(strs[i])).MaxFight;
						totalSpeed += hero.GetRecruitHero(ulong.Parse(strs[i])).MaxSpeed;
					}
					else
					{
						Debug.LogError("错误ID" + strs[i]);
					}
				}
			}
		}
		else
		{
			// The fallback also resets the slot list and counters itself, so the result is the
			// same as opening the main formation.
			SetMainEmbattleHeroDic(heroSortList);
		}
	}

	/// <summary>
	/// Copies the scene's story monsters into the per-slot table. The id of each entry is the slot
	/// index (0 to 5), and the value read as count is the id later passed to getMonsterBase. For
	/// example, an entry with id 2 reserves slot 2. Entries with a zero value leave their slot
	/// free, and an id outside 0 to 5 throws.
	/// </summary>
	private void SetPlotEmbattleList()
	{
		Scene scene = DBStore.instance.getScene (sceneID);
		if (scene.StoryMonster.Count > 0) 
		{
			for (int i = 0; i < scene.StoryMonster.Count; i++) 
			{
				// Only nonzero values are written, so slots reserved in an earlier call stay
				// reserved when the scene leaves them out.
				if(scene.StoryMonster[i].count != 0)
				{
					plotEmbattleMoster[scene.StoryMonster[i].id] = scene.StoryMonster[i].count;
				}
			}
		}
	}
	
	//如果是剧情关卡的话  单独走这里进行整合
	private void SetPlotEmbattlePos(int TypeID)
	{
		// Story stage loader. It reads the lineup saved under TypeID, falling back to 101. A saved
		// hero is placed only if it is owned, is not one of the story monsters' related heroes,
		// and its slot is not reserved. The reserved slots then receive their monster icons.
		sum = 0;
		allSum = 0;
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		PlayerProxy proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string prefsKey = string.Format ("{0}{1}", proxy.playerBaseInfo.userID, TypeID);
		string positionStr = PlayerPrefs.GetString (prefsKey);
        // The fallback matters only when TypeID is not 101; with 101 it reads the same key again.
        if (positionStr == string.Empty)
        {
            prefsKey = string.Format ("{0}{1}", proxy.playerBaseInfo.userID, 101);
            positionStr = PlayerPrefs.GetString (prefsKey);
        }
		if(positionStr != string.Empty)
		{
			string[] strs = positionStr.Split(',');
			for (int i = 0; i < strs.Length; i++) 
			{
				if(ulong.Parse(strs[i]) != 0)
				{
					if(hero.GetRecruitHero(ulong.Parse(strs[i])) != null)
					{
						// The saved uid is parsed as int and compared with story monster hero ids.
						// A match logs an error and leaves the slot empty.
						if(ISPlotEmbattleLegal(int.Parse(strs[i])))
						{
							// A saved hero whose slot is now reserved is dropped without a log.
							if(!IsPlotEmbattlePos(i))
							{
								sum++;
								allSum++;
								SetEmbattlePosData(i, hero.GetRecruitHero(ulong.Parse(strs[i])));
								totalForce += hero.GetRecruitHero(ulong.Parse(strs[i])).MaxFight;
								totalSpeed += hero.GetRecruitHero(ulong.Parse(strs[i])).MaxSpeed;
							}
						}
						else
						{
							Debug.LogError("错误ID" + strs[i]);
						}
					}
					else
					{
						Debug.LogError("错误ID" + strs[i]);
					}
				}
			}
		}
		else
		{
			SetPlotMainEmbattleHeroDic(heroSortList);
		}
		
		// Runs after own heroes are placed. It only touches reserved slots, which were skipped
		// above, and adds the scene's story power and speed to the totals.
		ShowPlotEmbattleMonster ();
	}

	/// <summary>
	/// Draws each reserved slot's monster, then adds the scene's story power (StoryMonsterpower[0])
	/// and speed ([1]) to the totals when those entries exist.
	/// </summary>
	private void ShowPlotEmbattleMonster()
	{
		if (plotEmbattleMoster.Count > 0) 
		{
			for (int i = 0; i < plotEmbattleMoster.Count; i++) 
			{
				if(plotEmbattleMoster[i] != 0)
				{
					MonsterBase monsterBase = DBStore.instance.getMonsterBase(plotEmbattleMoster[i]);
					if(monsterBase != null)
					{
						// Monsters count toward allSum but not sum. The shown x/MaxSum counts only
						// heroes, while MSGUpBattle's allSum >= 6 check treats monster slots as
						// taken. Example: two own heroes and one monster give sum 2 and allSum 3.
						allSum ++;
						SetPlotEmbattlePosData(i,monsterBase);
					}
				}
			}
		}
		
		// The scene is looked up again by sceneID, so a missing row simply adds nothing.
		Scene scene = DBStore.instance.getScene (sceneID);
		if (scene != null) 
		{
			if(scene.StoryMonsterpower.Count > 0)
			{
				this.totalForce += (float)scene.StoryMonsterpower[0];
			}
			
			if(scene.StoryMonsterpower.Count > 1)
			{
				this.totalSpeed += scene.StoryMonsterpower[1];
			}
		}
	}

	/// <summary>
	/// Returns true when heroID equals the RelateHero of any story monster slot. Callers read true
	/// as "this hero may not be placed". Slots whose monster lookup returns null are skipped.
	/// </summary>
	private bool IsPlotEmbattleEmpty(int heroID)
	{
		if (plotEmbattleMoster.Count > 0) 
		{
			for (int i = 0; i < plotEmbattleMoster.Count; i++) 
			{
				MonsterBase monsterBase = DBStore.instance.getMonsterBase(plotEmbattleMoster[i]);
				if(monsterBase != null)
				{
					if(monsterBase.RelateHero == heroID)
					{
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Expects pos from 0 to 5. Returns true when that slot is reserved for a story monster.
	/// </summary>
	private bool IsPlotEmbattlePos(int pos)
	{
		if (plotEmbattleMoster.Count > 0 && plotEmbattleMoster[pos] != 0)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns false when heroID equals the HeroID of the hero row linked to any story monster, so
	/// the same hero cannot appear both as a monster and as a player hero.
	/// </summary>
	private bool ISPlotEmbattleLegal(int heroID)
	{
		if (plotEmbattleMoster.Count > 0) 
		{
			for (int i = 0; i < plotEmbattleMoster.Count; i++) 
			{
				MonsterBase monsterBase = DBStore.instance.getMonsterBase(plotEmbattleMoster[i]);
				if(monsterBase != null)
				{
					Hero hero = DBStore.instance.getHero(monsterBase.RelateHero);
					if(hero != null)
					{
						if(hero.HeroID == heroID)
						{
							return false;
						}
					}
				}
			}
		}
		return true;
	}

	//主模板聚拢数据处理
	private void SetMainEmbattleHeroDic(List<RecruitHero> info)
	{
		// Rebuilds the slots from each hero's main-formation flags. The slot list is reset first
		// so earlier placements do not linger.
		sum = 0;
		allSum = 0;
		
		mineEmbattleHeros = new List<ulong>(){0,0,0,0,0,0};
		
		for (int i = 0; i < info.Count; i++) 
		{
			if(info[i].MainEmbattleBL)
			{
				sum++;
				allSum++;
				// MainEmbattlePos is 1-based; a hero flagged for position 3 goes to slot index 2.
				SetEmbattlePosData(info[i].MainEmbattlePos-1,info[i]);
				totalForce += info[i].MaxFight;
				totalSpeed += info[i].MaxSpeed;
			}
		}
	}

	//如果是剧情关卡的话  单独走这里进行整合
	private void SetPlotMainEmbattleHeroDic(List<RecruitHero> info)
	{
		// Story stage version of the main-formation fallback. Heroes flagged for a reserved slot,
		// or linked to a story monster, are left off.
		sum = 0;
		allSum = 0;
		
		mineEmbattleHeros = new List<ulong>(){0,0,0,0,0,0};
		
		for (int i = 0; i < info.Count; i++) 
		{
			// All three checks must pass. A hero stays off the formation when its flagged slot is
			// reserved or its hero id belongs to a story monster.
			if(info[i].MainEmbattleBL && !IsPlotEmbattlePos(info[i].MainEmbattlePos-1) && ISPlotEmbattleLegal(info[i].HeroDB.HeroID))
			{
				sum++;
				allSum++;
				SetEmbattlePosData(info[i].MainEmbattlePos-1,info[i]);
				totalForce += info[i].MaxFight;
				totalSpeed += info[i].MaxSpeed;
			}
		}
	}

	//镇妖台聚拢数据处理
	private void SetTowerEmbattleDic()
	{
		// Builds the blocked list for the tower, then picks the lineup. A saved tower lineup is
		// used when present. Otherwise, only when the tower allows 6 heroes, the main formation is
		// copied minus blocked heroes. If neither applies, the slot list keeps its previous
		// contents. The final loop counts and draws whatever the slots hold.
		sum = 0;
		allSum = 0;
		
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		GetStarProxy proxy = Facade.Instance.RetrieveProxy (GetStarProxy.NAME) as GetStarProxy;
		
		// Cleared and rebuilt on every load so blocks from an earlier tower visit do not carry
		// over.
		overdueTid.Clear();
		for (int i = 0; i < proxy.mGetStarBaseInfo.vecHeros.Count; i++) 
		{
			if(DBStore.instance.getHero((int)proxy.mGetStarBaseInfo.vecHeros[i].unHeroID).Job != 0)
			{
				overdueTid.Add((ulong)proxy.mGetStarBaseInfo.vecHeros[i].unHeroID);
			}
		}
		
		PlayerProxy pproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// The key joins value1, the tower's hero limit and userID with no separator. For example,
		// 4, 5 and 5001 give "455001", so each limit value keeps a separate saved lineup.
		string prefsKey = string.Format ("{0}{1}{2}", mData.value1,tower.AvailableHeroNum,pproxy.playerBaseInfo.userID);
		string positionStr = PlayerPrefs.GetString (prefsKey);
		// CEmbattlePos drops heroes no longer owned or now blocked before the lineup is used.
		if(positionStr != string.Empty)
		{
			mineEmbattleHeros = CEmbattlePos(positionStr);
		}
		else if(tower.AvailableHeroNum == 6)
		{
			//没保存自动布阵
			for (int i = 0; i < hero.EmbattleHero.Count; i++)
			{
				// Heroes missing from HeroDataDic leave their flagged slot untouched.
				if(hero.HeroDataDic.ContainsKey(hero.EmbattleHero[i].Uid))
				{
					if(!overdueTid.Contains(hero.EmbattleHero[i].Uid))
					{
						mineEmbattleHeros[hero.EmbattleHero[i].MainEmbattlePos-1] = hero.EmbattleHero[i].Uid;
					}
					else
					{
						mineEmbattleHeros[hero.EmbattleHero[i].MainEmbattlePos-1] = 0;
					}
				}
			}
		}
		
		// Counts the final slots and adds their power and speed. Every nonzero entry is drawn with
		// SetEmbattlePosData.
		for (int i = 0; i < mineEmbattleHeros.Count; i++) 
		{
			if(mineEmbattleHeros[i] != 0)
			{
				sum++;
				this.allSum++;
				SetEmbattlePosData(i,hero.GetRecruitHero(mineEmbattleHeros[i]));
				totalForce += hero.GetRecruitHero(mineEmbattleHeros[i]).MaxFight;
				totalSpeed += hero.GetRecruitHero(mineEmbattleHeros[i]).MaxSpeed;
			}
		}
	}
	
	/// <summary>
	/// 过滤
	/// </summary>
	/// <returns>The embattle.</returns>
	/// <param name="savedPositions">countSTR</param>
	private List<ulong> CEmbattlePos(string savedPositions)
	{
		// Parses a saved tower lineup into six slots. Each entry is kept only if the player owns
		// that uid and it is not in overdueTid; anything else becomes 0. For example, "11,0,23"
		// with both heroes owned gives [11, 0, 23, 0, 0, 0]. A non-numeric entry throws from
		// ulong.Parse.
		HeroProxy hero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		List<ulong> mineEmbattleHeros = new List<ulong>(){0,0,0,0,0,0};
		if(savedPositions != string.Empty)
		{
			string[] strs = savedPositions.Split(',');
			for (int i = 0; i < strs.Length; i++) 
			{
				// The string is parsed up to three times per entry; all three parses read the same
				// text, so they agree.
				if(hero.HeroDataDic.ContainsKey(ulong.Parse(strs[i])) && !overdueTid.Contains(ulong.Parse(strs[i])))
				{
					mineEmbattleHeros[i] = ulong.Parse(strs[i]);
				}
			}
		}
		return mineEmbattleHeros;
	}
	
	//好友模板聚拢数据处理
	private void SetEmbattleHeroDic(NGReqSaveCamp heros)
	{
		// Fills the slots from a server-side formation record whose id1 to id6 map to slot indexes
		// 0 to 5. Zero ids and heroes the player no longer owns leave their slot empty.
		sum = 0;
		allSum = 0;
		
		this.mineEmbattleHeros = new List<ulong>(){0,0,0,0,0,0};

		HeroProxy hero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		// The null check drops heroes the player no longer owns, without logging.
		if(heros.id1 != 0 && hero.GetRecruitHero(heros.id1) != null)
		{
			sum++;
			allSum++;
			SetEmbattlePosData(0,hero.GetRecruitHero(heros.id1));
			totalForce += hero.GetRecruitHero(heros.id1).MaxFight;
			totalSpeed += hero.GetRecruitHero(heros.id1).MaxSpeed;
		}
		if(heros.id2 != 0 && hero.GetRecruitHero(heros.id2) != null)
		{
			sum++;
			allSum++;
			SetEmbattlePosData(1,hero.GetRecruitHero(heros.id2));
			totalForce += hero.GetRecruitHero(heros.id2).MaxFight;
			totalSpeed += hero.GetRecruitHero(heros.id2).MaxSpeed;
		}
		if(heros.id3 != 0 && hero.GetRecruitHero(heros.id3) != null)
		{
			sum++;
			allSum++;
			SetEmbattlePosData(2,hero.GetRecruitHero(heros.id3));
			totalForce += hero.GetRecruitHero(heros.id3).MaxFight;
			totalSpeed += hero.GetRecruitHero(heros.id3).MaxSpeed;
		}
		if(heros.id4 != 0 && hero.GetRecruitHero(heros.id4) != null)
		{
			sum++;
			allSum++;
			SetEmbattlePosData(3,hero.GetRecruitHero(heros.id4));
			totalForce += hero.GetRecruitHero(heros.id4).MaxFight;
			totalSpeed += hero.GetRecruitHero(heros.id4).MaxSpeed;
		}
		if(heros.id5 != 0 && hero.GetRecruitHero(heros.id5) != null)
		{
			sum++;
			allSum++;
			SetEmbattlePosData(4,hero.GetRecruitHero(heros.id5));
			totalForce += hero.GetRecruitHero(heros.id5).MaxFight;
			totalSpeed += hero.GetRecruitHero(heros.id5).MaxSpeed;
		}
		if(heros.id6 != 0 && hero.GetRecruitHero(heros.id6) != null)
		{
			sum++;
			allSum++;
			SetEmbattlePosData(5,hero.GetRecruitHero(heros.id6));
			totalForce += hero.GetRecruitHero(heros.id6).MaxFight;
			totalSpeed += hero.GetRecruitHero(heros.id6).MaxSpeed;
		}
	}

	//将上阵英雄按职业分类
	private void ClassifyHeroType(List<RecruitHero> info)
	{
		// Clears and rebuilds the five job lists from the given heroes. It also re-points every
		// slot's EmbattleItemMove at this component and binds slot clicks to MSGUnBattle, so it
		// must run after SetWndObj has bound efp.
		defenseList.Clear();
		atkList.Clear();
		snipeList.Clear();
		assistList.Clear();
		mAtkList.Clear();

		//p给上阵点赋监听
		for (int i = 0; i < efp.Length; i++) 
		{
			// The back-reference is needed by the slot drag component and has to be refreshed
			// whenever efp is rebound to another layout.
			efp[i].GetComponent<EmbattleItemMove>().ebsWCom = this;
			UIEventListener.Get(efp[i].gameObject).onClick = MSGUnBattle;
		}

		// Heroes with a Job outside 1 to 5 join no job list and appear only on the All tab.
		for (int i = 0; i < info.Count; i++) 
		{
			// Job 1 is defense, 2 physical attack, 3 ranged, 4 support and 5 magic, the same
			// grouping MSGUpBattle uses to choose slots.
			switch (info[i].HeroDB.Job)
			{
			case 4:
				assistList.Add(info[i]);
				break;
			case 2:
				atkList.Add(info[i]);
				break;
			case 1:
				defenseList.Add(info[i]);
				break;
			case 5:
				mAtkList.Add(info[i]);
				break;
			case 3:
				snipeList.Add(info[i]);
				break;
			}
		}
		ShowNoIcon ();
	}

	//关闭上阵阵位UI
	private void ShowNoIcon()
	{
		// While the team is below the limit, the empty-slot marker is turned on for every slot
		// without an item; slots that hold an item are not touched. Once sum reaches MaxSum, every
		// marker is hidden.
		if (sum < MaxSum) 
		{
			for (int i = 0; i < efp.Length; i++) 
			{
				if (efp[i].item == null) 
				{
					efp[i].noIcon.gameObject.SetActive (true);
				}
			}
		} 
		else 
		{
			for (int i = 0; i < efp.Length; i++) 
			{
				efp[i].noIcon.gameObject.SetActive(false);
			}
		}
	}

	//战力排序
	private int SortHero(HeroBaseInfo a , HeroBaseInfo b)
	{
		// Descending maximum power, with each value cast to int before subtracting.
		return (int)b.maxfighting - (int)a.maxfighting;
	}
	
	//按职业切页
	private void SelectType(EmbattleHeroType type )
	{
		// Hands the list for the chosen tab to the pager. The type field must already be set to
		// the same tab, because cell filling reads it to index the list.
		switch(type)
		{
		case EmbattleHeroType.All:
			NewShowHeroItem(heroSortList);
			break;
		case EmbattleHeroType.Defense:
			NewShowHeroItem(defenseList);
			break;
		case EmbattleHeroType.Atk:
			NewShowHeroItem(atkList);
			break;
		case EmbattleHeroType.Snipe:
			NewShowHeroItem(snipeList);
			break;
		case EmbattleHeroType.Assist:
			NewShowHeroItem(assistList);
			break;
		case EmbattleHeroType.MAtk:
			NewShowHeroItem(mAtkList);
			break;
		}
	}
	
	//新的Item实例化器
	private void NewShowHeroItem(List<RecruitHero> hero)
	{
		// Sets up the paged list. Each wrap row holds EachTypeNum cells, so the row count is num
		// divided by EachTypeNum, rounded up.
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		
		num = hero.Count;
		
		// Rounds up. For example, num 12 with 5 per row gives 12 % 5 = 2, so (12 + 3) / 5 = 3
		// rows. An empty list gives 0 rows.
		if (num % EachTypeNum == 0)
		{
			wrap.maxNum = num / EachTypeNum;
		}
		else
		{
			wrap.maxNum = (num + (EachTypeNum - (num % EachTypeNum))) / EachTypeNum;
		}
		// For 1 to 5 heroes the rounding above already gives 1 row; this line states that case
		// directly.
		if (num <= EachTypeNum && num > 0)
		{
			wrap.maxNum = 1;
		}
		
		// Restarts paging at the first row and points the wrap at this class's cell filler before
		// Reset rebuilds the rows.
		wrap.first = 0;
		wrap.updateItemCallback = InitHeroItemDataMain;
		wrap.Reset(false);
		
		// Scrolling is turned off when the rows fit without it (four or fewer).
		if (wrap.maxNum <= 4)
		{
			((MonoBehaviour)wrap.transform.parent.GetComponent<UIScrollView>()).enabled = false;
		}
		else
		{
			((MonoBehaviour)wrap.transform.parent.GetComponent<UIScrollView>()).enabled = true;
		}
	}
	
	//将List模板Item实例化
	private void InitHeroItemDataMain(GameObject item, int index)
	{
		// Fills one wrap row. The row has a base child named Item plus sibling cells named Item0
		// and up, which are created on first use and placed EachTypeSpacing apart to the right.
		// Row r starts at hero index r * EachTypeNum: the base cell takes that index and the k-th
		// sibling takes index + k + 1.
		List<bool> isHaveItem = new List<bool>();
		GameObject mItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
		List<GameObject> itemList = new List<GameObject>();
		// One flag per sibling cell; the base Item cell is not counted, so a row of 5 needs 4
		// siblings.
		for (int i = 0; i < EachTypeNum - 1; i++) 
		{
			isHaveItem.Add (false);
		}
		//找到所有Item状态
		Transform tran = mItem.transform.parent;
		// Finds existing siblings by name, so they are reused when the row is refilled on scroll
		// instead of being cloned again.
		for (int i = 0; i < tran.childCount; i++) 
		{
			GameObject go = tran.GetChild (i).gameObject;
			for (int j = 0; j < EachTypeNum; j++) 
			{
				if (go.name.Contains("Item" + j)) 
				{
					isHaveItem[j] = true;
					itemList.Add(go);
				}
			}
		}
		//将没有的实例化
		for (int i = 0; i < isHaveItem.Count; i++) 
		{
			// Clones the base cell for each missing sibling, so cell layout comes from the
			// prefab's Item child.
			if (isHaveItem [i] == false) 
			{
				GameObject newItem = (GameObject)Instantiate (mItem);
				newItem.transform.parent = mItem.transform.parent;
				// Sibling i sits (i + 1) * EachTypeSpacing to the right of the base cell. For
				// example, with spacing 400, Item0 is at +400 and Item3 at +1600.
				newItem.transform.localPosition = new Vector3 (mItem.transform.localPosition.x + (i + 1) * EachTypeSpacing, mItem.transform.localPosition.y, mItem.transform.localPosition.z);
				newItem.transform.localScale = Vector3.one;
				newItem.name = "Item" + i;
				
				isHaveItem [i] = true;
				itemList.Add(newItem);
			}
		}
		// Converts the row number into the index of the row's first hero. For example, row 2 with
		// 5 per row starts at hero 10.
		index = index * EachTypeNum;
		// 根据真实的index对Item进行赋值
		InitHeroItemData (mItem, index);
		// Siblings get indexes in itemList order, which is the order they were found under the
		// parent, then the order they were created.
		for (int i = 0; i < itemList.Count; i++) 
		{
			// Cells past the end are hidden. For example, with 12 heroes, row 2 shows indexes 10
			// and 11 and hides the cells that would be 12 to 14.
			if (index + i + 1 >= num) 
			{
				itemList [i].SetActive (false);
			} 
			else 
			{
				itemList[i].SetActive(true);
				InitHeroItemData (itemList[i], index+ i + 1);
			}
		}
	}
	
	//Item包含内容
	private void InitHeroItemData(GameObject item, int index)
	{
		// Fills one list cell with the hero at index in the current tab's list. The cell whose
		// index equals mData.index is remembered as the target GuideUpBattle taps. The click
		// handler is chosen from three cases: the hero is on a slot, the formation type limits
		// which heroes are allowed, or anything else.
		if (index == mData.index) {
			guideObj = item;
		}
		// The cell's own label receives the list index.
		item.GetComponent<UILabel> ().text = index.ToString();
		bool isHaveIcon = false;
		GameObject icon = null;
		
		Transform tran = item.transform;
		RecruitHero mHero = new RecruitHero ();
		// Every tab value has a case here, so the placeholder RecruitHero is always replaced. An
		// index past the list end throws.
		switch (type) {
		case EmbattleHeroType.All:
			mHero = heroSortList [index];
			break;
		case EmbattleHeroType.Assist:
			mHero = assistList [index];
			break;
		case EmbattleHeroType.Atk:
			mHero = atkList [index];
			break;
		case EmbattleHeroType.Defense:
			mHero = defenseList [index];
			break;
		case EmbattleHeroType.MAtk:
			mHero = mAtkList [index];
			break;
		case EmbattleHeroType.Snipe:
			mHero = snipeList [index];
			break;
		}
		// 实例化英雄头像
		for (int i = 0; i < tran.childCount; i++) 
		{
			// Passes an existing BtnIcon child to the icon loader when one is present; otherwise
			// the call after the loop receives null.
			GameObject go = tran.GetChild (i).gameObject;
			if (go.name.Contains ("BtnIcon")) 
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, (int)mHero.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				isHaveIcon = true;
			}
		}
		// Only reached on a cell without a BtnIcon child, where icon is still null.
		if (isHaveIcon == false) 
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, (int)mHero.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		// The Rest cover is hidden by default; only the tower branch turns it back on for blocked
		// heroes.
		Transform cover = PublicFunction.GetComponentByLocalPath<Transform>(item,"Rest");
		if (cover != null) 
		{
			cover.gameObject.SetActive(false);
		}
		
		// The icon is renamed BtnIcon below, so on the next fill of this cell the loop above finds
		// it.
		icon.GetComponent<UIIconManager> ().SetPlayerIcon ((int)mHero.SkinID, CampProxy.mLastSelfRank);
		icon.transform.parent = item.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one * 0.9f;
		icon.name = "BtnIcon";
		
		icon.GetComponent<BoxCollider> ().enabled = false;
		icon.GetComponent<UIIconManager> ().ShowCheckedFrame (false);
		icon.GetComponent<UIIconManager> ().SetNewHeroLv ((int)mHero.Level);
		icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)mHero.EvolutionID);
		icon.GetComponent<UIIconManager> ().SetHeroAwake (mHero.HeroTalentData.AwakeLevel);
		icon.GetComponent<UIIconManager> ().SetArmsIcon ((int)mHero.Uid, mHero.GetHeroArms.GetLevel);
		icon.GetComponent<UIIconManager> ().SetStar (mHero.Star, false);
		icon.GetComponent<UIIconManager> ().SetIconName ("[b][b49973]" + Game.GetLanguageByKey (mHero.NAMEID) + "[-][-]");
		icon.GetComponent<UIIconManager> ().ActiveIconName (false);
		// 压上英雄事件
		EmbattleProxy embattleProxy = Facade.Instance.RetrieveProxy (EmbattleProxy.NAME) as EmbattleProxy;
		// A hero on a slot is drawn covered. Tapping it removes it, and pos stores its slot so
		// UnMineEmbattleItem knows which slot to clear.
		if (mineEmbattleHeros.Contains (mHero.Uid)) 
		{//判断是否已经阵上
			UIEventListener.Get (item).onClick = MSGUnBattle;
			icon.GetComponent<UIIconManager> ().EmbattleCover (true);
			icon.GetComponent<UIIconManager> ().ShowIfBattle (false);//如果已经阵上  则不显示上阵角标
			
			for (int i = 0; i < mineEmbattleHeros.Count; i++) 
			{
				if (mineEmbattleHeros [i] == mHero.Uid) 
				{
					item.GetComponent<UI_EmbattleHeroItem> ().pos = i;//已经阵上的话  给pos赋值
				}
			}
		} 
		else	if(embattleType == EmbattleProxy.EmbattleType.kArenaFormId1 ||
		             embattleType == EmbattleProxy.EmbattleType.kArenaFormId2 ||
		             embattleType == EmbattleProxy.EmbattleType.kArenaFormId3 ||
		             embattleType == EmbattleProxy.EmbattleType.TowerFormId ||
		             embattleType == EmbattleProxy.EmbattleType.kCampFightFormId1 ||
		             embattleType == EmbattleProxy.EmbattleType.kCampFightFormId2 ||
		             embattleType == EmbattleProxy.EmbattleType.kCampFightFormId3)
		{
			// The three mine defense formations are mutually exclusive by hero id: a hero already
			// in one of the other two is covered and has no click handler. Mine formations 4 and 5
			// are not in this group and use the plain branch at the end.
			if(embattleType == EmbattleProxy.EmbattleType.kArenaFormId1)
			{
				if (embattleProxy.otherEmbattle (EmbattleProxy.EmbattleType.kArenaFormId2, (ulong)mHero.HeroDB.HeroID)
				    || embattleProxy.otherEmbattle (EmbattleProxy.EmbattleType.kArenaFormId3, (ulong)mHero.HeroDB.HeroID)) 
				{
					UIEventListener.Get (item).onClick = null;
					icon.GetComponent<UIIconManager> ().EmbattleCover (true);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				} 
				else 
				{
					UIEventListener.Get (item).onClick = MSGUpBattle;
					icon.GetComponent<UIIconManager> ().EmbattleCover (false);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				}
			}
			if(embattleType == EmbattleProxy.EmbattleType.kArenaFormId2)
			{
				if (embattleProxy.otherEmbattle (EmbattleProxy.EmbattleType.kArenaFormId1, (ulong)mHero.HeroDB.HeroID) 
				    || embattleProxy.otherEmbattle (EmbattleProxy.EmbattleType.kArenaFormId3, (ulong)mHero.HeroDB.HeroID)) 
				{
					UIEventListener.Get (item).onClick = null;
					icon.GetComponent<UIIconManager> ().EmbattleCover (true);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				} 
				else 
				{
					UIEventListener.Get (item).onClick = MSGUpBattle;
					icon.GetComponent<UIIconManager> ().EmbattleCover (false);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				}
			}
			if(embattleType == EmbattleProxy.EmbattleType.kArenaFormId3)
			{
				if (embattleProxy.otherEmbattle (EmbattleProxy.EmbattleType.kArenaFormId2, (ulong)mHero.HeroDB.HeroID) || embattleProxy.otherEmbattle (EmbattleProxy.EmbattleType.kArenaFormId1, (ulong)mHero.HeroDB.HeroID)) 
				{
					UIEventListener.Get (item).onClick = null;
					icon.GetComponent<UIIconManager> ().EmbattleCover (true);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				} 
				else 
				{
					UIEventListener.Get (item).onClick = MSGUpBattle;
					icon.GetComponent<UIIconManager> ().EmbattleCover (false);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				}
			}

			// Tower heroes in overdueTid are covered and not clickable, and the Rest overlay is
			// shown. Those are the heroes SetTowerEmbattleDic blocked.
			if(embattleType == EmbattleProxy.EmbattleType.TowerFormId)
			{
				// overdueTid is checked against the hero id here.
				if(overdueTid.Contains((ulong)mHero.HeroDB.HeroID))
				{
					cover.gameObject.SetActive(true);
					UIEventListener.Get(item).onClick = null;
					icon.GetComponent<UIIconManager> ().EmbattleCover (true);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				}
				else 
				{
					UIEventListener.Get (item).onClick = MSGUpBattle;
					icon.GetComponent<UIIconManager> ().EmbattleCover (false);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				}
			}
			// Camp formations block heroes already in another active camp team, using the same
			// check SetCampBattle applies when loading.
			if(embattleType == EmbattleProxy.EmbattleType.kCampFightFormId1 ||
			   embattleType == EmbattleProxy.EmbattleType.kCampFightFormId2 ||
			   embattleType == EmbattleProxy.EmbattleType.kCampFightFormId3)
			{
				// A hero id for which IsUpCampBattle returns false gets the cover and no click
				// handler.
				if(!IsUpCampBattle(mHero.HeroDB.HeroID,embattleType))
				{
					UIEventListener.Get (item).onClick = null;
					icon.GetComponent<UIIconManager> ().EmbattleCover (true);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				} 
				else 
				{
					UIEventListener.Get (item).onClick = MSGUpBattle;
					icon.GetComponent<UIIconManager> ().EmbattleCover (false);
					icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
				}
			}
		}
		else 
		{
			UIEventListener.Get (item).onClick = MSGUpBattle;
			icon.GetComponent<UIIconManager> ().EmbattleCover (false);
			icon.GetComponent<UIIconManager> ().ShowIfBattle (false);
		}

		//箭头
		UISprite arrows = PublicFunction.GetComponentByLocalPath<UISprite>(item,"Arrows");
		// The arrow marker is hidden first, then shown only in world boss battles for heroes in
		// the boss's buff list or in mData.value4.
		arrows.gameObject.SetActive (false);
		// Only world boss formations show arrows; every other type leaves them hidden.
		if (embattleType == EmbattleProxy.EmbattleType.WorldBoss) 
		{
			WorldBoss wb = DBStore.instance.getWorldBoss(mData.index);
			if(wb != null && wb.BuffHeroList.Count > 0)
			{
				for (int i = 0; i < wb.BuffHeroList.Count; i ++) 
				{
					if(wb.BuffHeroList[i] == mHero.HeroDB.HeroID)
					{
						arrows.gameObject.SetActive(true);
					}
				}
			}
			// The entries of value4 are compared with the hero id through a ulong-then-long cast.
			if(mData.value4.Count > 0)
			{
				for (int i = 0; i < mData.value4.Count; i ++) 
				{
					if((long)(ulong)mData.value4[i] == mHero.HeroDB.HeroID)
					{
						arrows.gameObject.SetActive(true);
					}
				}
			}
		}
		// These values are what the click handlers read back: uid to find the hero, tid for the
		// hero row and job, heroType to choose the own-hero or friend path.
		item.GetComponent<UI_EmbattleHeroItem>().uid = mHero.Uid;
		item.GetComponent<UI_EmbattleHeroItem>().tid = mHero.HeroDB.HeroID;
		item.GetComponent<UI_EmbattleHeroItem>().heroType = EmbattleProxy.HeroType.Mine;
	}

	//布阵Item移动
	/// <summary>
	/// orignx 初始位置x
	/// index  pos位置
	/// tid    英雄tid
	/// </summary>
	private void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info){
		// Plays the fly-in for a newly placed own hero. A clone starts at the tapped cell's
		// position under movePar and moves to slot i over 0.3 seconds. The slot's real item stays
		// hidden during the move, and MoveOverItem shows it again and destroys the clone. The slot
		// item must already exist, so SetEmbattlePosData has to run first.
		heroNum = i;
		GameObject movingItem = EmbattleHeroItem((int)info.SkinID);
		movingItem.gameObject.SetActive(true);

		GameObject icon = null;

		//Item头像
		Transform tran = movingItem.GetComponent<Transform>();
		bool b = false;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = movingItem.transform;
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.Level);
		icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)info.EvolutionID);
		icon.GetComponent<UIIconManager> ().SetHeroAwake (info.HeroTalentData.AwakeLevel);
		icon.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid, info.GetHeroArms.GetLevel);
		icon.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.SkinID, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager> ().SetStar (info.Star, false);
		movingItem.GetComponent<UI_EmbattleHeroItem>().pos = i;
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		
		icon.transform.localPosition = new Vector3(0, 4, 0);
		// Parented under movePar so the clone draws above the list and the slots while it moves.
		movingItem.transform.parent = movePar.transform;
		movingItem.transform.localScale = Vector3.one;
		movingItem.transform.position = oright;

		// Hides the slot's new item so the clone appears to land in its place.
		efp[i].item.gameObject.SetActive(false);
		
		//Item移动过程
		Hashtable hash = new Hashtable();
		// The slot's world position is turned into this object's local space, and islocal makes
		// iTween move the clone in local coordinates.
		hash.Add("position", transform.InverseTransformPoint(efp[i].transform.position));
		hash.Add("time", 0.3f);
		hash.Add("islocal", true);
		// iTween calls MoveOverItem on this GameObject by name and passes the clone, so renaming
		// that method breaks the cleanup.
		hash.Add("oncomplete", "MoveOverItem");
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", movingItem);

		iTween.MoveTo(movingItem,hash);
		
		CommonDefine.Log ("Oright>>>>"+oright+"Pos>>>>>>>>>>"+efp[i].transform.localPosition);
	}

	//布阵Item移动
	/// <summary>
	/// orignx 初始位置x
	/// index  pos位置
	/// tid    英雄tid
	/// </summary>
	private void SetMoveFriendEmbattlePos(Vector3 oright, int i, NGTEmployHero info){
		// Friend version of the fly-in, built from the hire record's hero id and stats. It has the
		// same timing and cleanup.
		heroNum = i;
		GameObject movingItem = EmbattleHeroItem((int)info.heroid);
		movingItem.gameObject.SetActive(true);

		GameObject icon = null;

		//Item头像
		Transform tran = movingItem.GetComponent<Transform>();
		bool b = false;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = movingItem.transform;
		icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)info.evolveid);
        icon.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
		icon.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.uid, (int)info.armsLv);
		icon.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.herolv);
		icon.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.heroid, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().SetStar((int)info.star, false);
		movingItem.GetComponent<UI_EmbattleHeroItem>().pos = i;
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		
		icon.transform.localPosition = new Vector3(0, 4, 0);
		movingItem.transform.parent = movePar.transform;
		movingItem.transform.localScale = Vector3.one;
		movingItem.transform.position = oright;

		efp[i].item.gameObject.SetActive(false);
		
		//Item移动过程
		Hashtable hash = new Hashtable();
		hash.Add("position", transform.InverseTransformPoint(efp[i].transform.position));
		hash.Add("time", 0.3f);
		hash.Add("islocal", true);
		hash.Add("oncomplete", "MoveOverItem");
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", movingItem);

		iTween.MoveTo(movingItem,hash);
		
		CommonDefine.Log ("Oright>>>>"+oright+"Pos>>>>>>>>>>"+efp[i].transform.localPosition);
	}

	/// <summary>
	/// Reads the slot index stored on the clone, shows that slot's item if it still exists, and
	/// destroys the clone.
	/// </summary>
	private void MoveOverItem(GameObject go)
	{
		// The item may have been destroyed during the move, for example by a swap, so it is
		// null-checked before use.
		if(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item !=null)
		{
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
		}
		Destroy (go);
	}
	
	private void SetPlotEmbattlePosData(int i, MonsterBase info)
	{
		// Guards against an index outside efp, a null monster and an unbound slot; each case logs
		// a warning and leaves the slot unchanged.
		if (efp.Length <= i) 
		{
			Debug.LogWarning (string.Format ("efp.Length == {0} , i = {1}", efp.Length, i));
			return;
		}

		if (info == null) 
		{
			Debug.LogWarning ("info == null");
			return;
		}

		if (efp [i] == null) 
		{
			Debug.LogWarning ("efp[i] == null  // i = " + i);
			return;
		}

		// The story monster's related hero id is stored as both muid and mtid, and the slot is
		// marked Plot so the remove handlers, which only act on Mine or Friend, ignore it.
		efp [i].mtid = info.RelateHero;
		efp [i].muid = (ulong)info.RelateHero;
		efp [i].playerID = 0;
		efp[i].heroType = EmbattleProxy.HeroType.Plot;
		if (efp [i].item != null) 
		{
			// Destroyed immediately so the old icon is gone before the new one is parented to the
			// same slot.
			DestroyImmediate (efp [i].item);
		}
		
		GameObject IconPos = EmbattleHeroItem (info.RelateHero);
		IconPos.gameObject.SetActive (true);
		// The clone's collider and drag script are removed so the slot icon cannot be tapped or
		// dragged as a list cell.
		Destroy (IconPos.GetComponent<BoxCollider> ());
		Destroy (IconPos.GetComponent<UIDragScrollView> ());
		GameObject icon = null;
		Transform tran = IconPos.GetComponent<Transform> ();
		bool foundBtn = false;
		// Reuses a child with Btn in its name when one is present; otherwise the icon loader
		// receives null.
		for (int j = 0; j < tran.childCount; j++) 
		{
			GameObject go = tran.GetChild(j).gameObject;
			if(go.name.Contains("Btn"))
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, info.RelateHero, IconType.HeroIcon, 10, IconSize.Thick);
				foundBtn = true;
			}
		}
		if (foundBtn == false) 
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, info.RelateHero, IconType.HeroIcon, 10, IconSize.Thick);
		}
		icon.name = "Btn";
		icon.transform.parent = IconPos.transform;
		icon.transform.localScale = Vector3.one;
		// Level, evolution, awakening, arms level and stars come from the scene's per-slot tables
		// through the Plot* helpers; each returns 0 when the scene has no entry for slot i.
		icon.GetComponent<UIIconManager> ().SetNewHeroLv (PlotLevel (i));
		icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSpriteLevel (PlotEvolutionLv (i));
		icon.GetComponent<UIIconManager> ().SetHeroAwake (PlotAwakeLv (i));
		icon.GetComponent<UIIconManager> ().SetArmsIcon (info.RelateHero, PlotArmsLv (i));
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager> ().SetStar (PlotStar (i),false);
		icon.GetComponent<UIIconManager> ().ShowPlot (true);

		IconPos.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		IconPos.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		
		icon.transform.localPosition = new Vector3 (0, 4, 0);
		
		IconPos.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
		icon.GetComponent<UIIconManager>().ShowFriendIcon (false);
		
		// The drag component gets the same identity so any drag started from this slot reports the
		// story hero and the Plot type.
		efp [i].GetComponent<EmbattleItemMove> ().uid = (ulong)info.RelateHero;
		efp [i].GetComponent<EmbattleItemMove> ().tid = info.RelateHero;
		efp [i].GetComponent<EmbattleItemMove> ().pos = efp[i].pos;
		efp [i].GetComponent<EmbattleItemMove> ().playerID = 0;
		efp [i].GetComponent<EmbattleItemMove>().heroType = EmbattleProxy.HeroType.Plot;
		
		// The slot's collider is turned off so the reserved slot can be neither tapped nor
		// dragged.
		efp[i].GetComponent<BoxCollider>().enabled = false;
		IconPos.transform.parent = efp [i].transform;
		IconPos.transform.localScale = Vector3.one;
		IconPos.transform.localPosition = Vector3.zero;
		efp [i].item = IconPos;

		// A monster slot belongs to neither list, which keeps it out of own-hero and friend
		// checks; PosEmpty sees it through plotEmbattleMoster instead.
		mineEmbattleHeros [i] = 0;
		friendEmbattleHeros [i] = 0;
	}
	
	/// <summary>
	/// 上阵英雄信息填充
	/// </summary>
	/// <param name="i">Index.</param>
	/// <param name="info">Info.</param>
	private void SetEmbattlePosData(int i, RecruitHero info)
	{
		// Draws an own hero on slot i and records it in mineEmbattleHeros. The first three checks
		// log and return without changes for an index outside efp, a null hero or an unbound slot.
		// Otherwise any previous slot item is destroyed, a fresh icon is built, the slot's drag
		// component and collider are set up, and the world boss arrow is updated.
		if (efp.Length <= i) 
		{
			Debug.LogWarning (string.Format ("efp.Length == {0} , i = {1}", efp.Length, i));
			return;
		}

		if (info == null) 
		{
			Debug.LogWarning ("info == null");
			return;
		}

		if (efp [i] == null) 
		{
			Debug.LogWarning ("efp[i] == null  // i = " + i);
			return;
		}

		efp [i].mtid = (int)info.Uid;
		efp [i].muid = info.Uid;
		efp [i].playerID = 0;
		efp[i].heroType = EmbattleProxy.HeroType.Mine;
		if (efp [i].item != null) 
		{
			DestroyImmediate (efp [i].item);
		}
		
		// A new clone is made for every call; the slot owns it through efp[i].item, which is what
		// later removes destroy.
		GameObject IconPos = EmbattleHeroItem ((int)info.SkinID);
		IconPos.gameObject.SetActive (true);

		Destroy (IconPos.GetComponent<BoxCollider> ());
		Destroy (IconPos.GetComponent<UIDragScrollView> ());
		GameObject icon = null;
		Transform tran = IconPos.GetComponent<Transform> ();
		bool foundBtn = false;
		for (int j = 0; j < tran.childCount; j++) 
		{
			GameObject go = tran.GetChild(j).gameObject;
			if(go.name.Contains("Btn"))
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				foundBtn = true;
			}
		}
		if (foundBtn == false) 
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		icon.name = "Btn";
		icon.transform.parent = IconPos.transform;
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.Level);
		icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)info.EvolutionID);
		icon.GetComponent<UIIconManager> ().SetHeroAwake (info.HeroTalentData.AwakeLevel);
		icon.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid, info.GetHeroArms.GetLevel);
		icon.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.SkinID, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager> ().SetStar (info.Star, false);
		IconPos.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		IconPos.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		
		icon.transform.localPosition = new Vector3 (0, 4, 0);
		
		IconPos.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
		icon.GetComponent<UIIconManager>().ShowFriendIcon (false);

		//对布阵容器数据初始化
		efp [i].GetComponent<EmbattleItemMove> ().uid = info.Uid;
		efp [i].GetComponent<EmbattleItemMove> ().tid = (int)info.Uid;
		efp [i].GetComponent<EmbattleItemMove> ().pos = efp[i].pos;
		efp [i].GetComponent<EmbattleItemMove> ().playerID = 0;
		efp [i].GetComponent<EmbattleItemMove>().heroType = EmbattleProxy.HeroType.Mine;
		
		// Enabling the collider lets the slot receive the MSGUnBattle click bound in
		// ClassifyHeroType.
		efp[i].GetComponent<BoxCollider>().enabled = true;
		icon.GetComponent<UIIconManager> ().ShowPlot (false);

		IconPos.transform.parent = efp [i].transform;
		IconPos.transform.localScale = Vector3.one;
		IconPos.transform.localPosition = Vector3.zero;
		efp [i].item = IconPos;

		// Writing the own entry and clearing the friend entry keeps the slot in exactly one list,
		// which RefreshEmbattleHero relies on when swapping mixed slots.
		mineEmbattleHeros [i] = info.Uid;
		friendEmbattleHeros [i] = 0;

		UISprite arrows = PublicFunction.GetComponentByLocalPath<UISprite>(IconPos,"Arrows");
		arrows.gameObject.SetActive (false);
		// Same arrow rule as list cells, so a buff hero keeps its marker after being placed.
		if (embattleType == EmbattleProxy.EmbattleType.WorldBoss) 
		{
			WorldBoss wb = DBStore.instance.getWorldBoss(mData.index);
			if(wb != null && wb.BuffHeroList.Count > 0)
			{
				for (int j = 0; j < wb.BuffHeroList.Count; j ++) 
				{
					if(wb.BuffHeroList[j] == info.HeroDB.HeroID)
					{
						arrows.gameObject.SetActive(true);
					}
				}
			}
			if(mData.value4.Count > 0)
			{
				for (int j = 0; j < mData.value4.Count; j ++) 
				{
					if((long)(ulong)mData.value4[j] == info.HeroDB.HeroID)
					{
						arrows.gameObject.SetActive(true);
					}
				}
			}
		}
	}
	
	private void SetFriendEmbattlePosData(int i, NGTEmployHero info)
	{
		// Draws a borrowed hero on slot i. muid and mtid hold the hero id, and playerID holds the
		// friend's uid. Unlike the own-hero path there are no index or null checks, so a null info
		// throws.
		efp [i].mtid = (int)info.heroid;
		efp [i].muid = info.heroid;
		efp [i].heroType = EmbattleProxy.HeroType.Friend;
		efp [i].playerID = info.uid;
		if (efp [i].item != null) 
		{
			DestroyImmediate (efp [i].item);
		}
		
		GameObject IconPos = EmbattleHeroItem ((int)info.heroid);
		IconPos.gameObject.SetActive (true);
		Destroy (IconPos.GetComponent<BoxCollider> ());
		Destroy (IconPos.GetComponent<UIDragScrollView> ());
		GameObject icon = null;
		Transform tran = IconPos.GetComponent<Transform> ();
		bool foundBtn = false;
		for (int j = 0; j < tran.childCount; j++) 
		{
			GameObject go = tran.GetChild(j).gameObject;
			if(go.name.Contains("Btn"))
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Thick);
				foundBtn = true;
			}
		}
		if (foundBtn == false) 
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Thick);
		}
		icon.name = "Btn";
		icon.transform.parent = IconPos.transform;
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.herolv);
		icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)info.evolveid);
		icon.GetComponent<UIIconManager> ().SetHeroAwake ((int)info.awakeLv);
		icon.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.heroid, (int)info.armsLv);
		icon.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.heroid, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager> ().SetStar ((int)info.star, false);
		icon.GetComponent<UIIconManager> ().ShowFriendIcon (true);
		icon.GetComponent<UIIconManager> ().ShowPlot (false);
		IconPos.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		IconPos.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		
		icon.transform.localPosition = new Vector3 (0, 4, 0);
		IconPos.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);

		//对布阵好友容器数据初始化
		efp [i].GetComponent<EmbattleItemMove> ().uid = info.heroid;
		efp [i].GetComponent<EmbattleItemMove> ().tid = (int)info.heroid;
		efp [i].GetComponent<EmbattleItemMove> ().pos = efp[i].pos;
		efp [i].GetComponent<EmbattleItemMove>().heroType = EmbattleProxy.HeroType.Friend;
		efp [i].GetComponent<EmbattleItemMove> ().playerID = info.uid;
		
		// The slot collider is enabled so the friend can be tapped off or dragged like an own
		// hero.
		efp[i].GetComponent<BoxCollider>().enabled = true;
		IconPos.transform.parent = efp [i].transform;
		IconPos.transform.localScale = Vector3.one;
		IconPos.transform.localPosition = Vector3.zero;
		efp [i].item = IconPos;

		// The friend list stores the friend's uid, the key GainFriendHero uses, not the hero id.
		mineEmbattleHeros [i] = 0;
		friendEmbattleHeros [i] = (ulong)info.uid;
	}


	//根据职业改变Item为对应类型
	private GameObject EmbattleHeroItem(int tid)
	{
		// Clones heroItem and activates the clone. Every call makes a new object that the caller
		// must destroy or store.
		GameObject go = null;
		go = (GameObject)Instantiate (heroItem.gameObject);
		go.SetActive (true);
		
		return go;
	}

	//好友列表
	public void SetFriendHero()
	{
		// Rebuilds the friend hire list from FriendProxy, keeping only entries whose use flag is
		// false. For activities it applies the same limit filter as own heroes. The NoFriend label
		// shows only when the result is empty.
		UILabel noHero = PublicFunction.GetComponentByLocalPath<UILabel>(mainWnd,"BG/NoFriend");
		FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		
		// Cleared first, so slots holding a friend that is no longer offered point at an entry
		// GainFriendHero cannot find until RefreshFriendHero checks them.
		friendHeroList.Clear();
		if (proxy.FrEmployHero.Count > 0) 
		{
			for (int i = 0; i < proxy.FrEmployHero.Count; i++) 
			{
				if(!proxy.FrEmployHero[i].use)
				{
					friendHeroList.Add(proxy.FrEmployHero[i].heroData);
				}
			}
		}
		// Only activities filter friend heroes by the activity's limits.
		if(embattleType == EmbattleProxy.EmbattleType.Activity)
		{
			SelectActrictHero(friendHeroList,mData.value1);
		}
		if(friendHeroList.Count > 0)
		{
			noHero.gameObject.SetActive(false);
		}
		else 
		{
			noHero.gameObject.SetActive(true);
		}
		
		ShowFriendHero(friendHeroList);
	}
	
	/// <summary>
	/// Re-syncs friend data after a hire update and clears clickLock so the battle button works
	/// again. Updated offers replace entries with the same uid and new ones are appended. Each
	/// friend slot is then cleared if its friend is gone, or redrawn from fresh data.
	/// </summary>
	public void RefreshFriendHero()
	{
		// This is the only place the lock is cleared, so a battle request that does not return
		// here leaves the buttons locked.
		clickLock = false;
		FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		
		//刷新删除之前借用的好友
		if (proxy.FrEmployHero.Count > 0) 
		{
			// Entries already marked used are not merged, so they keep their earlier data in the
			// list.
			for (int i = 0; i < proxy.FrEmployHero.Count; i++) 
			{
				if(!proxy.FrEmployHero[i].use)
				{
					// Merging happens only when friendHeroList already has items; an empty list
					// stays empty here.
					if(friendHeroList.Count > 0)
					{
						bool isHave = false;
						for (int j = 0; j < friendHeroList.Count; j++) 
						{
							if(friendHeroList[j].uid == proxy.FrEmployHero[i].heroData.uid)
							{
								isHave = true;
								friendHeroList[j] = proxy.FrEmployHero[i].heroData;
							}
						}
						if(!isHave)
						{
							friendHeroList.Add(proxy.FrEmployHero[i].heroData);
						}
					}
				}
			}
		}
		
		// Checks every slot that holds a friend against the refreshed list.
		for (int i = 0; i < friendEmbattleHeros.Count; i++) 
		{
			if(friendEmbattleHeros[i] != 0)
			{
				// A friend no longer in the list loses its slot, and sum and allSum drop by one.
				if(GainFriendHero((uint)friendEmbattleHeros[i]) == null)
				{
					friendEmbattleHeros[i] = 0;
					efp[i].mtid = 0;
					efp[i].muid = 0;
					efp [i].heroType = EmbattleProxy.HeroType.Friend;
					efp[i].playerID = 0;
					sum --;
					allSum --;
					if(efp[i].item != null)
					{
						DestroyImmediate(efp[i].item);
					}
				}
				else
				{
					// The friend is redrawn only if its hero id is not already on an own slot.
					if(!FriendRepeatHero((uint)friendEmbattleHeros[i]))
					{
						SetFriendEmbattlePosData(i,GainFriendHero((uint)friendEmbattleHeros[i]));
					}
				}
			}
		}
		
		ShowFriendHero(friendHeroList);
	}
	
	//显示武将
	private void ShowFriendHero(List<NGTEmployHero> friend)
	{
		// Sorts friendHeroList in place. InitFriend indexes friendHeroList directly, so sorting
		// the same list keeps cell indexes matched to the shown order.
		friend.Sort (CommonDefine.SortFriendHeroList);
		// Configures the friend wrap for friend.Count entries, with 2 passed as the per-row count
		// argument and InitFriend as the cell filler.
		PublicFunction.SetPUIWrapContent (friendWrap, false, friend.Count, 2, null, InitFriend, 0f);
	}
	
	/// <summary>
	/// Fills one friend cell from friendHeroList[index]: icon, the friend's display name when they
	/// are in FriendDic, and a click handler that adds or removes the hero depending on whether its
	/// uid is in friendEmbattleHeros.
	/// </summary>
	private void InitFriend(GameObject item,int index)
	{
		FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		// Indexes the shared list rather than a parameter, so callers must page this same list.
		NGTEmployHero info = friendHeroList[index];
		GameObject iss = null;
		for (int i = 0; i < item.transform.childCount; i++) 
		{
			if(item.transform.GetChild(i).name.Contains("Btn"))
			{
				iss = item.transform.GetChild(i).gameObject;
			}
		}
		iss = Game.GetResourceManager().GetIconByKey(iss, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Thick);
		iss.transform.parent = item.transform;
		iss.name = "Btn";
		iss.transform.localPosition = new Vector3(0, 17, 0);
		iss.transform.localScale = Vector3.one * 0.9f;
		
		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(item,"Name");
		
		if(proxy.FriendDic.ContainsKey(info.uid))
		{
			name.text = string.Format("[b]{0}",proxy.FriendDic[info.uid].idnm.name);
		}
		
		//判断是否已经被带上了
		if (friendEmbattleHeros.Contains ((ulong)info.uid)) 
		{//判断是否已经阵上
			// A placed friend is covered and removes itself on tap; pos records the slot holding
			// its uid.
			UIEventListener.Get (item).onClick = MSGUnBattle;
			iss.GetComponent<UIIconManager> ().EmbattleCover (true);
			iss.GetComponent<UIIconManager> ().ShowIfBattle (false);//如果已经阵上  则不显示上阵角标
			for (int i = 0; i < mineEmbattleHeros.Count; i++) 
			{
				if (friendEmbattleHeros [i] == info.uid) 
				{
					item.GetComponent<UI_EmbattleHeroItem> ().pos = i;//已经阵上的话  给pos赋值
				}
			}
		} 
		else 
		{
			UIEventListener.Get (item).onClick = MSGUpBattle;
			iss.GetComponent<UIIconManager> ().EmbattleCover (false);
			iss.GetComponent<UIIconManager> ().ShowIfBattle (false);
		}
		iss.GetComponent<UIIconManager> ().SetStar ((int)info.star, false);
		iss.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.herolv);
		iss.GetComponent<UIIconManager> ().SetHeroAwake ((int)info.awakeLv);
		// The arms icon is set only when the arms feature is unlocked for the player's level.
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS)) {
			iss.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.heroid, (int)info.armsLv);
		}
		iss.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)info.evolveid);
		iss.GetComponent<BoxCollider> ().enabled = false;
		
		// uid and tid hold the hero id, and playerID holds the friend's uid, which
		// FriendUpEmbattle and TidEmpty pass to GainFriendHero.
		item.GetComponent<UI_EmbattleHeroItem> ().uid = info.heroid;
		item.GetComponent<UI_EmbattleHeroItem> ().tid = (int)info.heroid;
		item.GetComponent<UI_EmbattleHeroItem> ().playerID = info.uid;
		item.GetComponent<UI_EmbattleHeroItem> ().heroType = EmbattleProxy.HeroType.Friend;
	}
	
	/// <summary>
	/// Derives the slot limit MaxSum from the formation table and the player's level. It walks
	/// FormDic in enumeration order: each row sets the lock text, then either stops at the first
	/// row whose RoleLevel is above lv or copies that row's FormNum. For example, rows (1, 3), (10,
	/// 4), (20, 5) at level 12 give MaxSum 4. An empty table, or a first row above lv, leaves
	/// MaxSum at 0.
	/// </summary>
	private void JudgeData(int lv) 
	{
		EmbattleLabelData data;
		data = new EmbattleLabelData();
		MaxSum = 0;
		string lockText = string.Empty;
		foreach(KeyValuePair<int,SanGuo.DB.Form> formRow in DBStore.instance.FormDic())
		{
			// lockText ends up holding the lock text of the entry that stopped the loop, or of the last
			// entry if none did. That text is shown as the limit hint.
			lockText = Game.GetLanguageByKey("FormLock000006",formRow.Value.RoleLevel,formRow.Value.FormNum);
			// The break runs before the assignment, so the row that stops the loop does not change
			// MaxSum.
			if(lv < formRow.Value.RoleLevel)
			{
				break;
			}
			// Later qualifying rows overwrite earlier ones, so the result depends on the table's
			// enumeration order.
			MaxSum = formRow.Value.FormNum;
		}
		data.fighting = (ulong)totalForce;
		descStr = lockText;
		if(MaxSum == 6)
		{
			data.limitLab = "FormEro000003";
		}
		else
		{
			data.limitLab = lockText;
		}
		data.sum = this.sum;
		data.maxSum = MaxSum;
		limitLab.text = Game.GetLanguageByKey(lockText);
	}

	/// <summary>
	/// Hides the slot icon of an own hero given by uid. MSGCloseItem shows it again.
	/// </summary>
	public void MSGSelectItem(ulong uid)
	{
		if (mineEmbattleHeros.Contains (uid)) 
		{
			for (int i = 0; i < mineEmbattleHeros.Count; i++) 
			{
				if(mineEmbattleHeros[i] == uid)
				{
					efp[i].item.gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Handles a drag between two slots; both positions are 1-based. tid is 0 when the target slot
	/// was empty. The slots are redrawn, both lists refreshed, and the forced guide advanced if it
	/// is at the join-team step.
	/// </summary>
	public void SetHeroEnterCamp(ulong fid, int fpos, ulong tid, int tpos,EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
	{
		HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if (tid != 0) 
		{
			// The source slot flashes only on a swap; a move to an empty slot flashes just the
			// target.
			efp [fpos - 1].EffOne (oneTime);
		}
		efp [tpos - 1].EffOne (oneTime);
		// RefreshEmbattleHero rewrites both slots, so the placeholders and list covers are
		// refreshed afterwards.
		RefreshEmbattleHero (fid, fpos, tid, tpos, fheroType, theroType);
		ShowNoIcon ();
		wrap.RefreshList ();
		friendWrap.RefreshList ();

		// Only the FORCE_TEAM_join guide step advances here; MSGUnBattle blocks taps during that
		// step and the end step.
		GuideProxy guideModel = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		if (guideModel != null && guideModel.topForceGuideStep != null &&
		    guideModel.topForceGuideStep.curSubGuideID == (int)SanGuo.DB.GuideGroup.GuideTopForceStep.GuideTopForceStepEnum.FORCE_TEAM_join)
		{
			GuideWnd guideWnd = Facade.Instance.RetrieveMediator(GuideWnd.NAME) as GuideWnd;
			if (guideWnd != null)
			{
				guideWnd.ToNextGuide(true);
			}
		}
	}
	
	/// <summary>
	/// Shows a slot icon again, found by own uid or friend uid depending on heroType. Unknown uids
	/// change nothing.
	/// </summary>
	public void MSGCloseItem(ulong uid, EmbattleProxy.HeroType heroType)
	{
		if (heroType == EmbattleProxy.HeroType.Mine) 
		{
			if(mineEmbattleHeros.Contains(uid))
			{
				efp[mineEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
			}
		}
		else
		{
			if(friendEmbattleHeros.Contains(uid))
			{
				efp[friendEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
			}
		}
	}
	
	//以下为监听
	
	//更换英雄类别
	private void MSGHeroType(GameObject go)
	{
		// Re-pages only when a different tab is chosen, so tapping the active tab plays no sound
		// and keeps the scroll position.
		if ((int)type != go.GetComponent<EmbattleHeroTypeBtn>().type) 
		{
			Game.GetAudioManager().PlayUIAudio (1001);
			
			type = (EmbattleHeroType)go.GetComponent<EmbattleHeroTypeBtn>().type;
			SelectType (type);
		}
	}
	
	//关闭面板
	private void MSGCloseWnd(GameObject go)
	{
		// Closes the enclosing window without saving.
		Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME,false);
	}

	/// <summary>
	/// Save button for arena, mine defense and camp formations. Saving needs clickLock, which this
	/// loop sets when any own hero is on a slot. Camp formations also need sum to reach the minimum
	/// from CampBase 233 and a confirmation. Other types save directly when nothing more can be
	/// added, or after a confirmation.
	/// </summary>
	private void MSGSaveDefend(GameObject go)
	{
		// Friend slots do not set the lock, so a lineup with only a friend hero shows the
		// FormationError001 tip.
		for (int i = 0; i < mineEmbattleHeros.Count; i++) 
		{
			if(mineEmbattleHeros[i] != 0)
			{
				clickLock = true;
			}
		}

		// The lock is not cleared in this method, so once set it stays set for later taps.
		if (clickLock) 
		{
				if(embattleType == EmbattleProxy.EmbattleType.kCampFightFormId1 ||
				   embattleType == EmbattleProxy.EmbattleType.kCampFightFormId2 ||
				   embattleType == EmbattleProxy.EmbattleType.kCampFightFormId3)
				{
					// The camp minimum is parsed from a table string with int.Parse, which throws
					// if the value is not numeric.
					if(sum >= int.Parse(DBStore.instance.getCampBase(233).Value))
					{
						ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampTaskDes00024"), SendSaveEmbattle, null, null);
					}
					else
					{
						//出征阵容不足上限
						Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("CampTaskDes00055"));
					}
					
				}
				else 
				{
					
					// Same no-reminder rule as the battle buttons; a confirmation appears while
					// more heroes could still be placed.
					if(ISEmbattleHeroMax())
					{
						EmbattleProxy.SendNewSaveFrom (mineEmbattleHeros.ToArray (),(uint)skill,embattleType);
						Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME,false);
					}
					else
					{
						ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), delegate {
							EmbattleProxy.SendNewSaveFrom (mineEmbattleHeros.ToArray (),(uint)skill,embattleType);
							Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME,false);
						}, (ErrorCodeWnd.Callback)null);
					}
				}
			}
		 else 
		 {
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormationError001"));
		}
	}

	/// <summary>
	/// Confirmed camp save. The lineup is written to the same PlayerPrefs key that SetCampBattle
	/// reads, sent to the server under the current type, and the window is closed.
	/// </summary>
	private void SendSaveEmbattle()
	{
		object[] objs = new object[mineEmbattleHeros.Count];
		PlayerProxy Model = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		for (int i = 0; i < mineEmbattleHeros.Count; i++)
		{
			objs [i] = mineEmbattleHeros [i];
		}
		string positionStr = string.Format("{0},{1},{2},{3},{4},{5}", objs);
		PlayerProxy proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		// The key is userID followed by the type's int value, matching SetCampBattle.
		string prefsKey = string.Format ("{0}{1}",proxy.playerBaseInfo.userID,(int)embattleType);
		PlayerPrefs.SetString (prefsKey, positionStr);
		EmbattleProxy.SendNewSaveFrom (mineEmbattleHeros.ToArray (),(uint)skill,embattleType);
		Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME,false);
	}
	
	//保存布阵按钮
	private void MSGSaveMain(GameObject go)
	{
		// Save button for the main, carriage and league fight formations. Like MSGSaveDefend, it
		// needs at least one own hero, which it detects through clickLock.
		for (int i = 0; i < mineEmbattleHeros.Count; i++) 
		{
			if(mineEmbattleHeros[i] != 0)
			{
				clickLock = true;
			}
		}
		
		if (clickLock) 
		{
			// Always saves as the main formation, whatever embattleType opened the window.
			EmbattleProxy.SendNewSaveFrom (mineEmbattleHeros.ToArray (),(uint)skill,EmbattleProxy.EmbattleType.kMainFormId);
			// CarriageAttack keeps the window open after saving; every other type closes it.
			if(embattleType != EmbattleProxy.EmbattleType.CarriageAttack)
			{
				Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME,false);
			}
		} 
		else 
		{
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormationError001"));
		}
	}
	
	//上阵按钮
	private void MSGUpBattle(GameObject go)
	{
			//判断阵位空出，并且返回正确的位置
			//判断职业选择位置
		if (go == null) 
		{
			// A null target is ignored; GuideUpBattle passes guideObj, which is null until a cell
			// with mData.index has been drawn.
			return;
		}
		// Refuses when the hero count reaches MaxSum, or when six slots are taken counting story
		// monsters. It plays the error sound and shows a tip, then flashes every own-hero slot
		// with the longer duration.
		if (sum >= MaxSum || allSum >= 6) 
		{
			Game.GetAudioManager().PlayUIAudio (1002);
			// When the limit is hit, the message is chosen from MaxSum and allSum.
			if(MaxSum == 6 || allSum == 6)
			{
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormEro000003"));
			}
			else if(embattleType == EmbattleProxy.EmbattleType.TowerFormId)
			{
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TowerTitle00021"));
			}
			else
			{
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey(descStr));
			}
			// Only own slots flash; friend and monster slots are left alone.
			for (int i = 0; i < mineEmbattleHeros.Count; i++) 
			{
				if(mineEmbattleHeros[i] != 0)
				{
					efp[i].EffOne (twoTime);
				}
			}
			return;
		}

		// The success sound plays before the job-limit and duplicate checks, so a refused hero
		// still hears it.
		Game.GetAudioManager().PlayUIAudio (700013);
		// tid is the hero id for both own and friend cells, so the job used below comes from the
		// hero row.
		Hero hero = DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem> ().tid);
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		// Both must pass: the job still has room, and the hero is not already placed or blocked by
		// a story monster.
		if (embattleHeroCountMeet (hero.HeroID) && TidEmpty(go)) 
		{
			// Jobs 1 and 2 take the first empty slot from 0 to 5. Jobs 3 to 5 prefer slots 3 to 5
			// and fall back to 0 to 2. For example, a job-4 hero with slots 3 and 4 filled lands
			// on 5; with 3 to 5 all filled and slot 1 empty, it lands on 1. Any other job places
			// nothing.
			switch (hero.Job)
			{
				case 1://防御 从0到5索引找
				case 2://物伤
					for (int i = 0; i < 6; i++)
					{
						if (PosEmpty(i)) 
						{
							UpEmbattle(go, i);
							break;
						}
					}
					break;
				case 3://远程
				case 4://辅助
				case 5://法伤
					// Records whether the back slots took the hero, so the front slots are tried
					// only when they did not.
					bool placed = false;
					for (int i = 3; i < 6; i++)
					{
						if (PosEmpty(i))
						{
							placed = true;
							UpEmbattle(go, i);
							break;
						}
					}
					
					// Falls back to the front slots only when all three back slots were full.
					if (!placed) 
					{
						for (int i = 0; i < 3; i++)
						{
							if (PosEmpty(i)) 
							{
								UpEmbattle(go, i);
								break;
							}
						}
					}
					break;
			}
			// The tapped cell switches to the remove handler, so its next tap removes the hero.
			UIEventListener.Get(go).onClick = MSGUnBattle;
		} 
		else 
		{
			// A hero that is already placed or blocked gets the Friend00102 tip; otherwise the job
			// limit refused it and the count tip is shown.
			if (!TidEmpty (go)) {
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Friend00102"));
			} else {
				ShowEmbattleCountTips(hero.HeroID);
			}
			return;
		}
		// Redraws slot placeholders and both hero lists so covers and handlers match the new
		// slots.
		ShowNoIcon ();
		wrap.RefreshList ();
		friendWrap.RefreshList ();
	}
	
	/// <summary>
	/// Own heroes are placed directly. A friend hero is placed only when no friend slot is in use,
	/// which limits a team to one borrowed hero.
	/// </summary>
	private void UpEmbattle(GameObject go, int i)
	{
		if (go.GetComponent<UI_EmbattleHeroItem> ().heroType == EmbattleProxy.HeroType.Mine) 
		{
			MineUpEmbattle(go,i);
		}
		
		if (go.GetComponent<UI_EmbattleHeroItem> ().heroType == EmbattleProxy.HeroType.Friend) 
		{
			// When a friend is already placed, the Friend00101 tip is shown and nothing changes.
			if(ISFriendEmpty())
			{
				FriendUpEmbattle (go, i);
			}
			else 
			{
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Friend00101"));
			}
		}
	}

	/// <summary>
	/// Draws the hero on slot i, plays the fly-in, updates the counts and totals, and animates the
	/// power and speed labels.
	/// </summary>
	private void MineUpEmbattle(GameObject go,int i)
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		// SetEmbattlePosData runs before the fly-in because SetMoveEmbattlePos hides the slot item
		// it creates.
		SetEmbattlePosData (i, heroProxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
		SetMoveEmbattlePos(go.transform.position, i, heroProxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
		sum++;
		allSum++;
		totalForce += heroProxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxFight;
		totalSpeed += heroProxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxSpeed;

		// The tween counts from 0 up to the change since the last baseline. For example,
		// originalFight 1000 and a hero with 250 give totalForce 1250, so the tween runs 0 to 250,
		// the label goes 1000 to 1250, and FightMoveOver sets originalFight to 1250.
		int addFight = (int)(totalForce - originalFight);
		int addSpeed = totalSpeed - originalSpeed;

		// Running tweens are stopped first so two tweens do not write the same label. A stopped
		// tween skips its oncomplete, so the baseline stays put and the new delta is computed
		// against it.
		Component[] c =  this.gameObject.GetComponents(typeof(iTween));
		if (c.Length != 0) 
		{
			iTween.StopByName(this.gameObject,"MoveMaxFightValue");
			iTween.StopByName(this.gameObject,"MoveMaxSpeedValue");
		}
		// The final total is passed as oncompleteparams, which is how the baseline catches up once
		// the tween ends.
		iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",addFight,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
		iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",addSpeed,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete","SpeedMoveOver","oncompleteparams",totalSpeed));
		sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
		efp [i].EffOne (oneTime);
	}

	/// <summary>
	/// Friend version of placement, using the hire record's power and speed. Nothing happens if the
	/// friend is no longer in friendHeroList.
	/// </summary>
	private void FriendUpEmbattle(GameObject go,int i)
	{
		// The cell's playerID, the friend's uid, is the lookup key.
		if (GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem> ().playerID) != null) 
		{
			SetFriendEmbattlePosData (i, GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem> ().playerID));
			SetMoveFriendEmbattlePos(go.transform.position,i, GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem> ().playerID));
			sum++;
			allSum++;
			totalForce += GainFriendHero ((uint)go.GetComponent<UI_EmbattleHeroItem> ().playerID).power;
			totalSpeed += (int)GainFriendHero ((uint)go.GetComponent<UI_EmbattleHeroItem> ().playerID).speed;

			int addFight = (int)(totalForce - originalFight);
			int addSpeed = totalSpeed - originalSpeed;

			Component[] c =  this.gameObject.GetComponents(typeof(iTween));
			if (c.Length != 0) 
			{
				iTween.StopByName(this.gameObject,"MoveMaxFightValue");
				iTween.StopByName(this.gameObject,"MoveMaxSpeedValue");
			}
			iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",addFight,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
			iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",addSpeed,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete","SpeedMoveOver","oncompleteparams",totalSpeed));
			sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
			efp [i].EffOne (oneTime);
		}
	}

	/// <summary>
	/// Shows the job-limit tip for the current formation type. It names the formation, the allowed
	/// count for the hero's job and the job name. Restriction row 1 serves the main and legion
	/// formations, 2 trials, 11 arena, and 21 to 23 the mine formations. Other types show no tip.
	/// </summary>
	public void ShowEmbattleCountTips(int uid)
	{
		Hero hero = DBStore.instance.getHero(uid);
		switch(embattleType)
		{
		// The count shown comes from heroCountMeet, which returns an empty restriction when the
		// job has no row.
		case EmbattleProxy.EmbattleType.kMainFormId:
			FormRestrict form = DBStore.instance.getFormRestrict(1);
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
			break;
		case EmbattleProxy.EmbattleType.kTrialsFormId:
			form = DBStore.instance.getFormRestrict(2);
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId:
			form = DBStore.instance.getFormRestrict(11);
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId1:
			form = DBStore.instance.getFormRestrict(21);
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId2:
			form = DBStore.instance.getFormRestrict(22);
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId3:
			form = DBStore.instance.getFormRestrict(23);
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
			break;
		// Mine formations 4 and 5 have no job restriction row, so no tip is shown.
		case EmbattleProxy.EmbattleType.kArenaFormId4:
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId5:
			break;
		case EmbattleProxy.EmbattleType.LegionCheckpoint:
		case EmbattleProxy.EmbattleType.LegionCheckpointBOSS:
			form = DBStore.instance.getFormRestrict(1);
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
			break;
		}
	}
	
	//上阵武将特效移动
	public void GuideUpBattle()
	{
		// Lets the guide place the hero in the remembered cell as if it had been tapped.
		MSGUpBattle (guideObj);
	}
	
	/// <summary>
	/// The boxed float total is converted to int, so a fractional total is rounded.
	/// </summary>
	private void FightMoveOver(object value)
	{
		originalFight = System.Convert.ToInt32(value);
	}
	
	private void SpeedMoveOver(object value)
	{
		originalSpeed = System.Convert.ToInt32(value);
	}
	
	/// <summary>
	/// Tween update for the power label. The shown value is the baseline plus the tween progress,
	/// and the whole row hides when that sum is 0 or less.
	/// </summary>
	private void MoveMaxFightValue(float tweenValue)
	{
		int addFight = (int)tweenValue;
		if (originalFight + addFight > 0) 
		{
			fight.transform.parent.gameObject.SetActive(true);
		} 
		else 
		{
			fight.transform.parent.gameObject.SetActive(false);
		}
		fight.text = string.Format("[b]{0}[-]", originalFight + addFight);
	}
	
	private void MoveMaxSpeedValue(float tweenValue)
	{
		int addSpeed = (int)tweenValue;
		if (originalSpeed + addSpeed > 0) 
		{
			speed.transform.parent.gameObject.SetActive(true);
		} 
		else 
		{
			speed.transform.parent.gameObject.SetActive(false);
		}
		speed.text = string.Format("[b]{0}", originalSpeed + addSpeed);
	}
	
	/// <summary>
	/// Counts decimal digits by recursing on number / 10. For example, 12345 gives 5 and 0 gives 1.
	/// A negative number counts its digits without the sign: -45 gives 2.
	/// </summary>
	private int NumberLength(int number)
	{
		int length = 0;
		int rest = number / 10;
		
		length ++;
		if (rest != 0) 
		{
			length += NumberLength (rest);
		}
		return length;
	}
	
	/// <summary>
	/// Plays the fly-out when an own hero is removed. A clone starts at the slot and moves to x = 0
	/// at the same height over 0.3 seconds while fading every widget and shrinking to 0.8.
	/// MoveOverItemOver destroys it at the end.
	/// </summary>
	private void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
	{
		GameObject movingItem = EmbattleHeroItem((int)info.SkinID);
		movingItem.gameObject.SetActive(true);

		GameObject icon = null;

		//Item头像
		Transform tran = movingItem.GetComponent<Transform>();
		bool b = false;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = movingItem.transform;
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.Level);
		icon.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.SkinID, CampProxy.mLastSelfRank);
		icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)info.EvolutionID);
		icon.GetComponent<UIIconManager> ().SetHeroAwake (info.HeroTalentData.AwakeLevel);
		icon.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid, info.GetHeroArms.GetLevel);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().ShowFriendIcon(false);
		icon.GetComponent<UIIconManager> ().SetStar (info.Star, false);
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		
		icon.transform.localPosition = new Vector3(0, 4, 0);
		movingItem.transform.parent = movePar.transform;
		movingItem.transform.localScale = Vector3.one;
		movingItem.transform.position = oright;

		// Every child with a UIWidget fades to alpha 0, so the clone vanishes as it moves.
		Transform[] alpha = movingItem.GetComponentsInChildren<Transform>();
		for (int i = 0; i < alpha.Length; i ++) 
		{
			if(alpha[i].GetComponent<UIWidget>() != null)
			{
				TweenAlpha.Begin(alpha[i].gameObject,0.3f,0);
			}
		}
		
		// Scales to 0.8 at the same time as the move and the fade.
		TweenScale.Begin (movingItem, 0.3f, new Vector3 (0.8f, 0.8f, 0.8f));
		
		Hashtable hash = new Hashtable();
		// Only x is set to 0, so the clone slides sideways at the slot's own height.
		hash.Add("position", transform.InverseTransformPoint(new Vector3(0,oright.y,0)));
		hash.Add("time", 0.3f);
		hash.Add("islocal", true);
		hash.Add("oncomplete", "MoveOverItemOver");
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", movingItem);
		iTween.MoveTo(movingItem, hash);
	}

	/// <summary>
	/// Friend version of the fly-out, built from the hire record.
	/// </summary>
	private void SetMoveFriendEmbattleOver(Vector3 oright, NGTEmployHero info)
	{
		GameObject movingItem = EmbattleHeroItem((int)info.heroid);
		movingItem.gameObject.SetActive(true);

		GameObject icon = null;

		//Item头像
		Transform tran = movingItem.GetComponent<Transform>();
		bool b = false;
		icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.heroid, IconType.HeroIcon, 10, IconSize.Thick);
		icon.transform.parent = movingItem.transform;
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.herolv);
		icon.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite ((int)info.evolveid);
		icon.GetComponent<UIIconManager> ().SetHeroAwake ((int)info.awakeLv);
		icon.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.uid, (int)info.armsLv);
		icon.GetComponent<UIIconManager> ().ShowFriendIcon (true);
		icon.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.heroid, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager> ().SetStar ((int)info.star, false);
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		movingItem.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
		
		icon.transform.localPosition = new Vector3(0, 4, 0);
		movingItem.transform.parent = movePar.transform;
		movingItem.transform.localScale = Vector3.one;
		movingItem.transform.position = oright;

		Transform[] alpha = movingItem.GetComponentsInChildren<Transform>();
		for (int i = 0; i < alpha.Length; i ++) 
		{
			if(alpha[i].GetComponent<UIWidget>() != null)
			{
				TweenAlpha.Begin(alpha[i].gameObject,0.3f,0);
			}
		}
		
		TweenScale.Begin (movingItem, 0.3f, new Vector3 (0.8f, 0.8f, 0.8f));
		
		Hashtable hash = new Hashtable();
		hash.Add("position", transform.InverseTransformPoint(new Vector3(0,oright.y,0)));
		hash.Add("time", 0.3f);
		hash.Add("islocal", true);
		hash.Add("oncomplete", "MoveOverItemOver");
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncompleteparams", movingItem);
		iTween.MoveTo(movingItem, hash);
	}
	
	/// <summary>
	/// Destroys the fly-out clone when its move ends.
	/// </summary>
	private void MoveOverItemOver(GameObject go)
	{
		Destroy (go);
	}
	
	/// <summary>
	/// 点击item进行武将下阵或者上阵，针对当前的item或者item pos的不同赋予不同调用方法
	/// </summary>
	/// <param name="go">Go.</param>
	private void MSGUnBattle(GameObject go)
	{
		// Taps are ignored while the forced guide is at the join-team or end step, so the player
		// cannot undo the guided placement.
		GuideProxy Model = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		if (Model != null && Model.topForceGuideStep != null) 
		{
			if(Model.topForceGuideStep.curSubGuideID == (int)SanGuo.DB.GuideGroup.GuideTopForceStep.GuideTopForceStepEnum.FORCE_TEAM_join || 
			   Model.topForceGuideStep.curSubGuideID == (int)SanGuo.DB.GuideGroup.GuideTopForceStep.GuideTopForceStepEnum.FORCE_TEAM_end)
			{
				return;
			}
		}
		
		// pos is declared but not read in this method.
		int pos = 0;
		//考虑点击的是Item还是阵位Item,根据点击对象的情况去调取不同的方法
		if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0) 
		{
			UnEmbattlePos(go);
		}
		// The slot check and the cell check are separate if statements; a GameObject carrying both
		// components would run both.
		if (go.GetComponent<UI_EmbattleHeroItem>() != null) 
		{
			UnEmbattleItem(go);
		}
		// Redraws placeholders and both lists so covers and click handlers match the slots after
		// removal.
		ShowNoIcon ();
		
		wrap.RefreshList ();
		friendWrap.RefreshList ();
	}

	/// <summary>
	/// Chooses own or friend removal from the cell's heroType; any other type does nothing.
	/// </summary>
	private void UnEmbattleItem(GameObject go)
	{
		if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Mine) 
		{
			UnMineEmbattleItem(go);
		}
		else if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
		{
			UnFriendEmbattleItem(go);
		}
	}

	/// <summary>
	/// Removes an own hero through its list cell. The cell's pos, stored by InitHeroItemData, names
	/// the slot. The slot item is destroyed, the slot cleared, the counts decremented and the
	/// labels tweened down.
	/// </summary>
	private void UnMineEmbattleItem(GameObject go)
	{
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		
		Game.GetAudioManager().PlayUIAudio (1001);
		// The fly-out starts before the slot item is destroyed, while the slot position is still
		// at hand.
		SetMoveEmbattleOver(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].transform.position, hero.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem>().uid));
		
		// Destroyed immediately and nulled so ShowNoIcon, which runs next, sees the slot as empty.
		DestroyImmediate(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item);
		efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item = null;
		mineEmbattleHeros[go.GetComponent<UI_EmbattleHeroItem>().pos] = 0;
		efp[go.GetComponent<UI_EmbattleHeroItem>().pos].muid = 0;
		efp[go.GetComponent<UI_EmbattleHeroItem>().pos].mtid = 0;
		efp [go.GetComponent<UI_EmbattleHeroItem>().pos].EffOne (oneTime);

		// sum and allSum drop together, since an own hero counts in both.
		sum--;
		allSum--;

		totalForce -= hero.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxFight;
		totalSpeed -= hero.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxSpeed;
		int addFight = (int)(totalForce - originalFight);
		int addSpeed = totalSpeed - originalSpeed;
		
		Component[] c =  this.gameObject.GetComponents(typeof(iTween));
		if (c.Length != 0) 
		{
			iTween.StopByName(this.gameObject,"MoveMaxFightValue");
			iTween.StopByName(this.gameObject,"MoveMaxSpeedValue");
		}
		iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",addFight,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
		iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",addSpeed,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete","SpeedMoveOver","oncompleteparams",totalSpeed));
		
		sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
	}

	/// <summary>
	/// Removes a borrowed hero through its list cell, with the same steps as the own-hero path but
	/// using the friend's power and speed. Nothing happens if the friend is gone from
	/// friendHeroList.
	/// </summary>
	private void UnFriendEmbattleItem(GameObject go)
	{
		if (GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem>().playerID) != null) 
		{
			Game.GetAudioManager().PlayUIAudio (1001);
			SetMoveFriendEmbattleOver(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].transform.position, GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem>().playerID));
			
			DestroyImmediate(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item);
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item = null;
			friendEmbattleHeros[go.GetComponent<UI_EmbattleHeroItem>().pos] = 0;
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].muid = 0;
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].mtid = 0;
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].playerID = 0;
			efp [go.GetComponent<UI_EmbattleHeroItem>().pos].EffOne (oneTime);
			
			sum--;
			allSum--;
			totalForce -= (float)GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem>().playerID).power;
			totalSpeed -= (int)GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem>().playerID).speed;
			int addFight = (int)(totalForce - originalFight);
			int addSpeed = totalSpeed - originalSpeed;
			
			Component[] c =  this.gameObject.GetComponents(typeof(iTween));
			if (c.Length != 0) 
			{
				iTween.StopByName(this.gameObject,"MoveMaxFightValue");
				iTween.StopByName(this.gameObject,"MoveMaxSpeedValue");
			}
			iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",addFight,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
			iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",addSpeed,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete","SpeedMoveOver","oncompleteparams",totalSpeed));
			
			sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
		}
	}

	/// <summary>
	/// Chooses own or friend removal from the tapped slot's heroType. Plot slots do neither, and
	/// their colliders are off in any case.
	/// </summary>
	private void UnEmbattlePos(GameObject go)
	{
		if (go.GetComponent<EmbattleFormationPos>().heroType == EmbattleProxy.HeroType.Mine) 
		{
			UnMineEmbattlePos(go);
		}
		else if (go.GetComponent<EmbattleFormationPos>().heroType == EmbattleProxy.HeroType.Friend)
		{
			UnFriendEmbattlePos(go);
		}
	}

	/// <summary>
	/// Removes an own hero by tapping its slot. The slot's pos is 1-based, hence pos - 1 into efp
	/// and the list. The hero is found from the slot's muid.
	/// </summary>
	private void UnMineEmbattlePos(GameObject go)
	{
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		Game.GetAudioManager().PlayUIAudio (700014);

		// The fly-out uses the hero's data, so it has to be read before muid is cleared below.
		SetMoveEmbattleOver (efp [go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, hero.GetRecruitHero (go.GetComponent<EmbattleFormationPos>().muid));
		DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
		go.GetComponent<EmbattleFormationPos>().item = null;

		// The power and speed are subtracted before muid is zeroed, because the lookups use muid.
		mineEmbattleHeros [go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
		totalForce -= hero.GetRecruitHero (go.GetComponent<EmbattleFormationPos>().muid).MaxFight;
		totalSpeed -= hero.GetRecruitHero (go.GetComponent<EmbattleFormationPos>().muid).MaxSpeed;
		go.GetComponent<EmbattleFormationPos>().muid = 0;
		go.GetComponent<EmbattleFormationPos>().mtid = 0;
		efp [go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove> ().uid = 0;
		efp [go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove> ().tid = 0;
		sum--;
		allSum--;
		sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
		int addFight = (int)(totalForce - originalFight);
		int addSpeed = totalSpeed - originalSpeed;
		
		Component[] c =  this.gameObject.GetComponents(typeof(iTween));
		if (c.Length != 0) 
		{
			iTween.StopByName(this.gameObject,"MoveMaxFightValue");
			iTween.StopByName(this.gameObject,"MoveMaxSpeedValue");
		}
		iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",addFight,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
		iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",addSpeed,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete","SpeedMoveOver","oncompleteparams",totalSpeed));
	}

	/// <summary>
	/// Friend version of removing by slot, looked up by the slot's playerID. Nothing happens if
	/// that friend is gone from friendHeroList.
	/// </summary>
	private void UnFriendEmbattlePos(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio (700014);
		// The sound plays before the lookup, so a tap on a stale friend slot is still heard.
		if(GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID) != null)
		{
			SetMoveFriendEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID));
			DestroyImmediate (go.GetComponent<EmbattleFormationPos> ().item);
			go.GetComponent<EmbattleFormationPos> ().item = null;

			friendEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
			totalForce -= (float)GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).power;
			totalSpeed -= (int)GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).speed;
			go.GetComponent<EmbattleFormationPos>().muid = 0;
			go.GetComponent<EmbattleFormationPos>().mtid = 0;
			go.GetComponent<EmbattleFormationPos>().playerID = 0;
			efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().uid = 0;
			efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().tid = 0;
			efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().playerID = 0;
			sum--;
			allSum--;
			sumLab.text = string.Format("{0}/{1}",sum,MaxSum);
			int addFight = (int)(totalForce - originalFight);
			int addSpeed = totalSpeed - originalSpeed;
			
			Component[] c =  this.gameObject.GetComponents(typeof(iTween));
			if (c.Length != 0) 
			{
				iTween.StopByName(this.gameObject,"MoveMaxFightValue");
				iTween.StopByName(this.gameObject,"MoveMaxSpeedValue");
			}
			iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",addFight,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
			iTween.ValueTo(this.gameObject,iTween.Hash("name","MoveMaxSpeedValue","from",0,"to",addSpeed,"time",0.5,"onupdate","MoveMaxSpeedValue","oncomplete","SpeedMoveOver","oncompleteparams",totalSpeed));
		}
	}


	#region 新增辅助函数

	/// <summary>
	/// 发送空间移动消息
	/// </summary>
	/// <param name="fid">Fid.</param>
	/// <param name="fpos">Fpos.</param>
	/// <param name="tid">Tid.</param>
	/// <param name="tpos">Tpos.</param>
	private void RefreshEmbattleHero(ulong fid, int fpos, ulong tid, int tpos,EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType) 
	{
		// Swaps or moves slot contents after a drag. Both old icons are destroyed, the dragged
		// hero is drawn at the target, and the target's previous hero is drawn at the source. With
		// no previous hero, the source is cleared. Example: own A in slot 1 dragged onto friend F
		// in slot 4 leaves mine[3] = A, friend[3] = 0, friend[0] = F and mine[0] = 0.
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		// Both items are destroyed up front so the redraws start from empty slots.
		if (efp[fpos-1].item != null) 
		{//原位置
			DestroyImmediate(efp[fpos-1].item);
			efp [fpos - 1].item = null;
		}
		
		if (efp[tpos-1].item != null) 
		{//目标位置
			DestroyImmediate(efp[tpos-1].item);
			efp [tpos - 1].item = null;
		}
		
		// Own heroes are looked up by uid and friends by the friend's uid through GainFriendHero.
		if(fid != 0)
		{
			if(fheroType == EmbattleProxy.HeroType.Mine)
			{
				SetEmbattlePosData (tpos-1, hero.GetRecruitHero(fid));
			}
			else
			{
				SetFriendEmbattlePosData(tpos-1,GainFriendHero((uint)fid));
			}
		}
		
		
		// Each redraw writes its own list and clears the other, so a slot's type follows the hero
		// moved into it.
		if(tid != 0)
		{
			if(theroType == EmbattleProxy.HeroType.Mine)
			{
				SetEmbattlePosData (fpos-1, hero.GetRecruitHero(tid));
			}
			else
			{
				SetFriendEmbattlePosData(fpos-1,GainFriendHero((uint)tid));
			}
		}
		else
		{
			// A move into an empty slot resets the source's identity fields on both the slot and
			// its drag component.
			efp[fpos-1].mtid = 0;
			efp[fpos-1].muid = 0;
			efp[fpos-1].playerID = 0;
			efp[fpos-1].GetComponent<EmbattleItemMove>().tid = 0;
			efp[fpos-1].GetComponent<EmbattleItemMove>().uid = 0;
			efp[fpos-1].GetComponent<EmbattleItemMove>().playerID = 0;
			
			// Only the list matching the moved hero's type is cleared at the source.
			if(fheroType == EmbattleProxy.HeroType.Mine)
			{
				mineEmbattleHeros[fpos-1] = 0;
			}
			else
			{
				friendEmbattleHeros[fpos-1] = 0;
			}
		}
		Game.GetAudioManager().PlayUIAudio (1001);
	}
	
	//获取职业数量
	public int calculateEmbattleHeroCount(int type , int tid)
	{
		// Counts placed heroes of the given job, not counting tid itself.
		int count = 0;
		return CalculateEmbattleHeroTypeCount (type,count,tid);
	}
	
	/// <summary>
	/// 判断对应类型上阵武将数量，count是无类型判断下要统计的武将数量，null为1，tid为判定是否包含该id
	/// </summary>
	/// <returns>The hero count.</returns>
	/// <param name="in.foo">In foo.</param>
	private int CalculateEmbattleHeroTypeCount(int type , int count, int tid)
	{

		// Adds one for each filled slot whose hero row has Job equal to type and HeroID different
		// from tid, so the hero being checked is not counted against itself. Own slots look up the
		// row from the stored slot value, and friend slots from the hire record's heroid.
		HeroProxy hero = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		for (int i = 0; i < mineEmbattleHeros.Count; i++) 
		{
			// A slot holds either an own or a friend entry, so the else branch is enough to cover
			// both.
			if(mineEmbattleHeros[i] != 0)
			{
				Hero HeroDB = DBStore.instance.getHero((int)mineEmbattleHeros[i]);
				if(HeroDB != null)
				{
					if(HeroDB.Job == type && HeroDB.HeroID != tid)
					{
						count ++;
					}
				}
			}
			else if (friendEmbattleHeros[i] != 0)
			{
				// A friend missing from friendHeroList, or with no hero row, adds nothing.
				NGTEmployHero friendHero = GainFriendHero((uint)friendEmbattleHeros[i]);
				Hero HeroDB = (friendHero != null) ? DBStore.instance.getHero((int)friendHero.heroid) : null;
				if(HeroDB != null)
				{
					if(HeroDB.Job == type && HeroDB.HeroID != tid)
					{
						count ++;
					}
				}
			}
		}
		return count;
	}

	/// <summary>
	/// A slot is empty only when it holds no own hero, no friend and no story monster. pos must be
	/// 0 to 5.
	/// </summary>
	private bool PosEmpty(int pos)
	{
		if(mineEmbattleHeros[pos] != 0)
		{
			return false;
		}

		if (friendEmbattleHeros[pos] != 0) 
		{
			return false;
		}

		// Story monster slots count as occupied, which keeps MSGUpBattle from placing heroes
		// there.
		if(plotEmbattleMoster[pos] != 0)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 判断按下的按钮是否已经在编队里面
	/// </summary>
	/// <returns><c>true</c>, if empty was tided, <c>false</c> otherwise.</returns>
	/// <param name="go">Go.</param>
	private bool TidEmpty(GameObject go)
	{
		// Returns false when the tapped hero cannot be added because it is already on the team or
		// blocked by a story monster, and true otherwise. Own cells use MainTidEmpty. Friend cells
		// are blocked when their hero is a story monster's related hero, their hero id sits in the
		// own list, or their friend's uid is already placed.
		if (go.GetComponent<UI_EmbattleHeroItem>() != null) 
		{
			if(go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
			{
				return MainTidEmpty((int)go.GetComponent<UI_EmbattleHeroItem>().uid);
			}

			if(go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
			{
				// A friend missing from friendHeroList skips the hero checks and reaches only the
				// uid check.
				if(GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem>().playerID) != null)
				{
					if(IsPlotEmbattleEmpty((int)GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem>().playerID).heroid))
					{
						return false;
					}

					if(mineEmbattleHeros.Contains(GainFriendHero((uint)go.GetComponent<UI_EmbattleHeroItem>().playerID).heroid))
					{
						return false;
					}
				}

				// Compares the friend's uid against friendEmbattleHeros, which stores the same uid
				// per slot.
				if (friendEmbattleHeros.Contains (go.GetComponent<UI_EmbattleHeroItem>().playerID)) 
				{
					return false;
				}

			}
		}
		
		return true;
	}

	/// <summary>
	/// Returns false when tid matches a story monster's related hero, is in the own list, or equals
	/// the hero id of any placed friend; otherwise true.
	/// </summary>
	private bool MainTidEmpty(int tid)
	{
		// Story-linked heroes are blocked before any slot is checked.
		if(IsPlotEmbattleEmpty(tid))
		{
			return false;
		}
		
		if(mineEmbattleHeros.Contains((ulong)tid))
		{
			return false;
		}
		
		// A placed friend whose hero id equals tid also blocks, so the same hero cannot be both
		// own and borrowed.
		for (int i = 0; i < friendEmbattleHeros.Count; i++)
		{
			if(friendEmbattleHeros[i] != 0)
			{
				if(GainFriendHero((uint)friendEmbattleHeros[i]) != null)
				{
					if((long)GainFriendHero((uint)friendEmbattleHeros[i]).heroid == tid)
					{
						return false;
					}
				}
			}
		}

		return true;
	}

	/// <summary>
	/// 按Tid返回所属策划的阵位合法值
	/// </summary>
	/// <returns>The meet.</returns>
	/// <param name="uid">Uid.</param>
	public IDCount heroCountMeet(int uid)
	{
		// Returns the restriction entry (job id and count) for the hero's job in the current
		// formation type, using the same row numbers as ShowEmbattleCountTips. With no matching
		// job, or for a type without a case, a fresh IDCount is returned.
		IDCount jobRestrict = new IDCount();
		Hero hero = DBStore.instance.getHero(uid);
		// If a row lists the same job twice, the last match wins.
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.kMainFormId:
		case EmbattleProxy.EmbattleType.LegionCheckpoint:
		case EmbattleProxy.EmbattleType.LegionCheckpointBOSS:
			FormRestrict form = DBStore.instance.getFormRestrict(1);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					jobRestrict = form.Restrict[i];
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kTrialsFormId:
			form = DBStore.instance.getFormRestrict(2);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					jobRestrict = form.Restrict[i];
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId:
			form = DBStore.instance.getFormRestrict(11);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					jobRestrict = form.Restrict[i];
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId1:
			form = DBStore.instance.getFormRestrict(21);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					jobRestrict = form.Restrict[i];
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId2:
			form = DBStore.instance.getFormRestrict(22);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					jobRestrict = form.Restrict[i];
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId3:
			form = DBStore.instance.getFormRestrict(23);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					jobRestrict = form.Restrict[i];
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId4:
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId5:
			break;
		}
		return jobRestrict;
	}
	
	/// <summary>
	///  判断上阵武将满足并且符合条件
	/// </summary>
	/// <returns><c>true</c>, if hero count meet was embattled, <c>false</c> otherwise.</returns>
	/// <param name="uid">Uid.</param>
	public bool embattleHeroCountMeet(int uid)
	{
		// True when the hero's job still has room in the current formation type: the row's count
		// must be greater than the number of other placed heroes of that job. For example, a count
		// of 2 with two other job-1 heroes placed gives 2 > 2, which is false. Types without a
		// case always return true.
		bool fits = true;
		Hero hero = DBStore.instance.getHero(uid);
		switch (embattleType)
		{
		case EmbattleProxy.EmbattleType.kMainFormId:
		case EmbattleProxy.EmbattleType.LegionCheckpoint:
		case EmbattleProxy.EmbattleType.LegionCheckpointBOSS:
			FormRestrict form = DBStore.instance.getFormRestrict(1);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					// When the job appears in the row more than once, the last matching entry
					// decides.
					if(form.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
					{
						fits = true;
					}
					else
					{
						fits = false;
					}
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kTrialsFormId:
			form = DBStore.instance.getFormRestrict(2);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					if(form.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
					{
						fits = true;
					}
					else
					{
						fits = false;
					}
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId:
			form = DBStore.instance.getFormRestrict(11);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					if(form.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
					{
						fits = true;
					}
					else
					{
						fits = false;
					}
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId1:
			form = DBStore.instance.getFormRestrict(21);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					if(form.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
					{
						fits = true;
					}
					else
					{
						fits = false;
					}
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId2:
			form = DBStore.instance.getFormRestrict(22);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					if(form.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
					{
						fits = true;
					}
					else
					{
						fits = false;
					}
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId3:
			form = DBStore.instance.getFormRestrict(23);
			for (int i = 0; i < form.Restrict.Count; i++) 
			{
				if(form.Restrict[i].id == hero.Job)
				{
					if(form.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
					{
						fits = true;
					}
					else
					{
						fits = false;
					}
				}
			}
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId4:
			break;
		case EmbattleProxy.EmbattleType.kArenaFormId5:
			break;
		}
		return fits;
	}
	
	/// <summary>
	/// Linear search of friendHeroList by the friend's uid; returns null when absent.
	/// </summary>
	private NGTEmployHero GainFriendHero(uint playerID)
	{
		for (int i = 0; i < friendHeroList.Count; i++) 
		{
			if(friendHeroList[i].uid == playerID)
			{
				return friendHeroList[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Reads the story monster level for a 0-based slot from the scene's StoryMonsterLv table,
	/// matched by entry id. Returns 0 when the scene or entry is missing.
	/// </summary>
	private int PlotLevel(int pos)
	{
		Scene scene = DBStore.instance.getScene(sceneID);
		if (scene != null)
		{
			if (scene.StoryMonsterLv.Count > 0) 
			{
				for (int i = 0; i < scene.StoryMonsterLv.Count; i++) 
				{
					if(scene.StoryMonsterLv[i].id == pos)
					{
						return scene.StoryMonsterLv[i].count;
					}
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Same lookup for stars, from StoryMonsterStar.
	/// </summary>
	private int PlotStar(int pos)
	{
		Scene scene = DBStore.instance.getScene(sceneID);
		if (scene != null)
		{
			if (scene.StoryMonsterStar.Count > 0) 
			{
				for (int i = 0; i < scene.StoryMonsterStar.Count; i++) 
				{
					if(scene.StoryMonsterStar[i].id == pos)
					{
						return scene.StoryMonsterStar[i].count;
					}
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Same lookup for evolution level, from StoryMonsterEvolutionLv.
	/// </summary>
	private int PlotEvolutionLv(int pos)
	{
		Scene scene = DBStore.instance.getScene(sceneID);
		if (scene != null)
		{
			if (scene.StoryMonsterEvolutionLv.Count > 0) 
			{
				for (int i = 0; i < scene.StoryMonsterEvolutionLv.Count; i++) 
				{
					if(scene.StoryMonsterEvolutionLv[i].id == pos)
					{
						return scene.StoryMonsterEvolutionLv[i].count;
					}
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Same lookup for awakening level, from StoryMonsterAwakeLv.
	/// </summary>
	private int PlotAwakeLv(int pos)
	{
		Scene scene = DBStore.instance.getScene(sceneID);
		if (scene != null)
		{
			if (scene.StoryMonsterAwakeLv.Count > 0) 
			{
				for (int i = 0; i < scene.StoryMonsterAwakeLv.Count; i++) 
				{
					if(scene.StoryMonsterAwakeLv[i].id == pos)
					{
						return scene.StoryMonsterAwakeLv[i].count;
					}
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Same lookup for arms level, from StoryMonsterArmLv.
	/// </summary>
	private int PlotArmsLv(int pos)
	{
		Scene scene = DBStore.instance.getScene(sceneID);
		if (scene != null)
		{
			if (scene.StoryMonsterArmLv.Count > 0) 
			{
				for (int i = 0; i < scene.StoryMonsterArmLv.Count; i++) 
				{
					if(scene.StoryMonsterArmLv[i].id == pos)
					{
						return scene.StoryMonsterArmLv[i].count;
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Builds the hire request from the friend slots: hero id, slot index as a byte, and the
	/// friend's uid. It is sent for PVE or Activity with a mode code that depends on the type and
	/// on whether any friend is placed, and returns true. For any other type it returns false
	/// without sending.
	/// </summary>
	private bool FriendFight()
	{
		// One entry per placed friend that is still in friendHeroList, so at most one entry, since
		// only one friend can be placed.
		List<MsgEmployForm> list = new List<MsgEmployForm>();
		for (int i = 0; i < friendEmbattleHeros.Count; i++) 
		{
			if(friendEmbattleHeros[i] != 0 && GainFriendHero((uint)friendEmbattleHeros[i]) != null)
			{
				MsgEmployForm form = new MsgEmployForm();
				form.heroID = GainFriendHero((uint)friendEmbattleHeros[i]).heroid;
				form.pos = (byte)i;
				form.uid = GainFriendHero((uint)friendEmbattleHeros[i]).uid;
				list.Add(form);
			}
		}
		
		// With friends, PVE sends code 1 and Activity sends 3. With none, both send 0 and an empty
		// list.
		if(list.Count > 0)
		{
			if(embattleType == EmbattleProxy.EmbattleType.PVE)
			{
				FriendProxy.SendReqEmployForm(list,1);
				return true;
			}

			if(embattleType == EmbattleProxy.EmbattleType.Activity)
			{
				FriendProxy.SendReqEmployForm(list,3);
				return true;
			}
		}
		else
		{
			if(embattleType == EmbattleProxy.EmbattleType.PVE)
			{
				FriendProxy.SendReqEmployForm(list,0);
				return true;
			}

			if(embattleType == EmbattleProxy.EmbattleType.Activity)
			{
				FriendProxy.SendReqEmployForm(list,0);
				return true;
			}
		}
		// Only reached for types other than PVE and Activity, which is when callers fall back to
		// ShowBattleWnd.
		return false;
	}

	/// <summary>
	/// True when no slot holds a friend; UpEmbattle uses it to allow one borrowed hero.
	/// </summary>
	private bool ISFriendEmpty()
	{
		if(friendEmbattleHeros.Count > 0)
		{
			for (int i = 0; i < friendEmbattleHeros.Count; i++) 
			{
				if(friendEmbattleHeros[i] != 0)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// True when the friend's hero id equals a value in the own slot list. RefreshFriendHero then
	/// skips redrawing that friend.
	/// </summary>
	private bool FriendRepeatHero(uint uid)
	{
		for (int i = 0; i < mineEmbattleHeros.Count; i++) 
		{
			if(mineEmbattleHeros[i] != 0)
			{
				if(GainFriendHero(uid) != null)
				{
					if(GainFriendHero(uid).heroid == mineEmbattleHeros[i])
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns false when the id is already in another camp formation that has an entry in the team
	/// status dictionary; formations without a status entry are not checked.
	/// </summary>
	private bool IsUpCampBattle(int uid,EmbattleProxy.EmbattleType type)
	{
		PlayerCampNewBattleProxy proxy = Facade.Instance.RetrieveProxy (PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
		
		EmbattleProxy embattle = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
		
		// The current type is skipped so a hero is not blocked by the very formation being edited.
		for (int i = 0; i < campEmbattle.Count; i++)
		{
			
			// The type's enum value, cast to uint, is the key of the team status dictionary.
			if(campEmbattle[i] != type)
			{
				if(proxy.mTeamstatusDic.ContainsKey((uint)campEmbattle[i]))
				{
					if(embattle.otherEmbattle(campEmbattle[i], (ulong)uid))
					{
						return false;
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// 判断上阵是否达上限
	/// </summary>
	/// <returns><c>true</c>, if embattle hero max was ised, <c>false</c> otherwise.</returns>
	private bool ISEmbattleHeroMax()
	{
		// True means the battle or save needs no confirmation. That happens when the team has
		// reached MaxSum counting story monsters, when no further own hero could be added, or when
		// the reminder feature is locked for the player's level.
		if(allSum >= MaxSum || !ISEmbattleHeroUp() || !CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_EMBATTLE_PROMPT))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 判断现在出战队员是否已经达到最大可上阵
	/// </summary>
	/// <returns><c>true</c>, if embattle hero up was ised, <c>false</c> otherwise.</returns>
	private bool ISEmbattleHeroUp()
	{
		// A hero list no larger than the current count means every hero is already used. For
		// example, 4 heroes with sum 4 returns false at once.
		if (heroSortList.Count <= sum) 
		{
			return false;
		}
		// Returns true at the first own hero that is not placed, passes the job limit and is not
		// blocked, which means the player could still add someone.
		for (int i = 0; i < heroSortList.Count; i++) 
		{
			if(!mineEmbattleHeros.Contains(heroSortList[i].Uid) && embattleHeroCountMeet((int)heroSortList[i].Uid) && MainTidEmpty((int)heroSortList[i].Uid))
			{
				return true;
			}
		}
		return false;
	}
	#endregion
}
