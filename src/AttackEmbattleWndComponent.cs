/*
 * Runs a pre-battle formation window for several battle modes: trials, arena, promoted arena, camp
 * mine, team PvE and invasion. The player fills six formation slots from a bench of their own
 * heroes, and in trials mode also from a panel of hired friend heroes, while the enemy lineup is
 * shown opposite. Init picks a Gain…Embattle method by embattle type; each one builds the bench
 * list, the enemy data and the slot cap MaxSum, preplaces heroes through SetFieldHero, sorts the
 * bench and fills the enemy slots. MSGUpBattle, MSGUnBattle and the drag callbacks must keep
 * mineEmbattleHeros, friendEmbattleHeros, each slot's EmbattleFormationPos fields and the counter
 * sum in step. MSGChallenge checks job limits and fullness before SendEmbattle, which locks the
 * button through the bl flag until RefreshFriendHero re-arms it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

public class AttackEmbattleWndComponent : MonoBehaviour
{
	/// <summary>
	/// Enemy-side data for whichever mode opened the window. Each Gain…Embattle method fills a
	/// fresh instance, and GainEnemyTrialsEmbattle reads only the list that belongs to the current
	/// embattleType.
	/// </summary>
	public class DefendPlayerData
	{
		public string enemyName;

		public int enemyFight;

		public int enemyID;

		public int enemySpeed;

		/// <summary>
		/// Enemy lineup for trials and camp mine; each entry's npos is a one-based slot that
		/// ShowTrialsEnemyIcon turns into an enemyEFP index.
		/// </summary>
		public List<SanGuo.Protocol.TTrialsAttr> trialsHeros = new List<SanGuo.Protocol.TTrialsAttr>();

		public List<SanGuo.Protocol.HeroHP> teamHeros = new List<SanGuo.Protocol.HeroHP>();

		/// <summary>
		/// Arena enemy: showInfo feeds the labels, form gives one hero tid per slot index, and
		/// heros supplies the per-hero display details.
		/// </summary>
		public SanGuo.Protocol.NGTRoleFormInfo arenaHeros = new SanGuo.Protocol.NGTRoleFormInfo();

		public List<SanGuo.Protocol.InvadeMonsterHero> invadeHeros = new List<SanGuo.Protocol.InvadeMonsterHero>();
	}

	public UnityEngine.GameObject attackObj;

	public UnityEngine.GameObject defendObj;

	/// <summary>
	/// Parent for the short-lived copies that fly between the bench and a slot; MoveEmbattlePos and
	/// MoveEmbattleOver attach them here.
	/// </summary>
	private UnityEngine.Transform movePar;

	private UILabel mySpeed;

	private UILabel myName;

	private UILabel myRank;

	private UILabel myFight;

	private UILabel enemyName;

	private UILabel enemyRank;

	private UILabel enemyFight;

	private UILabel enemySpeed;

	public UnityEngine.GameObject challengeBtn;

	private UILabel reviveSum;

	public UnityEngine.GameObject close;

	private UnityEngine.GameObject addReviveBtn;

	/// <summary>
	/// Mass-revive button. Init hides it, and only invasion mode shows it again through
	/// ShowAllResurgence.
	/// </summary>
	private UnityEngine.Transform allResurgenceBtn;

	/// <summary>
	/// Wrap list of hired friend heroes, filled by ShowFriendHero; its ancestors also hold the
	/// camera that slides the friend panel in and out.
	/// </summary>
	public PUIWrapContent friendWrap;

	public UISprite friendBtn;

	public UISprite friendBG;

	public UIPanel friendPan;

	private UISprite friendShar;

	public UILabel friendCount;

	private UnityEngine.GameObject friendObj;

	/// <summary>
	/// Bench list of the player's own heroes; its item callback is InitHeroData, so every refresh
	/// re-reads the current sorted list.
	/// </summary>
	public PUIWrapContent wrapContent;

	/// <summary>
	/// Template that EmbattleHeroItem clones for slot views, flying copies and enemy views.
	/// </summary>
	public TrialHeroItem heroItem;

	/// <summary>
	/// Bench entries for every mode except the two arena modes. GainTrialHero searches it by
	/// heroData.Uid, so a fielded uid must have an entry here or the power totals skip it.
	/// </summary>
	private List<HeroTrialProxy.TrialOneselfHero> trialsHeroSortList = new List<HeroTrialProxy.TrialOneselfHero>();

	/// <summary>
	/// Bench entries for the two arena modes; GainHero searches it by Uid.
	/// </summary>
	private List<RecruitHero> heroSortList = new List<RecruitHero>();

	/// <summary>
	/// Running total of fielded friend power. FriendUpEmbattle adds to it, UnFriendEmbattlePos
	/// subtracts from it, and the ShowHero…MyEmbattle methods reset it to zero.
	/// </summary>
	private float totalForce;

	/// <summary>
	/// The player's six slot components in order Hero_1 to Hero_6, so the index equals the slot
	/// number minus one. EmbattleFormationPos.pos is one-based, while TrialHeroItem.pos holds this
	/// zero-based index.
	/// </summary>
	private EmbattleFormationPos[] efp;

	/// <summary>
	/// The enemy's six slot components, indexed the same way as efp.
	/// </summary>
	private EmbattleFormationPos[] enemyEFP;

	/// <summary>
	/// Assigned only in trials mode. ISFriendCount, SetFriendHero, ShowFriend, MoveNewCameraEnd and
	/// the trial revive path read trialProxy.trialTollgate, so those paths need trials mode.
	/// </summary>
	private HeroTrialProxy trialProxy;

	/// <summary>
	/// Upper bound on filled slots. It starts at 6 and each Gain method replaces it with
	/// EmbattleMaxSum.
	/// </summary>
	private int MaxSum = 6;

	/// <summary>
	/// Count of filled slots, raised on each placement and lowered on each removal; MSGUpBattle,
	/// ShowNoIcon and ISEmbattleHeroMax compare it with MaxSum.
	/// </summary>
	private int sum;

	private ulong enemyUid;

	/// <summary>
	/// Durations passed to EmbattleFormationPos.EffOne: oneTime after a single placement, removal
	/// or swap, twoTime on every occupied slot when the cap is hit.
	/// </summary>
	private float oneTime = 1f;

	private float twoTime = 2f;

	/// <summary>
	/// Own hero uid per slot index, with 0 meaning that slot has no own hero. It always holds six
	/// entries because SaveClientEmbattle formats exactly six, and TeamPveForm and InvadeForm read
	/// indexes 0 to 5.
	/// </summary>
	private List<ulong> mineEmbattleHeros = new List<ulong>
	{
		0uL,
		0uL,
		0uL,
		0uL,
		0uL,
		0uL
	};

	/// <summary>
	/// Friend uid (the hire's owner) per slot index, with 0 meaning none. SetRecruitEmbattlePosData
	/// and SetFriendEmbattlePosData clear the other list at the same index, so a slot holds at most
	/// one of the two.
	/// </summary>
	private List<ulong> friendEmbattleHeros = new List<ulong>
	{
		0uL,
		0uL,
		0uL,
		0uL,
		0uL,
		0uL
	};

	/// <summary>
	/// Friend heroes not yet used, rebuilt from FriendProxy.FrEmployHero; GainFriendHero looks them
	/// up by owner uid.
	/// </summary>
	private List<SanGuo.Protocol.NGTEmployHero> friendHeroList = new List<SanGuo.Protocol.NGTEmployHero>();

	private EmbattleProxy.EmbattleType embattleType;

	private AttackEmbattleWnd.OpenEmbattleData mData;

	private AttackEmbattleWndComponent.DefendPlayerData defendPlayerData = new AttackEmbattleWndComponent.DefendPlayerData();

	private UILabel LimitNum;

	private int resurgenceCount;

	/// <summary>
	/// Formation loaded from PlayerPrefs or from the heroes' main-formation positions, used to
	/// preplace heroes in arena one mode and in invasion mode.
	/// </summary>
	private List<ulong> oneEmbattle = new List<ulong>();

	private int heroNum;

	private HeroTrialProxy.TrialOneselfHero itemInfo;

	/// <summary>
	/// Set when a formation is sent, so repeated challenge clicks do nothing until
	/// RefreshFriendHero clears it.
	/// </summary>
	private bool bl;

	/// <summary>
	/// Camera under the friend panel that MoveNewCamera slides to show or hide that panel.
	/// </summary>
	private UnityEngine.Camera newCamera;

	/// <summary>
	/// Wires the challenge and close buttons and binds the friend camera to the UI camera. The
	/// window contents come from Init, which is called separately.
	/// </summary>
	private void Start()
	{
		UIEventListener.Get(this.challengeBtn).onClick = new UIEventListener.VoidDelegate(this.MSGChallenge);
		UIEventListener.Get(this.close).onClick = new UIEventListener.VoidDelegate(this.MSGEnemyInfoWndClose);
		this.SetNewCamera();
	}

	private void Update()
	{
	}

	private void InitAttackObj()
	{
		this.myName = PublicFunction.GetComponentByLocalPath<UILabel>(this.attackObj, "Name");
		this.myFight = PublicFunction.GetComponentByLocalPath<UILabel>(this.attackObj, "Fighting");
		this.mySpeed = PublicFunction.GetComponentByLocalPath<UILabel>(this.attackObj, "Speed");
		this.allResurgenceBtn = PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(base.gameObject, "MainPal/AllResurgenceBtn");
		this.efp = new EmbattleFormationPos[]
		{
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.attackObj, "Hero_1"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.attackObj, "Hero_2"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.attackObj, "Hero_3"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.attackObj, "Hero_4"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.attackObj, "Hero_5"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.attackObj, "Hero_6")
		};
		this.movePar = PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(this.attackObj, "MovePart");
	}

	private void InitDefendObj()
	{
		this.enemyName = PublicFunction.GetComponentByLocalPath<UILabel>(this.defendObj, "Name");
		this.enemyFight = PublicFunction.GetComponentByLocalPath<UILabel>(this.defendObj, "Fighting");
		this.enemySpeed = PublicFunction.GetComponentByLocalPath<UILabel>(this.defendObj, "Speed");
		this.enemyEFP = new EmbattleFormationPos[]
		{
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.defendObj, "Hero_1"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.defendObj, "Hero_2"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.defendObj, "Hero_3"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.defendObj, "Hero_4"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.defendObj, "Hero_5"),
			PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(this.defendObj, "Hero_6")
		};
	}

	/// <summary>
	/// InitAttackObj and InitDefendObj must run first, because everything after them uses the
	/// labels, slot arrays and revive button they look up.
	/// </summary>
	public void Init(AttackEmbattleWnd.OpenEmbattleData data)
	{
		this.ShowBGSceneWith();
		this.InitAttackObj();
		this.InitDefendObj();
		// Hidden by default; GainHeroInvadeEmbattle is the only path that shows it again.
		this.allResurgenceBtn.gameObject.SetActive(false);
		// mData is stored before InitMyHeroData because EmbattleMaxSum (TeamPveForm) and
		// ShowHeroArenaMyEmbattle (isOne) read it while the mode is being set up.
		this.mData = data;
		this.InitMyHeroData(data);
	}

	/// <summary>
	/// Stretches the background past the UI root by 4 units in width and 24 in height; a 1280 by
	/// 720 root gives a 1284 by 744 texture.
	/// </summary>
	private void ShowBGSceneWith()
	{
		UITexture bgTexture = PublicFunction.GetComponentByLocalPath<UITexture>(base.gameObject, "BGPal/BG");
		UnityEngine.Vector2 uIRootSize = Game.GetUIRootSize();
		int height = (int)uIRootSize.y + 24;
		int width = (int)uIRootSize.x + 4;
		bgTexture.SetDimensions(width, height);
	}

	/// <summary>
	/// Hides the shade sprite if it exists under the background; a missing sprite is ignored.
	/// </summary>
	public void CloseShade()
	{
		UISprite shade = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "BGPal/Shade/Panel/Sprite");
		if (shade != null)
		{
			shade.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Chooses the setup path by mode. Only trials mode shows the friend button, narrows the bench
	/// for it and loads hired heroes. Types not listed here leave the window without setup.
	/// </summary>
	private void InitMyHeroData(AttackEmbattleWnd.OpenEmbattleData data)
	{
		switch (data.embattleType)
		{
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		{
			this.friendBtn.gameObject.SetActive(true);
			this.ShowFriendPanel(true);
			UIEventListener.Get(this.friendBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGFeiend);
			this.GainHeroTrialsEmbattle(data);
			// trialProxy must be set before SetFriendHero, which reads
			// trialProxy.trialTollgate.friendCount to decide whether the friend button pulses.
			this.trialProxy = (HeroTrialProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME);
			this.SetFriendHero();
			break;
		}
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			this.friendBtn.gameObject.SetActive(false);
			this.ShowFriendPanel(false);
			this.GainHeroArenaEmbattle(data);
			break;
		case EmbattleProxy.EmbattleType.AttackMine:
			this.friendBtn.gameObject.SetActive(false);
			this.ShowFriendPanel(false);
			this.GainHeroCampEmbattle(data);
			break;
		case EmbattleProxy.EmbattleType.TeamPveForm:
			this.friendBtn.gameObject.SetActive(false);
			this.ShowFriendPanel(false);
			this.GainHeroTeamEmbattle(data);
			break;
		case EmbattleProxy.EmbattleType.InvadeForm:
			this.friendBtn.gameObject.SetActive(false);
			this.ShowFriendPanel(false);
			this.GainHeroInvadeEmbattle(data);
			break;
		}
	}

	private void ShowFriendPanel(bool bl)
	{
		// The bench's sliding holder (the scroll view's parent) tweens in the window's prefab; a
		// window without that holder has no tween to set.
		TweenPosition slide = this.wrapContent.transform.parent.parent.GetComponent<TweenPosition>();
		// With the friend button shown, the bench is moved 23 units right and its clip height cut
		// from 875 to 830. The tween's target is set too, so a later slide ends at the same spot.
		if (bl)
		{
			this.wrapContent.transform.parent.GetComponent<UIPanel>().baseClipRegion = new UnityEngine.Vector4(0f, 0f, 105f, 830f);
			this.wrapContent.transform.parent.parent.transform.localPosition = new UnityEngine.Vector3(23f, -271f);
			if (slide != null) slide.to = new UnityEngine.Vector3(23f, -271f);
		}
		else
		{
			this.wrapContent.transform.parent.GetComponent<UIPanel>().baseClipRegion = new UnityEngine.Vector4(0f, 0f, 105f, 875f);
			this.wrapContent.transform.parent.parent.transform.localPosition = new UnityEngine.Vector3(0f, -271f);
			if (slide != null) slide.to = new UnityEngine.Vector3(0f, -271f);
		}
	}

	/// <summary>
	/// Trials setup: enemy data comes from the trial proxy and the bench from data.trialMyHero. The
	/// steps follow the shared order used by every non-arena mode: fill the slots, then sort, then
	/// show the bench.
	/// </summary>
	private void GainHeroTrialsEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		this.embattleType = data.embattleType;
		HeroTrialProxy heroTrialProxy = (HeroTrialProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME);
		this.defendPlayerData = new AttackEmbattleWndComponent.DefendPlayerData();
		this.defendPlayerData.enemyName = heroTrialProxy.trialEnemyHero.name;
		this.defendPlayerData.enemyFight = heroTrialProxy.trialEnemyHero.unBattlePower;
		this.defendPlayerData.enemySpeed = heroTrialProxy.trialEnemyHero.unSpeed;
		this.defendPlayerData.trialsHeros = heroTrialProxy.trialEnemyHero.campHeroTIDList;
		base.gameObject.SetActive(true);
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		this.MaxSum = this.EmbattleMaxSum();
		this.myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		// A new list is built so that sorting the bench does not reorder data.trialMyHero.
		this.trialsHeroSortList = new List<HeroTrialProxy.TrialOneselfHero>(data.trialMyHero);
		// Slots are filled before sorting because the sort compares against mineEmbattleHeros to
		// put fielded heroes first.
		this.SetFieldHero(data.embattleType);
		this.trialsHeroSortList.Sort(new Comparison<HeroTrialProxy.TrialOneselfHero>(this.SortTrialsHeroList));
		this.ShowTrialsWrap();
		this.GainEnemyTrialsEmbattle(this.defendPlayerData);
		this.CalculateFight();
		this.ShowNoIcon();
	}

	/// <summary>
	/// Camp mine setup: each own hero from the camp data is paired with the local RecruitHero of
	/// the same tid, and the camp's other heroes become the enemy lineup.
	/// </summary>
	private void GainHeroCampEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		this.embattleType = data.embattleType;
		HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		this.trialsHeroSortList = new List<HeroTrialProxy.TrialOneselfHero>();
		if (data.campHero.selfheros.Count > 0)
		{
			for (int i = 0; i < data.campHero.selfheros.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero trialOneselfHero = new HeroTrialProxy.TrialOneselfHero();
				// GetRecruitHero is looked up by unHeroTid. Own-hero lookups elsewhere in this
				// component compare against heroData.Uid, so the two must match for these entries.
				trialOneselfHero.heroData = heroProxy.GetRecruitHero(data.campHero.selfheros[i].unHeroTid);
				trialOneselfHero.tTrialsAttr = data.campHero.selfheros[i];
				this.trialsHeroSortList.Add(trialOneselfHero);
			}
		}
		this.defendPlayerData = new AttackEmbattleWndComponent.DefendPlayerData();
		this.defendPlayerData.enemyName = data.campHero.szName;
		this.defendPlayerData.enemyFight = (int)data.campHero.unBattlePower;
		this.defendPlayerData.enemySpeed = (int)data.campHero.defendSpeed;
		this.defendPlayerData.trialsHeros = data.campHero.otherheros;
		base.gameObject.SetActive(true);
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		this.MaxSum = this.EmbattleMaxSum();
		this.myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		this.SetFieldHero(data.embattleType);
		this.trialsHeroSortList.Sort(new Comparison<HeroTrialProxy.TrialOneselfHero>(this.SortTrialsHeroList));
		this.ShowTrialsWrap();
		this.GainEnemyTrialsEmbattle(this.defendPlayerData);
		this.CalculateFight();
		this.ShowNoIcon();
	}

	/// <summary>
	/// Team PvE setup: every owned hero joins the bench at full HP with its Anger property. Heroes
	/// already listed in the player's Heroused set are marked dead with zero HP.
	/// </summary>
	private void GainHeroTeamEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		this.embattleType = data.embattleType;
		HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		TeamPVEProxy teamPVEProxy = (TeamPVEProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME);
		this.trialsHeroSortList = new List<HeroTrialProxy.TrialOneselfHero>();
		List<RecruitHero> heroes = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
		if (heroes.Count > 0)
		{
			for (int i = 0; i < heroes.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero trialOneselfHero = new HeroTrialProxy.TrialOneselfHero();
				trialOneselfHero.heroData = heroes[i];
				trialOneselfHero.tTrialsAttr = new SanGuo.Protocol.TTrialsAttr();
				trialOneselfHero.tTrialsAttr.unHeroTid = (uint)heroes[i].Uid;
				trialOneselfHero.tTrialsAttr.nAnger = (uint)heroes[i].AllProperty[CommonDefine.HeroProperty.Anger];
				trialOneselfHero.tTrialsAttr.nCurHp = (uint)heroes[i].AllProperty[CommonDefine.HeroProperty.HP];
				trialOneselfHero.tTrialsAttr.nOriHp = (uint)heroes[i].AllProperty[CommonDefine.HeroProperty.HP];
				trialOneselfHero.isTrial = false;
				trialOneselfHero.isDie = false;
				// A hero already used in this team challenge counts as dead. HeroISDie then grays
				// it out on the bench, and ShowHeroTrialsMyembattle skips it when preplacing.
				if (teamPVEProxy.TeamChallenge.MyPlayer.Heroused.Count > 0 && teamPVEProxy.TeamChallenge.MyPlayer.Heroused.Contains((uint)heroes[i].Uid))
				{
					trialOneselfHero.isDie = true;
					trialOneselfHero.tTrialsAttr.nCurHp = 0u;
				}
				this.trialsHeroSortList.Add(trialOneselfHero);
			}
		}
		this.defendPlayerData = new AttackEmbattleWndComponent.DefendPlayerData();
		// The monster row gives the enemy name here and, further down, the hero-limit text;
		// EmbattleMaxSum also caps MaxSum with its AvailableHeroNum.
		TeamChallengeMonster teamChallengeMonster = DBStore.instance.getTeamChallengeMonster((int)data.teamEnemyHero.monsterDetail.monsterID);
		this.defendPlayerData.enemyName = Game.GetLanguageByKey(teamChallengeMonster.NameLanguageId);
		this.defendPlayerData.enemyFight = data.teamEnemyHero.power;
		this.defendPlayerData.enemySpeed = data.teamEnemyHero.speed;
		this.defendPlayerData.teamHeros = data.teamEnemyHero.monsterDetail.heros;
		base.gameObject.SetActive(true);
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		this.MaxSum = this.EmbattleMaxSum();
		this.myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		this.SetFieldHero(data.embattleType);
		this.trialsHeroSortList.Sort(new Comparison<HeroTrialProxy.TrialOneselfHero>(this.SortTrialsHeroList));
		this.ShowTrialsWrap();
		this.GainEnemyTrialsEmbattle(this.defendPlayerData);
		this.CalculateFight();
		this.ShowNoIcon();
		// The limit label is looked up on every team setup and only filled when the monster row
		// exists.
		this.LimitNum = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "MainPal/BG/LimitNum");
		if (teamChallengeMonster != null)
		{
			this.LimitNum.text = Game.GetLanguageByKey(teamChallengeMonster.TeamLimitDesLanguage);
		}
	}

	/// <summary>
	/// Invasion setup: bench entries come from the invasion proxy with HP, anger and death time.
	/// The slot layout comes from the last formation saved on this device by SaveClientEmbattle.
	/// </summary>
	private void GainHeroInvadeEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		this.embattleType = data.embattleType;
		InvadeProxy invadeProxy = (InvadeProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
		this.trialsHeroSortList = new List<HeroTrialProxy.TrialOneselfHero>();
		// Must run before the loop, which reads oneEmbattle to give saved heroes their slots.
		this.SetClientEmbattle(this.embattleType);
		int deadCount = 0;
		if (invadeProxy.GetInvadeData.GetHeroDataList.Count > 0)
		{
			for (int i = 0; i < invadeProxy.GetInvadeData.GetHeroDataList.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero trialOneselfHero = new HeroTrialProxy.TrialOneselfHero();
				trialOneselfHero.heroData = invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData;
				trialOneselfHero.tTrialsAttr = new SanGuo.Protocol.TTrialsAttr();
				trialOneselfHero.tTrialsAttr.unHeroTid = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid;
				trialOneselfHero.tTrialsAttr.nAnger = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetAnger;
				trialOneselfHero.tTrialsAttr.nCurHp = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHp;
				trialOneselfHero.tTrialsAttr.nOriHp = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetMaxHp;
				trialOneselfHero.isTrial = false;
				trialOneselfHero.isDie = invadeProxy.GetInvadeData.GetHeroDataList[i].GetDie;
				trialOneselfHero.dieTime = invadeProxy.GetInvadeData.GetHeroDataList[i].GetDieTime;
				if (trialOneselfHero.isDie)
				{
					deadCount++;
				}
				if (this.oneEmbattle.Contains(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid))
				{
					// npos is one-based: a hero saved at index 2 gets npos 3, and
					// ShowHeroTrialsMyembattle places it back at efp[2]. Heroes that are not in
					// the saved list keep whatever npos the new TTrialsAttr starts with.
					trialOneselfHero.tTrialsAttr.npos = (byte)(this.oneEmbattle.IndexOf(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid) + 1);
				}
				this.trialsHeroSortList.Add(trialOneselfHero);
			}
		}
		this.defendPlayerData = new AttackEmbattleWndComponent.DefendPlayerData();
		this.defendPlayerData.invadeHeros = invadeProxy.GetInvadeData.GetMonsterList;
		base.gameObject.SetActive(true);
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		this.MaxSum = this.EmbattleMaxSum();
		this.myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		this.SetFieldHero(data.embattleType);
		this.trialsHeroSortList.Sort(new Comparison<HeroTrialProxy.TrialOneselfHero>(this.SortTrialsHeroList));
		this.ShowTrialsWrap();
		this.GainEnemyTrialsEmbattle(this.defendPlayerData);
		this.CalculateFight();
		this.ShowNoIcon();
		this.ShowAllResurgence(deadCount);
	}

	/// <summary>
	/// Rebuilds the invasion bench from the proxy's current data after a revive, keeping npos from
	/// oneEmbattle as GainHeroInvadeEmbattle does. It does not touch the slots.
	/// </summary>
	public void RefreshInvadeWrap()
	{
		InvadeProxy invadeProxy = (InvadeProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
		this.trialsHeroSortList.Clear();
		int deadCount = 0;
		if (invadeProxy.GetInvadeData.GetHeroDataList.Count > 0)
		{
			for (int i = 0; i < invadeProxy.GetInvadeData.GetHeroDataList.Count; i++)
			{
				HeroTrialProxy.TrialOneselfHero trialOneselfHero = new HeroTrialProxy.TrialOneselfHero();
				trialOneselfHero.heroData = invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData;
				trialOneselfHero.tTrialsAttr = new SanGuo.Protocol.TTrialsAttr();
				trialOneselfHero.tTrialsAttr.unHeroTid = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid;
				trialOneselfHero.tTrialsAttr.nAnger = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetAnger;
				trialOneselfHero.tTrialsAttr.nCurHp = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetHp;
				trialOneselfHero.tTrialsAttr.nOriHp = (uint)invadeProxy.GetInvadeData.GetHeroDataList[i].GetMaxHp;
				trialOneselfHero.isTrial = false;
				trialOneselfHero.isDie = invadeProxy.GetInvadeData.GetHeroDataList[i].GetDie;
				trialOneselfHero.dieTime = invadeProxy.GetInvadeData.GetHeroDataList[i].GetDieTime;
				if (trialOneselfHero.isDie)
				{
					deadCount++;
				}
				if (this.oneEmbattle.Contains(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid))
				{
					trialOneselfHero.tTrialsAttr.npos = (byte)(this.oneEmbattle.IndexOf(invadeProxy.GetInvadeData.GetHeroDataList[i].GetHeroData.Uid) + 1);
				}
				this.trialsHeroSortList.Add(trialOneselfHero);
			}
		}
		// The mass-revive button is updated before the bench refresh so its price follows the new
		// dead count.
		this.ShowAllResurgence(deadCount);
		this.trialsHeroSortList.Sort(new Comparison<HeroTrialProxy.TrialOneselfHero>(this.SortTrialsHeroList));
		this.wrapContent.RefreshList();
	}

	/// <summary>
	/// Shows the mass-revive button and moves the challenge button to (2.5, -70). The price is
	/// count times the second entry of barbarian base row 6; with 3 dead and a price of 20, the
	/// label reads 60.
	/// </summary>
	private void ShowAllResurgence(int count)
	{
		this.resurgenceCount = count;
		this.allResurgenceBtn.gameObject.SetActive(true);
		this.challengeBtn.transform.localPosition = new UnityEngine.Vector3(2.5f, -70f);
		UISprite resurgenceSprite = PublicFunction.GetComponentByLocalPath<UISprite>(this.allResurgenceBtn.gameObject, "AllResurgenceBtn");
		UILabel goldLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.allResurgenceBtn.gameObject, "Gold");
		if (count > 0)
		{
			this.SelectBtnColor(resurgenceSprite, true);
			goldLabel.gameObject.SetActive(true);
			List<int> value = DBStore.instance.getBarbarianBase(6).Value;
			// If the player cannot afford the price, it is shown in red and the click is removed;
			// SelectBtnColor also grays the button and turns off its collider.
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, value[1] * count, true))
			{
				goldLabel.text = string.Format("[b]{0}", count * value[1]);
				UIEventListener.Get(resurgenceSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGAllResurgence);
			}
			else
			{
				goldLabel.text = string.Format("[b][FF0000]{0}", count * value[1]);
				UIEventListener.Get(resurgenceSprite.gameObject).onClick = null;
				this.SelectBtnColor(resurgenceSprite, false);
			}
		}
		else
		{
			goldLabel.gameObject.SetActive(false);
			this.SelectBtnColor(resurgenceSprite, false);
		}
	}

	/// <summary>
	/// Asks for confirmation before reviving every dead invasion hero. The tip and the recorded
	/// diamond use both take resurgenceCount from the last ShowAllResurgence call.
	/// </summary>
	private void MSGAllResurgence(UnityEngine.GameObject go)
	{
		string tips = string.Empty;
		List<int> value = DBStore.instance.getBarbarianBase(6).Value;
		if (value != null)
		{
			tips = Game.GetLanguageByKey("Barbarian00030", new object[]
			{
				this.resurgenceCount * value[1]
			}).Replace("\\n", "\n");
		}
		InvadeProxy invadeProxy = (InvadeProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
		ErrorCodeWnd.OpenSecondaryConfirmation(tips, delegate
		{
			Game.GetAudioManager().PlayUIAudio(1002, 0f);
			// The mass request passes 0 where the single-hero revive in MSGReqInvadeReliveHero
			// passes a hero uid.
			invadeProxy.SendInvadeBuyAlive(0u);
			PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
			playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BUYCOLONEL, 1, this.resurgenceCount * value[1], 0);
		}, null, null);
	}

	/// <summary>
	/// Turns the button on or off through its BoxCollider and tint: white with bright label colors
	/// when on, black with gray label colors when off.
	/// </summary>
	private void SelectBtnColor(UISprite btn, bool enable)
	{
		UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(btn.gameObject, "Label");
		if (enable)
		{
			btn.GetComponent<BoxCollider>().enabled = true;
			btn.GetComponent<UISprite>().color = UnityEngine.Color.white;
			label.color = new UnityEngine.Color32(255, 248, 248, 255);
			label.effectColor = new UnityEngine.Color32(156, 167, 0, 255);
		}
		else
		{
			label.color = new UnityEngine.Color32(253, 253, 253, 255);
			label.effectColor = new UnityEngine.Color32(103, 103, 103, 255);
			btn.GetComponent<BoxCollider>().enabled = false;
			btn.GetComponent<UISprite>().color = UnityEngine.Color.black;
		}
	}

	/// <summary>
	/// Arena setup: the bench is every owned hero and the enemy is the arena form from data. Unlike
	/// the other modes, the enemy is shown before the slots are filled.
	/// </summary>
	private void GainHeroArenaEmbattle(AttackEmbattleWnd.OpenEmbattleData data)
	{
		this.embattleType = data.embattleType;
		HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		this.heroSortList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
		this.defendPlayerData = new AttackEmbattleWndComponent.DefendPlayerData();
		this.defendPlayerData.arenaHeros = data.arenaEnemyHero;
		this.MaxSum = this.EmbattleMaxSum();
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		this.myName.text = string.Format("[b]{0}[-]", playerProxy.name);
		this.GainEnemyTrialsEmbattle(this.defendPlayerData);
		this.SetFieldHero(data.embattleType);
		this.heroSortList.Sort(new Comparison<RecruitHero>(this.SortHeroList));
		this.ShowArenaHeroWrap();
		this.CalculateFight();
		this.ShowNoIcon();
	}

	/// <summary>
	/// Takes the FormNum of the last Form entry, in dictionary order, whose RoleLevel is at or
	/// below the player's level; 0 if none qualifies.
	/// </summary>
	private int EmbattleMaxSum()
	{
		int result = 0;
		Dictionary<int, Form> forms = DBStore.instance.FormDic();
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		foreach (KeyValuePair<int, Form> current in forms)
		{
			if (current.Value.RoleLevel <= playerProxy.level)
			{
				result = current.Value.FormNum;
			}
		}
		// For team PvE the result is the smaller of that value and the monster's AvailableHeroNum:
		// a level cap of 5 with AvailableHeroNum 3 gives 3, and a cap of 2 gives 2.
		if (this.embattleType == EmbattleProxy.EmbattleType.TeamPveForm)
		{
			TeamChallengeMonster teamChallengeMonster = DBStore.instance.getTeamChallengeMonster((int)this.mData.teamEnemyHero.monsterDetail.monsterID);
			if (teamChallengeMonster != null)
			{
				if (result < teamChallengeMonster.AvailableHeroNum)
				{
					return result;
				}
				return teamChallengeMonster.AvailableHeroNum;
			}
		}
		return result;
	}

	/// <summary>
	/// Sends arena modes to the RecruitHero-based sum and every other mode to the bench-entry sum,
	/// since each mode fills only one of the two bench lists.
	/// </summary>
	private void CalculateFight()
	{
		switch (this.embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			this.CalculateArenaFight();
			break;
		case EmbattleProxy.EmbattleType.AttackMine:
		case EmbattleProxy.EmbattleType.TeamPveForm:
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		case EmbattleProxy.EmbattleType.InvadeForm:
			this.CalculateTrialsFight();
			break;
		}
	}

	/// <summary>
	/// Sums MaxFight and the Speed property of each own hero in a slot that is found on the bench.
	/// It then adds the power and speed of each fielded friend still in friendHeroList, and writes
	/// both totals as bold labels.
	/// </summary>
	private void CalculateTrialsFight()
	{
		int fight = 0;
		int speed = 0;
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL && this.GainTrialHero(this.mineEmbattleHeros[i]) != null)
			{
				fight += this.GainTrialHero(this.mineEmbattleHeros[i]).heroData.MaxFight;
				speed += this.GainTrialHero(this.mineEmbattleHeros[i]).heroData.AllProperty[CommonDefine.HeroProperty.Speed];
			}
		}
		// Friend slots are keyed by owner uid, so the lookup goes through friendHeroList rather
		// than the bench.
		for (int j = 0; j < this.friendEmbattleHeros.Count; j++)
		{
			if (this.friendEmbattleHeros[j] != 0uL && this.GainFriendHero((uint)this.friendEmbattleHeros[j]) != null)
			{
				fight += (int)this.GainFriendHero((uint)this.friendEmbattleHeros[j]).power;
				speed += (int)this.GainFriendHero((uint)this.friendEmbattleHeros[j]).speed;
			}
		}
		this.mySpeed.text = string.Format("[b]{0}[-]", speed);
		this.myFight.text = string.Format("[b]{0}[-]", fight);
	}

	/// <summary>
	/// Linear search of the bench by heroData.Uid; returns the first match, or null when nothing
	/// matches or the list is empty.
	/// </summary>
	private HeroTrialProxy.TrialOneselfHero GainTrialHero(ulong heroID)
	{
		if (this.trialsHeroSortList.Count > 0)
		{
			for (int i = 0; i < this.trialsHeroSortList.Count; i++)
			{
				if (this.trialsHeroSortList[i].heroData.Uid == heroID)
				{
					return this.trialsHeroSortList[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Linear search of the arena bench by Uid; returns the first match, or null.
	/// </summary>
	private RecruitHero GainHero(ulong heroID)
	{
		if (this.heroSortList.Count > 0)
		{
			for (int i = 0; i < this.heroSortList.Count; i++)
			{
				if (this.heroSortList[i].Uid == heroID)
				{
					return this.heroSortList[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Arena version of the power sum: only own heroes count, looked up in heroSortList.
	/// </summary>
	private void CalculateArenaFight()
	{
		int speed = 0;
		int fight = 0;
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL && this.GainHero(this.mineEmbattleHeros[i]) != null)
			{
				fight += this.GainHero(this.mineEmbattleHeros[i]).MaxFight;
				speed += this.GainHero(this.mineEmbattleHeros[i]).AllProperty[CommonDefine.HeroProperty.Speed];
			}
		}
		this.myFight.text = string.Format("[b]{0}[-]", fight);
		this.mySpeed.text = string.Format("[b]{0}", speed);
	}

	/// <summary>
	/// Clears all six own slots and sum, then preplaces bench heroes by their one-based npos. Each
	/// mode has its own entry rule. friendEmbattleHeros is not cleared here.
	/// </summary>
	private void ShowHeroTrialsMyembattle(List<HeroTrialProxy.TrialOneselfHero> info)
	{
		this.mineEmbattleHeros = new List<ulong>
		{
			0uL,
			0uL,
			0uL,
			0uL,
			0uL,
			0uL
		};
		HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		this.sum = 0;
		this.totalForce = 0f;
		// Every slot gets a back-reference to this component on its AttackEmbattleItemMove, and a
		// click handler that takes the slot's hero off.
		for (int i = 0; i < this.efp.Length; i++)
		{
			this.efp[i].GetComponent<AttackEmbattleItemMove>().tfw = this;
			UIEventListener.Get(this.efp[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
		}
		for (int j = 0; j < info.Count; j++)
		{
			// Trials places heroes marked isBattle, still alive, and at or above the level in
			// trial base row 10. If that value does not parse, minLevel stays 0 and no level limit
			// applies.
			if (this.embattleType == EmbattleProxy.EmbattleType.kTrialsFormId)
			{
				uint minLevel = 0u;
				uint.TryParse(DBStore.instance.getTrialBase(10).Value, out minLevel);
				if (info[j].heroData.Level >= minLevel && info[j].isBattle && !info[j].isDie)
				{
					this.sum++;
					this.SetTrialsEmbattlePosData(info[j].tTrialsAttr.npos - 1, info[j]);
				}
			}
			else if (this.embattleType == EmbattleProxy.EmbattleType.AttackMine)
			{
				// Camp mine places heroes that have a slot and HP left; team PvE and invasion
				// below use the isDie flag instead.
				if (info[j].tTrialsAttr.npos != 0 && info[j].tTrialsAttr.nCurHp > 0u)
				{
					this.sum++;
					this.SetTrialsEmbattlePosData(info[j].tTrialsAttr.npos - 1, info[j]);
				}
			}
			else if (this.embattleType == EmbattleProxy.EmbattleType.TeamPveForm)
			{
				if (info[j].tTrialsAttr.npos != 0 && !info[j].isDie)
				{
					this.sum++;
					this.SetTrialsEmbattlePosData(info[j].tTrialsAttr.npos - 1, info[j]);
				}
			}
			else if (this.embattleType == EmbattleProxy.EmbattleType.InvadeForm)
			{
				if (info[j].tTrialsAttr.npos != 0 && !info[j].isDie)
				{
					this.sum++;
					this.SetTrialsEmbattlePosData(info[j].tTrialsAttr.npos - 1, info[j]);
				}
			}
		}
	}

	/// <summary>
	/// Points the bench at the bench list and turns scrolling off when six or fewer heroes would
	/// fill it anyway.
	/// </summary>
	private void ShowTrialsWrap()
	{
		this.wrapContent.maxNum = this.trialsHeroSortList.Count;
		this.wrapContent.first = 0f;
		this.wrapContent.updateItemCallback = new PUIWrapContent.Callback(this.InitHeroData);
		this.wrapContent.Reset(false);
		if (this.wrapContent.maxNum <= 6)
		{
			this.wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			this.wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}

	/// <summary>
	/// Clears the own slots and counters for arena. In arena one mode it fills slots from the saved
	/// or main formation; otherwise it uses each hero's MainEmbattlePos, which is one-based.
	/// </summary>
	private void ShowHeroArenaMyEmbattle(List<RecruitHero> info)
	{
		this.mineEmbattleHeros = new List<ulong>
		{
			0uL,
			0uL,
			0uL,
			0uL,
			0uL,
			0uL
		};
		this.sum = 0;
		this.totalForce = 0f;
		for (int i = 0; i < this.efp.Length; i++)
		{
			this.efp[i].GetComponent<AttackEmbattleItemMove>().tfw = this;
			UIEventListener.Get(this.efp[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
		}
		// Here each index j of oneEmbattle becomes slot j, and ids that HeroProxy no longer knows
		// are skipped.
		if (this.mData.isOne)
		{
			HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
			this.SetOneEmbattle();
			if (this.oneEmbattle.Count > 0)
			{
				for (int j = 0; j < this.oneEmbattle.Count; j++)
				{
					if (heroProxy.GetRecruitHero(this.oneEmbattle[j]) != null)
					{
						this.sum++;
						this.SetArenaEmbattlePosData(j, heroProxy.GetRecruitHero(this.oneEmbattle[j]));
					}
				}
			}
		}
		else
		{
			for (int k = 0; k < info.Count; k++)
			{
				if (info[k].MainEmbattleBL)
				{
					this.sum++;
					this.SetArenaEmbattlePosData(info[k].MainEmbattlePos - 1, info[k]);
				}
			}
		}
	}

	/// <summary>
	/// Same bench setup as ShowTrialsWrap, but sized from the arena list.
	/// </summary>
	private void ShowArenaHeroWrap()
	{
		this.wrapContent.maxNum = this.heroSortList.Count;
		this.wrapContent.first = 0f;
		this.wrapContent.updateItemCallback = new PUIWrapContent.Callback(this.InitHeroData);
		this.wrapContent.Reset(false);
		if (this.wrapContent.maxNum <= 6)
		{
			this.wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			this.wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}

	/// <summary>
	/// Loads the arena one formation into oneEmbattle. The PlayerPrefs key is the user id followed
	/// by 101, so user 5001 reads "5001101".
	/// </summary>
	private void SetOneEmbattle()
	{
		this.oneEmbattle.Clear();
		HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		string key = string.Format("{0}{1}", playerProxy.playerBaseInfo.userID, 101);
		string saved = UnityEngine.PlayerPrefs.GetString(key);
		// A saved string is comma-separated; non-zero ids the player still owns are appended in
		// order, so "0,12,0,7" yields [12, 7]. Unknown ids are logged. ulong.Parse throws on a
		// part that is not a number.
		if (saved != string.Empty)
		{
			string[] ids = saved.Split(new char[]
			{
				','
			});
			for (int i = 0; i < ids.Length; i++)
			{
				if (ulong.Parse(ids[i]) != 0uL)
				{
					if (heroProxy.GetRecruitHero(ulong.Parse(ids[i])) != null)
					{
						this.oneEmbattle.Add(ulong.Parse(ids[i]));
					}
					else
					{
						UnityEngine.Debug.LogError("错误ID" + ids[i]);
					}
				}
			}
		}
		else
		{
			// Without a saved string the list has six entries, each owned hero at index
			// MainEmbattlePos minus one, and 0 where no hero has that position.
			List<RecruitHero> heroes = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
			this.oneEmbattle = new List<ulong>
			{
				0uL,
				0uL,
				0uL,
				0uL,
				0uL,
				0uL
			};
			if (heroes.Count > 0)
			{
				for (int j = 0; j < heroes.Count; j++)
				{
					if (heroes[j].MainEmbattlePos > 0)
					{
						this.oneEmbattle[heroes[j].MainEmbattlePos - 1] = heroes[j].Uid;
					}
				}
			}
		}
	}

	/// <summary>
	/// Saves the current six own slots as comma-separated uids under the user id followed by the
	/// type's enum name, for example "5001InvadeForm". The format string has six placeholders,
	/// which match the six entries of mineEmbattleHeros.
	/// </summary>
	private void SaveClientEmbattle(EmbattleProxy.EmbattleType type)
	{
		object[] slots = new object[this.mineEmbattleHeros.Count];
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			slots[i] = this.mineEmbattleHeros[i];
		}
		string value = string.Format("{0},{1},{2},{3},{4},{5}", slots);
		PlayerProxy playerProxy2 = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		string key = string.Format("{0}{1}", playerProxy2.playerBaseInfo.userID, type);
		UnityEngine.PlayerPrefs.SetString(key, value);
	}

	/// <summary>
	/// Reads the key written by SaveClientEmbattle into six fixed positions. Unlike SetOneEmbattle,
	/// a saved id keeps its index, and ids no longer owned are logged and left as 0.
	/// </summary>
	private void SetClientEmbattle(EmbattleProxy.EmbattleType type)
	{
		this.oneEmbattle.Clear();
		HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		string key = string.Format("{0}{1}", playerProxy.playerBaseInfo.userID, type);
		string saved = UnityEngine.PlayerPrefs.GetString(key);
		this.oneEmbattle = new List<ulong>
		{
			0uL,
			0uL,
			0uL,
			0uL,
			0uL,
			0uL
		};
		if (saved != string.Empty)
		{
			string[] ids = saved.Split(new char[]
			{
				','
			});
			for (int i = 0; i < ids.Length; i++)
			{
				if (ulong.Parse(ids[i]) != 0uL)
				{
					if (heroProxy.GetRecruitHero(ulong.Parse(ids[i])) != null)
					{
						this.oneEmbattle[i] = ulong.Parse(ids[i]);
					}
					else
					{
						UnityEngine.Debug.LogError("错误ID" + ids[i]);
					}
				}
			}
		}
		else
		{
			// With nothing saved, the main formation's positions seed the layout.
			List<RecruitHero> heroes = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
			if (heroes.Count > 0)
			{
				for (int j = 0; j < heroes.Count; j++)
				{
					if (heroes[j].MainEmbattlePos > 0)
					{
						this.oneEmbattle[heroes[j].MainEmbattlePos - 1] = heroes[j].Uid;
					}
				}
			}
		}
	}

	/// <summary>
	/// Routes preplacement by mode; arena uses the RecruitHero list, and every other mode uses the
	/// bench entries.
	/// </summary>
	private void SetFieldHero(EmbattleProxy.EmbattleType type)
	{
		switch (type)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			this.ShowHeroArenaMyEmbattle(this.heroSortList);
			break;
		case EmbattleProxy.EmbattleType.AttackMine:
		case EmbattleProxy.EmbattleType.TeamPveForm:
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		case EmbattleProxy.EmbattleType.InvadeForm:
			this.ShowHeroTrialsMyembattle(this.trialsHeroSortList);
			break;
		}
	}

	/// <summary>
	/// Wrap-list callback; index is the position in whichever bench list the mode uses.
	/// </summary>
	private void InitHeroData(UnityEngine.GameObject item, int index)
	{
		switch (this.embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackMine:
		case EmbattleProxy.EmbattleType.TeamPveForm:
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		case EmbattleProxy.EmbattleType.InvadeForm:
			this.InitTrialsHeroDataItem(item, index);
			break;
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			this.InitArenaHeroDataItem(item, index);
			break;
		}
	}

	/// <summary>
	/// Draws one bench entry. Dead heroes are grayed with a death label and get a mode-specific
	/// revive click. Live heroes show HP and anger, and their click either fields them or takes
	/// them off depending on whether they hold a slot.
	/// </summary>
	private void InitTrialsHeroDataItem(UnityEngine.GameObject item, int index)
	{
		item.name = index.ToString();
		UnityEngine.Transform itemTransform = item.GetComponent<UnityEngine.Transform>();
		UnityEngine.GameObject icon = null;
		HeroTrialProxy.TrialOneselfHero trialOneselfHero = this.trialsHeroSortList[index];
		icon = this.HeroItem(item, (int)trialOneselfHero.heroData.SkinID, (int)trialOneselfHero.heroData.Level, trialOneselfHero.heroData.Grade, trialOneselfHero.heroData.Star, (int)trialOneselfHero.heroData.Uid, EmbattleProxy.HeroType.Mine, trialOneselfHero.heroData.EvolutionID, (uint)trialOneselfHero.heroData.HeroTalentData.AwakeLevel, (uint)trialOneselfHero.heroData.GetHeroArms.GetLevel);
		item.transform.localScale = UnityEngine.Vector3.one * 0.7f;
		icon.transform.localPosition = UnityEngine.Vector3.zero + new UnityEngine.Vector3(8f, 0f);
		icon.name = "BtnIcon";
		icon.transform.localScale = UnityEngine.Vector3.one;
		// HeroISDie is true only at zero HP, because nCurHp is unsigned.
		if (this.HeroISDie(trialOneselfHero))
		{
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			item.GetComponent<TrialHeroItem>().AngerValue(0, (int)trialOneselfHero.heroData.Uid);
			item.GetComponent<TrialHeroItem>().hp.value = 0f;
			item.GetComponent<UnityEngine.BoxCollider>().enabled = true;
			icon.GetComponent<UIIconManager>().AllIconGray(true, trialOneselfHero.heroData.HeroDB.ItemColor);
			if (this.embattleType == EmbattleProxy.EmbattleType.TeamPveForm)
			{
				item.GetComponent<TrialHeroItem>().ShowDieLabel(true, "TowerTitle00018");
			}
			else
			{
				item.GetComponent<TrialHeroItem>().ShowDieLabel(true, "HeroUI000075");
			}
			// Camp mine and team PvE give no click to dead heroes. Invasion opens its revive
			// prompt and shows the death time; trials opens the trial revive prompt.
			if (this.embattleType == EmbattleProxy.EmbattleType.AttackMine || this.embattleType == EmbattleProxy.EmbattleType.TeamPveForm)
			{
				UIEventListener.Get(item).onClick = null;
			}
			else if (this.embattleType == EmbattleProxy.EmbattleType.InvadeForm)
			{
				UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGReqInvadeReliveHero);
				UI_DieTime dieTime = PublicFunction.GetComponentByLocalPath<UI_DieTime>(item, "GameObject/Time");
				dieTime.SetDieTime(trialOneselfHero.dieTime);
			}
			else
			{
				UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGReqTrialsReliveHero);
			}
		}
		else
		{
			// The death timer is reset to 0, since a recycled item may still hold a dead hero's
			// time.
			UI_DieTime dieTime = PublicFunction.GetComponentByLocalPath<UI_DieTime>(item, "GameObject/Time");
			dieTime.SetDieTime(0);
			icon.GetComponent<UIIconManager>().AllIconGray(false, trialOneselfHero.heroData.HeroDB.ItemColor);
			item.GetComponent<TrialHeroItem>().AngerValue(trialOneselfHero.tTrialsAttr.nAnger, (int)trialOneselfHero.heroData.Uid);
			// HP bar is current over original HP: 300 of 1200 gives 0.25.
			item.GetComponent<TrialHeroItem>().hp.value = (float)trialOneselfHero.tTrialsAttr.nCurHp / (float)trialOneselfHero.tTrialsAttr.nOriHp;
			item.GetComponent<UnityEngine.BoxCollider>().enabled = true;
			item.GetComponent<TrialHeroItem>().ShowDieLabel(false, "HeroUI000075");
			icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
			if (this.mineEmbattleHeros.Contains(trialOneselfHero.heroData.Uid))
			{
				UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
				icon.GetComponent<UIIconManager>().TrialEmbattleCover(true);
				icon.GetComponent<UIIconManager>().ShowIfBattle(true);
				// pos is the zero-based slot index; UnMineEmbattleItem uses it to find which slot
				// to clear.
				for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
				{
					if (this.mineEmbattleHeros[i] == trialOneselfHero.heroData.Uid)
					{
						item.GetComponent<TrialHeroItem>().pos = i;
					}
				}
			}
			else
			{
				UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUpBattle);
				icon.GetComponent<UIIconManager>().TrialEmbattleCover(false);
				icon.GetComponent<UIIconManager>().ShowIfBattle(false);
				item.GetComponent<TrialHeroItem>().pos = 0;
			}
		}
	}

	/// <summary>
	/// Draws one arena bench entry. Arena heroes are always alive, so the HP bar is full and only
	/// field or unfield clicks are set.
	/// </summary>
	private void InitArenaHeroDataItem(UnityEngine.GameObject item, int index)
	{
		item.name = index.ToString();
		UnityEngine.Transform itemTransform = item.GetComponent<UnityEngine.Transform>();
		UnityEngine.GameObject icon = null;
		RecruitHero recruitHero = this.heroSortList[index];
		icon = this.HeroItem(item, (int)recruitHero.SkinID, (int)recruitHero.Level, recruitHero.Grade, recruitHero.Star, (int)recruitHero.Uid, EmbattleProxy.HeroType.Mine, recruitHero.EvolutionID, (uint)recruitHero.HeroTalentData.AwakeLevel, (uint)recruitHero.GetHeroArms.GetLevel);
		item.transform.localScale = UnityEngine.Vector3.one * 0.7f;
		icon.transform.localPosition = UnityEngine.Vector3.zero + new UnityEngine.Vector3(8f, 0f);
		icon.name = "BtnIcon";
		icon.transform.localScale = UnityEngine.Vector3.one;
		icon.GetComponent<UIIconManager>().AllIconGray(false, recruitHero.HeroDB.ItemColor);
		item.GetComponent<TrialHeroItem>().AngerValue(recruitHero.AllProperty[CommonDefine.HeroProperty.Anger], recruitHero.HeroDB.HeroID);
		item.GetComponent<TrialHeroItem>().hp.value = 1f;
		item.GetComponent<UnityEngine.BoxCollider>().enabled = true;
		item.GetComponent<TrialHeroItem>().ShowDieLabel(false, "HeroUI000075");
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		if (this.mineEmbattleHeros.Contains(recruitHero.Uid))
		{
			UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
			icon.GetComponent<UIIconManager>().TrialEmbattleCover(true);
			for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
			{
				if (this.mineEmbattleHeros[i] == recruitHero.Uid)
				{
					item.GetComponent<TrialHeroItem>().pos = i;
				}
			}
			icon.GetComponent<UIIconManager>().ShowIfBattle(true);
		}
		else
		{
			UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUpBattle);
			icon.GetComponent<UIIconManager>().TrialEmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			item.GetComponent<TrialHeroItem>().pos = 0;
		}
	}

	private bool HeroISDie(HeroTrialProxy.TrialOneselfHero info)
	{
		return info.tTrialsAttr.nCurHp <= 0u;
	}

	/// <summary>
	/// Builds or reuses the hero icon inside an item. If a child named with BtnIcon exists (the
	/// last such child), it is handed to GetIconByKey; the hero table is tried before the monster
	/// table.
	/// </summary>
	private UnityEngine.GameObject HeroItem(UnityEngine.GameObject item, int skinID, int level, int grade, int star, int heroID, EmbattleProxy.HeroType type, uint evolveid, uint awakeLv, uint armsLv)
	{
		UnityEngine.GameObject icon = null;
		for (int i = 0; i < item.transform.childCount; i++)
		{
			if (item.transform.GetChild(i).name.Contains("BtnIcon"))
			{
				icon = item.transform.GetChild(i).gameObject;
			}
		}
		if (DBStore.instance.HeroDic().ContainsKey(skinID))
		{
			icon = Game.GetResourceManager().GetIconByKey(icon, skinID, IconType.HeroIcon, 12, IconSize.Fine);
		}
		else if (DBStore.instance.MonsterBaseDic().ContainsKey(skinID))
		{
			icon = Game.GetResourceManager().GetIconByKey(icon, skinID, IconType.MonsterIcon, 12, IconSize.Fine);
		}
		icon.name = "BtnIcon";
		icon.transform.parent = item.transform;
		// Arguments shift here: SetMyIconData's heroID parameter receives skinID, and its playerID
		// parameter receives this method's heroID.
		AttackEmbattleWndComponent.SetMyIconData(item, icon, level, grade, star, skinID, heroID, type, evolveid, awakeLv, armsLv);
		return icon;
	}

	/// <summary>
	/// Sets level, frame, awakening, stars and arms on the icon and turns off its collider. On a
	/// TrialHeroItem, tid and uid both get the value passed as heroID, and playerID gets the value
	/// passed as playerID only for friend items, otherwise 0.
	/// </summary>
	private static void SetMyIconData(UnityEngine.GameObject item, UnityEngine.GameObject icons, int level, int grade, int star, int heroID, int playerID, EmbattleProxy.HeroType type, uint evolveid, uint awakeLv, uint armsLv)
	{
		icons.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		icons.GetComponent<UIIconManager>().SetNewHeroLv(level);
		icons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)evolveid);
		icons.GetComponent<UIIconManager>().SetHeroAwake((int)awakeLv);
		// The arms icon is shown only once the player's level unlocks the arms feature.
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
		{
			icons.GetComponent<UIIconManager>().SetArmsIcon(heroID, (int)armsLv);
		}
		icons.GetComponent<UIIconManager>().SetStar(star, false);
		icons.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		if (item.GetComponent<TrialHeroItem>() != null)
		{
			item.GetComponent<TrialHeroItem>().tid = heroID;
			item.GetComponent<TrialHeroItem>().uid = (ulong)((long)heroID);
			if (type == EmbattleProxy.HeroType.Friend)
			{
				item.GetComponent<TrialHeroItem>().playerID = (ulong)((long)playerID);
			}
			else
			{
				item.GetComponent<TrialHeroItem>().playerID = 0uL;
			}
			item.GetComponent<TrialHeroItem>().heroType = type;
		}
	}

	/// <summary>
	/// Fielded heroes come before unfielded ones; within each group, higher MaxFight comes first.
	/// If a is fielded and b is not, the result is -1. If neither is fielded, with fights 300 and
	/// 500, the result is 500 - 300 = 200, so b sorts first.
	/// </summary>
	private int SortTrialsHeroList(HeroTrialProxy.TrialOneselfHero a, HeroTrialProxy.TrialOneselfHero b)
	{
		int result;
		if (this.mineEmbattleHeros.Contains(a.heroData.Uid) && this.mineEmbattleHeros.Contains(b.heroData.Uid))
		{
			result = b.heroData.MaxFight - a.heroData.MaxFight;
		}
		else if (this.mineEmbattleHeros.Contains(a.heroData.Uid) && !this.mineEmbattleHeros.Contains(b.heroData.Uid))
		{
			result = -1;
		}
		else if (!this.mineEmbattleHeros.Contains(a.heroData.Uid) && this.mineEmbattleHeros.Contains(b.heroData.Uid))
		{
			result = 1;
		}
		else
		{
			result = b.heroData.MaxFight - a.heroData.MaxFight;
		}
		return result;
	}

	/// <summary>
	/// Same ordering as SortTrialsHeroList, applied to RecruitHero entries for arena.
	/// </summary>
	private int SortHeroList(RecruitHero a, RecruitHero b)
	{
		int result;
		if (this.mineEmbattleHeros.Contains(a.Uid) && this.mineEmbattleHeros.Contains(b.Uid))
		{
			result = b.MaxFight - a.MaxFight;
		}
		else if (this.mineEmbattleHeros.Contains(a.Uid) && !this.mineEmbattleHeros.Contains(b.Uid))
		{
			result = -1;
		}
		else if (!this.mineEmbattleHeros.Contains(a.Uid) && this.mineEmbattleHeros.Contains(b.Uid))
		{
			result = 1;
		}
		else
		{
			result = b.MaxFight - a.MaxFight;
		}
		return result;
	}

	/// <summary>
	/// Makes a flying copy for a hero leaving a slot, shows its HP and anger, and sends it down and
	/// out through HeroMoveOver.
	/// </summary>
	private void SetMoveTrialsEmbattleOver(UnityEngine.Vector3 oright, HeroTrialProxy.TrialOneselfHero info)
	{
		UnityEngine.GameObject go = this.MoveEmbattleOver(oright, info.heroData);
		go.GetComponent<TrialHeroItem>().ShowDieLabel(false, "HeroUI000075");
		go.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger, (int)info.heroData.Uid);
		go.GetComponent<TrialHeroItem>().hp.value = (float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		this.HeroMoveOver(oright, go);
	}

	private void SetMoveArenaEmbattleOver(UnityEngine.Vector3 oright, RecruitHero info)
	{
		this.HeroMoveOver(oright, this.MoveEmbattleOver(oright, info));
	}

	/// <summary>
	/// Clones the template, draws the hero's icon and colored name, and parents the copy under
	/// movePar at the world position oright.
	/// </summary>
	private UnityEngine.GameObject MoveEmbattleOver(UnityEngine.Vector3 oright, RecruitHero info)
	{
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)info.SkinID);
		heroItem.gameObject.SetActive(true);
		UnityEngine.GameObject icon = this.HeroItem(heroItem, (int)info.SkinID, (int)info.Level, info.Grade, info.Star, (int)info.Uid, EmbattleProxy.HeroType.Mine, info.EvolutionID, (uint)info.HeroTalentData.AwakeLevel, (uint)info.GetHeroArms.GetLevel);
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().AllIconGray(false, info.HeroDB.ItemColor);
		icon.GetComponent<UIIconManager>().ShowIfBattle(this.ISEmbattle(info.Uid));
		heroItem.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(info.HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.SkinID).NameID));
		heroItem.transform.parent = this.movePar;
		heroItem.transform.localScale = UnityEngine.Vector3.one;
		heroItem.transform.position = oright;
		return heroItem;
	}

	/// <summary>
	/// Fades every widget in the copy to alpha 0 and shrinks it to 0.8 over 0.3 seconds, while
	/// MoveItemOver sends it to y -0.8 at the same x. MoveOverItem destroys it when the move ends.
	/// </summary>
	private void HeroMoveOver(UnityEngine.Vector3 oright, UnityEngine.GameObject obj)
	{
		UIWidget[] componentsInChildren = obj.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].gameObject != null)
			{
				TweenAlpha.Begin(componentsInChildren[i].gameObject, 0.3f, 0f);
			}
		}
		if (obj != null)
		{
			TweenScale.Begin(obj, 0.3f, new UnityEngine.Vector3(0.8f, 0.8f, 0.8f));
		}
		this.MoveItemOver(new UnityEngine.Vector3(oright.x, -0.8f, 0f), obj);
	}

	private void MoveOverItemOver(UnityEngine.GameObject go)
	{
		UnityEngine.Object.Destroy(go);
	}

	/// <summary>
	/// One handler for slot clicks and bench clicks. A slot with a hero (muid set) is emptied; a
	/// TrialHeroItem bench entry is taken off its slot. Then the lists, power labels and empty
	/// markers are refreshed.
	/// </summary>
	private void MSGUnBattle(UnityEngine.GameObject go)
	{
		if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0uL)
		{
			this.UnEmbattlePos(go);
		}
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			this.UnEmbattleItem(go);
		}
		this.wrapContent.RefreshList();
		this.CalculateFight();
		// The friend list is refreshed only while its panel is enabled.
		if (this.friendPan != null && this.friendPan.enabled)
		{
			this.friendWrap.RefreshList();
		}
		this.ShowNoIcon();
	}

	/// <summary>
	/// Only trials mode has a level gate, using trial base row 10. Own heroes are checked through
	/// HeroProxy by item uid, hired heroes by their herolv; every other mode passes.
	/// </summary>
	private bool HeroLevelOpen(UnityEngine.GameObject go)
	{
		bool result;
		switch (this.embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			result = true;
			return result;
		case EmbattleProxy.EmbattleType.AttackMine:
			result = true;
			return result;
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		{
			uint minLevel = 0u;
			uint.TryParse(DBStore.instance.getTrialBase(10).Value, out minLevel);
			if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
			{
				HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
				RecruitHero recruitHero = heroProxy.GetRecruitHero(go.GetComponent<TrialHeroItem>().uid);
				if (recruitHero.Level < minLevel)
				{
					return false;
				}
			}
			else if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Friend && this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID) != null && this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID).herolv < minLevel)
			{
				return false;
			}
			result = true;
			return result;
		}
		}
		result = true;
		return result;
	}

	/// <summary>
	/// Fields a bench or friend hero. It rejects heroes below the trial level, a full formation, a
	/// job over its limit, or a hero already fielded, then picks a slot by job and refreshes the
	/// views.
	/// </summary>
	private void MSGUpBattle(UnityEngine.GameObject go)
	{
		uint minLevel = 0u;
		uint.TryParse(DBStore.instance.getTrialBase(10).Value, out minLevel);
		if (!this.HeroLevelOpen(go))
		{
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialUI00000025", new object[]
			{
				minLevel
			}));
		}
		else if (this.sum >= this.MaxSum)
		{
			// sum is pulled back to MaxSum here, because the preplacement in
			// ShowHeroTrialsMyembattle and ShowHeroArenaMyEmbattle counts heroes without checking
			// the cap.
			this.sum = this.MaxSum;
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormEro000003"));
			Game.GetAudioManager().PlayUIAudio(1002, 0f);
			// Every occupied slot plays its effect for twoTime to point out the full formation.
			for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
			{
				if (this.mineEmbattleHeros[i] != 0uL)
				{
					this.efp[i].EffOne(this.twoTime);
				}
			}
		}
		else
		{
			Game.GetAudioManager().PlayUIAudio(700013, 0f);
			SanGuo.DB.Hero hero = DBStore.instance.getHero(go.GetComponent<TrialHeroItem>().tid);
			// The hero row comes from the item's tid. Placement needs both the job limit and the
			// absence of the same hero in a slot, whether fielded as own or as hired.
			if (this.embattleHeroCountMeet(hero.HeroID) && this.TidEmpty(go))
			{
				int job = hero.Job;
				// Jobs 1 and 2 take the first empty slot from index 0. Jobs 3 to 5 try indexes 3
				// to 5 first, then 0 to 2: with slots 3 and 4 taken, a job 4 hero lands in slot 5.
				switch (job)
				{
				case 1:
				case 2:
				{
					for (int j = 0; j < 6; j++)
					{
						if (this.PosEmpty(j))
						{
							this.UpEmbattle(go, j);
							break;
						}
					}
					break;
				}
				case 3:
				case 4:
				case 5:
				{
					bool placed = false;
					for (int k = 3; k < 6; k++)
					{
						if (this.PosEmpty(k))
						{
							placed = true;
							this.UpEmbattle(go, k);
							break;
						}
					}
					if (!placed)
					{
						for (int j = 0; j < 3; j++)
						{
							if (this.PosEmpty(j))
							{
								this.UpEmbattle(go, j);
								break;
							}
						}
					}
					break;
				}
				}
				// The clicked item now takes the hero off on its next click; the bench refresh
				// below redraws it in any case.
				UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
			}
			else
			{
				// A rejection shows either the duplicate tip or the job-limit tip and returns
				// without refreshing the views.
				if (!this.TidEmpty(go))
				{
					((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00102"));
				}
				else
				{
					this.ShowEmbattleCountTips(hero.HeroID);
				}
				return;
			}
			this.wrapContent.RefreshList();
			this.CalculateFight();
			if (this.friendPan != null && this.friendPan.enabled)
			{
				this.friendWrap.RefreshList();
			}
			this.ShowNoIcon();
		}
	}

	/// <summary>
	/// Own heroes go through the mode's placement method. A hired hero is placed only while trial
	/// hires remain and no other hired hero holds a slot, so at most one friend hero is fielded.
	/// </summary>
	private void UpEmbattle(UnityEngine.GameObject go, int i)
	{
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
		{
			switch (this.embattleType)
			{
			case EmbattleProxy.EmbattleType.AttackArena:
			case EmbattleProxy.EmbattleType.AttackPromotedArena:
				this.MineUpArenaEmbattle(go, i);
				break;
			case EmbattleProxy.EmbattleType.AttackMine:
			case EmbattleProxy.EmbattleType.TeamPveForm:
			case EmbattleProxy.EmbattleType.kTrialsFormId:
			case EmbattleProxy.EmbattleType.InvadeForm:
				this.MineUpTrialsEmbattle(go, i);
				break;
			}
		}
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
		{
			if (this.ISFriendCount(this.embattleType))
			{
				if (this.ISFriendEmpty())
				{
					this.FriendUpEmbattle(go, i);
				}
				else
				{
					((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00101"));
				}
			}
			else
			{
				((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialUI00000035"));
			}
		}
	}

	/// <summary>
	/// Trials only: the hire limit in trial base row 28, minus hires already used, must be above
	/// zero. A limit of 3 with 3 used gives false; other modes always return true.
	/// </summary>
	private bool ISFriendCount(EmbattleProxy.EmbattleType type)
	{
		bool result;
		switch (type)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			result = true;
			return result;
		case EmbattleProxy.EmbattleType.AttackMine:
			result = true;
			return result;
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		{
			int result2 = int.Parse(DBStore.instance.getTrialBase(28).Value);
			if (result2 - this.trialProxy.trialTollgate.friendCount > 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		}
		result = true;
		return result;
	}

	/// <summary>
	/// Slot data is written before the flying copy starts, because MoveEmbattlePos hides
	/// efp[i].item, which has to exist by then.
	/// </summary>
	private void MineUpTrialsEmbattle(UnityEngine.GameObject go, int i)
	{
		this.SetTrialsEmbattlePosData(i, this.GainTrialHero(go.GetComponent<TrialHeroItem>().uid));
		this.SetMoveTrialsEmbattlePos(go.transform.position, i, this.GainTrialHero(go.GetComponent<TrialHeroItem>().uid));
		this.sum++;
		this.efp[i].EffOne(this.oneTime);
	}

	private void MineUpArenaEmbattle(UnityEngine.GameObject go, int i)
	{
		this.SetArenaEmbattlePosData(i, this.GainHero(go.GetComponent<TrialHeroItem>().uid));
		this.SetMoveArenaEmbattlePos(go.transform.position, i, this.GainHero(go.GetComponent<TrialHeroItem>().uid));
		this.sum++;
		this.efp[i].EffOne(this.oneTime);
	}

	/// <summary>
	/// Places the hired hero at slot i, starts its flying copy, and adds its power to totalForce; a
	/// friend no longer in friendHeroList is ignored.
	/// </summary>
	private void FriendUpEmbattle(UnityEngine.GameObject go, int i)
	{
		if (this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID) != null)
		{
			this.SetFriendEmbattlePosData(i, this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID));
			this.SetMoveFriendEmbattlePos(go.transform.position, i, this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID));
			this.sum++;
			this.totalForce += (float)this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID).power;
		}
	}

	/// <summary>
	/// Clearing from the slot side: EmbattleFormationPos.pos is one-based, so these paths index efp
	/// with pos minus one.
	/// </summary>
	private void UnEmbattlePos(UnityEngine.GameObject go)
	{
		if (go.GetComponent<EmbattleFormationPos>().heroType == EmbattleProxy.HeroType.Mine)
		{
			switch (this.embattleType)
			{
			case EmbattleProxy.EmbattleType.AttackArena:
			case EmbattleProxy.EmbattleType.AttackPromotedArena:
				this.UnMineArenaEmbattlePos(go);
				break;
			case EmbattleProxy.EmbattleType.AttackMine:
			case EmbattleProxy.EmbattleType.TeamPveForm:
			case EmbattleProxy.EmbattleType.kTrialsFormId:
			case EmbattleProxy.EmbattleType.InvadeForm:
				this.UnMineTrialsEmbattlePos(go);
				break;
			}
		}
		else
		{
			this.UnFriendEmbattlePos(go);
		}
	}

	/// <summary>
	/// The exit animation is started before MineEmbattlePos clears the slot.
	/// </summary>
	private void UnMineTrialsEmbattlePos(UnityEngine.GameObject go)
	{
		this.SetMoveTrialsEmbattleOver(this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, this.GainTrialHero(go.GetComponent<EmbattleFormationPos>().muid));
		this.MineEmbattlePos(go);
	}

	private void UnMineArenaEmbattlePos(UnityEngine.GameObject go)
	{
		this.SetMoveArenaEmbattleOver(this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, this.GainHero(go.GetComponent<EmbattleFormationPos>().muid));
		this.MineEmbattlePos(go);
	}

	/// <summary>
	/// Removes the slot's copy at once, clears the own uid for that slot, resets the slot's and its
	/// mover's ids, and decrements sum.
	/// </summary>
	private void MineEmbattlePos(UnityEngine.GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700014, 0f);
		UnityEngine.Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
		go.GetComponent<EmbattleFormationPos>().item = null;
		this.mineEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0uL;
		go.GetComponent<EmbattleFormationPos>().muid = 0uL;
		go.GetComponent<EmbattleFormationPos>().mtid = 0;
		this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().uid = 0uL;
		this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().tid = 0;
		this.sum--;
	}

	/// <summary>
	/// Clears a hired hero's slot and subtracts its power from totalForce. It also stops any iTween
	/// named MoveMaxFightValue running on this object; if the friend is no longer listed, nothing
	/// changes.
	/// </summary>
	private void UnFriendEmbattlePos(UnityEngine.GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700014, 0f);
		if (this.GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID) != null)
		{
			this.SetMoveFriendEmbattleOver(this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, this.GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID));
			UnityEngine.Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
			go.GetComponent<EmbattleFormationPos>().item = null;
			this.friendEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0uL;
			this.totalForce -= (float)this.GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).power;
			go.GetComponent<EmbattleFormationPos>().muid = 0uL;
			go.GetComponent<EmbattleFormationPos>().mtid = 0;
			go.GetComponent<EmbattleFormationPos>().playerID = 0u;
			this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().uid = 0uL;
			this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().tid = 0;
			this.efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<AttackEmbattleItemMove>().playerID = 0u;
			this.sum--;
			UnityEngine.Component[] components = base.gameObject.GetComponents(typeof(iTween));
			if (components.Length != 0)
			{
				iTween.StopByName(base.gameObject, "MoveMaxFightValue");
			}
		}
	}

	/// <summary>
	/// Clearing from the bench side: TrialHeroItem.pos already holds the zero-based slot index.
	/// </summary>
	private void UnEmbattleItem(UnityEngine.GameObject go)
	{
		if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
		{
			switch (this.embattleType)
			{
			case EmbattleProxy.EmbattleType.AttackMine:
			case EmbattleProxy.EmbattleType.TeamPveForm:
			case EmbattleProxy.EmbattleType.kTrialsFormId:
			case EmbattleProxy.EmbattleType.InvadeForm:
				this.UnMineTrialsEmbattleItem(go);
				break;
			case EmbattleProxy.EmbattleType.AttackArena:
			case EmbattleProxy.EmbattleType.AttackPromotedArena:
				this.UnMineArenaEmbattleItem(go);
				break;
			}
		}
		else
		{
			this.UnFriendEmbattleItem(go);
		}
	}

	private void UnMineTrialsEmbattleItem(UnityEngine.GameObject go)
	{
		this.SetMoveTrialsEmbattleOver(this.efp[go.GetComponent<TrialHeroItem>().pos].transform.position, this.GainTrialHero(go.GetComponent<TrialHeroItem>().uid));
		this.UnMineEmbattleItem(go);
	}

	private void UnMineArenaEmbattleItem(UnityEngine.GameObject go)
	{
		this.SetMoveArenaEmbattleOver(this.efp[go.GetComponent<TrialHeroItem>().pos].transform.position, this.GainHero(go.GetComponent<TrialHeroItem>().uid));
		this.UnMineEmbattleItem(go);
	}

	/// <summary>
	/// Same clearing as MineEmbattlePos, reached from a bench item, plus a slot effect. It leaves
	/// the slot's AttackEmbattleItemMove ids unchanged.
	/// </summary>
	private void UnMineEmbattleItem(UnityEngine.GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		UnityEngine.Object.DestroyImmediate(this.efp[go.GetComponent<TrialHeroItem>().pos].item);
		this.efp[go.GetComponent<TrialHeroItem>().pos].item = null;
		this.mineEmbattleHeros[go.GetComponent<TrialHeroItem>().pos] = 0uL;
		this.efp[go.GetComponent<TrialHeroItem>().pos].muid = 0uL;
		this.efp[go.GetComponent<TrialHeroItem>().pos].mtid = 0;
		this.efp[go.GetComponent<TrialHeroItem>().pos].EffOne(this.oneTime);
		this.sum--;
	}

	/// <summary>
	/// Bench-side clearing of a hired hero; it leaves totalForce unchanged, unlike
	/// UnFriendEmbattlePos.
	/// </summary>
	private void UnFriendEmbattleItem(UnityEngine.GameObject go)
	{
		if (this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID) != null)
		{
			Game.GetAudioManager().PlayUIAudio(1001, 0f);
			this.SetMoveFriendEmbattleOver(this.efp[go.GetComponent<TrialHeroItem>().pos].transform.position, this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID));
			UnityEngine.Object.DestroyImmediate(this.efp[go.GetComponent<TrialHeroItem>().pos].item);
			this.efp[go.GetComponent<TrialHeroItem>().pos].item = null;
			this.friendEmbattleHeros[go.GetComponent<TrialHeroItem>().pos] = 0uL;
			this.efp[go.GetComponent<TrialHeroItem>().pos].muid = 0uL;
			this.efp[go.GetComponent<TrialHeroItem>().pos].mtid = 0;
			this.efp[go.GetComponent<TrialHeroItem>().pos].playerID = 0u;
			this.efp[go.GetComponent<TrialHeroItem>().pos].EffOne(this.oneTime);
			this.sum--;
		}
	}

	/// <summary>
	/// Starts a flying copy from the bench to slot i with the hero's HP and anger; MoveOverItem
	/// then shows the real slot view.
	/// </summary>
	private void SetMoveTrialsEmbattlePos(UnityEngine.Vector3 oright, int i, HeroTrialProxy.TrialOneselfHero info)
	{
		UnityEngine.GameObject go = this.MoveEmbattlePos(oright, i, info.heroData);
		go.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger, (int)info.tTrialsAttr.unHeroTid);
		go.GetComponent<TrialHeroItem>().hp.value = (float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		this.MoveItemOver(this.efp[i].transform.position, go);
	}

	private void SetMoveArenaEmbattlePos(UnityEngine.Vector3 oright, int i, RecruitHero info)
	{
		UnityEngine.GameObject go = this.MoveEmbattlePos(oright, i, info);
		this.MoveItemOver(this.efp[i].transform.position, go);
	}

	/// <summary>
	/// Builds a copy whose TrialHeroItem.pos is the target slot, places it at oright under movePar,
	/// and hides the slot's real view until the copy arrives.
	/// </summary>
	private UnityEngine.GameObject MoveEmbattlePos(UnityEngine.Vector3 oright, int i, RecruitHero info)
	{
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)info.SkinID);
		heroItem.gameObject.SetActive(true);
		UnityEngine.GameObject icon = this.HeroItem(heroItem, (int)info.SkinID, (int)info.Level, info.Grade, info.Star, (int)info.Uid, EmbattleProxy.HeroType.Mine, info.EvolutionID, (uint)info.HeroTalentData.AwakeLevel, (uint)info.GetHeroArms.GetLevel);
		icon.transform.localScale = UnityEngine.Vector3.one;
		icon.GetComponent<UIIconManager>().ShowFriendIcon(false);
		icon.transform.localPosition = UnityEngine.Vector3.zero;
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		heroItem.GetComponent<TrialHeroItem>().pos = i;
		heroItem.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(info.HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.SkinID).NameID));
		heroItem.GetComponent<TrialHeroItem>().ShowDieLabel(false, "HeroUI000075");
		heroItem.transform.parent = this.movePar;
		heroItem.transform.localScale = UnityEngine.Vector3.one;
		heroItem.transform.position = oright;
		this.efp[i].item.gameObject.SetActive(false);
		return heroItem;
	}

	/// <summary>
	/// iTween completion callback: shows the slot view again at the copy's pos if that view still
	/// exists, then destroys the copy.
	/// </summary>
	private void MoveOverItem(UnityEngine.GameObject go)
	{
		if (this.efp[go.GetComponent<TrialHeroItem>().pos].item != null)
		{
			this.efp[go.GetComponent<TrialHeroItem>().pos].item.gameObject.SetActive(true);
		}
		UnityEngine.Object.Destroy(go);
	}

	/// <summary>
	/// Builds the slot view and then overwrites the full HP bar and anger with the bench entry's
	/// current values.
	/// </summary>
	private void SetTrialsEmbattlePosData(int i, HeroTrialProxy.TrialOneselfHero info)
	{
		UnityEngine.GameObject heroItem = this.SetRecruitEmbattlePosData(i, info.heroData);
		heroItem.GetComponent<TrialHeroItem>().hp.value = (float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		heroItem.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger, (int)info.heroData.Uid);
	}

	private void SetArenaEmbattlePosData(int i, RecruitHero info)
	{
		UnityEngine.GameObject item = this.SetRecruitEmbattlePosData(i, info);
	}

	/// <summary>
	/// Replaces slot i's view with a new copy of an own hero and records the hero in the slot. The
	/// old copy goes through DestroyImmediate so it is gone before the new child is attached.
	/// </summary>
	private UnityEngine.GameObject SetRecruitEmbattlePosData(int i, RecruitHero info)
	{
		if (this.efp[i].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[i].item);
		}
		this.efp[i].item = null;
		this.SetEmbattleFormationData(this.efp[i], info.HeroDB.HeroID, 0, EmbattleProxy.HeroType.Mine);
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)info.SkinID);
		heroItem.transform.parent = this.efp[i].transform;
		heroItem.gameObject.SetActive(true);
		UnityEngine.GameObject icon = null;
		icon = this.HeroItem(heroItem, (int)info.SkinID, (int)info.Level, info.Grade, info.Star, (int)info.Uid, EmbattleProxy.HeroType.Mine, info.EvolutionID, (uint)info.HeroTalentData.AwakeLevel, (uint)info.GetHeroArms.GetLevel);
		icon.GetComponent<UIIconManager>().ShowFriendIcon(false);
		heroItem.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, 0f);
		this.SetGameObjectTran(heroItem, 0.8f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		this.SetGameObjectTran(icon, 1f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		heroItem.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(info.HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.SkinID).NameID));
		heroItem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
		heroItem.GetComponent<TrialHeroItem>().AngerValue(info.AllProperty[CommonDefine.HeroProperty.Anger], info.HeroDB.HeroID);
		// The copy loses its collider and drag component so it takes no clicks and cannot drag the
		// bench scroll view.
		UnityEngine.Object.Destroy(heroItem.GetComponent<UnityEngine.BoxCollider>());
		UnityEngine.Object.Destroy(heroItem.GetComponent<UIDragScrollView>());
		heroItem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		this.efp[i].item = heroItem;
		// A slot holds one hero, so writing the own uid clears any friend uid at the same index.
		this.mineEmbattleHeros[i] = info.Uid;
		this.friendEmbattleHeros[i] = 0uL;
		return heroItem;
	}

	private void SetGameObjectTran(UnityEngine.GameObject go, float size, UnityEngine.Vector3 pos, UnityEngine.Vector3 angles)
	{
		go.transform.localEulerAngles = angles;
		go.transform.localPosition = pos;
		go.transform.localScale = UnityEngine.Vector3.one * size;
	}

	/// <summary>
	/// Writes hero id, owner and type to the slot and to its AttackEmbattleItemMove if one exists.
	/// muid and the mover's uid receive the same value as mtid.
	/// </summary>
	private void SetEmbattleFormationData(EmbattleFormationPos formation, int uid, int playerID, EmbattleProxy.HeroType type)
	{
		formation.mtid = uid;
		formation.playerID = (uint)playerID;
		formation.muid = (ulong)((long)uid);
		formation.heroType = type;
		if (formation.GetComponent<AttackEmbattleItemMove>() != null)
		{
			formation.GetComponent<AttackEmbattleItemMove>().uid = (ulong)((long)uid);
			formation.GetComponent<AttackEmbattleItemMove>().tid = uid;
			formation.GetComponent<AttackEmbattleItemMove>().pos = formation.pos;
			formation.GetComponent<AttackEmbattleItemMove>().playerID = (uint)playerID;
			formation.GetComponent<AttackEmbattleItemMove>().heroType = type;
		}
	}

	/// <summary>
	/// Replaces slot i's view with a hired hero's copy, marked with the friend badge, full HP and
	/// the friend's anger value, and records the owner uid in friendEmbattleHeros.
	/// </summary>
	private void SetFriendEmbattlePosData(int i, SanGuo.Protocol.NGTEmployHero info)
	{
		if (this.efp[i].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[i].item);
		}
		this.SetEmbattleFormationData(this.efp[i], (int)info.heroid, (int)info.uid, EmbattleProxy.HeroType.Friend);
		this.efp[i].item = null;
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)info.heroid);
		heroItem.gameObject.SetActive(true);
		UnityEngine.GameObject icon = null;
		icon = this.HeroItem(heroItem, (int)info.heroid, (int)info.herolv, CommonDefine.HeroEvolutionID(info.evolveid), (int)info.star, (int)info.uid, EmbattleProxy.HeroType.Mine, info.evolveid, info.awakeLv, info.armsLv);
		icon.GetComponent<UIIconManager>().ShowFriendIcon(true);
		heroItem.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, 0f);
		heroItem.transform.parent = this.efp[i].transform;
		this.SetGameObjectTran(heroItem, 0.8f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		this.SetGameObjectTran(icon, 1f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		heroItem.GetComponent<TrialHeroItem>().hp.value = 1f;
		SanGuo.DB.Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
			heroItem.GetComponent<TrialHeroItem>().AngerValue(info.nAnger, hero.HeroID);
		}
		PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		UnityEngine.Object.Destroy(heroItem.GetComponent<UnityEngine.BoxCollider>());
		UnityEngine.Object.Destroy(heroItem.GetComponent<UIDragScrollView>());
		heroItem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		this.efp[i].item = heroItem;
		// The owner uid is stored rather than the hero id; GainFriendHero looks entries up by it.
		this.friendEmbattleHeros[i] = (ulong)info.uid;
		this.mineEmbattleHeros[i] = 0uL;
	}

	/// <summary>
	/// Starts the flying copy of a hired hero from its list position to slot i and hides the slot
	/// view until it lands.
	/// </summary>
	private void SetMoveFriendEmbattlePos(UnityEngine.Vector3 oright, int i, SanGuo.Protocol.NGTEmployHero info)
	{
		this.heroNum = i;
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)info.heroid);
		heroItem.gameObject.SetActive(true);
		UnityEngine.GameObject icon = this.HeroItem(heroItem, (int)info.heroid, (int)info.herolv, CommonDefine.HeroEvolutionID(info.evolveid), (int)info.star, (int)info.heroid, EmbattleProxy.HeroType.Mine, info.evolveid, info.awakeLv, info.armsLv);
		icon.transform.localScale = UnityEngine.Vector3.one;
		icon.GetComponent<UIIconManager>().ShowFriendIcon(true);
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		heroItem.GetComponent<TrialHeroItem>().pos = i;
		SanGuo.DB.Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
			heroItem.GetComponent<TrialHeroItem>().AngerValue(info.nAnger, hero.HeroID);
		}
		heroItem.GetComponent<TrialHeroItem>().hp.value = 1f;
		icon.transform.localPosition = new UnityEngine.Vector3(0f, 4f, 0f);
		heroItem.transform.parent = this.movePar;
		heroItem.transform.localScale = UnityEngine.Vector3.one;
		heroItem.transform.position = oright;
		this.efp[i].item.gameObject.SetActive(false);
		this.MoveItemOver(this.efp[i].transform.position, heroItem);
	}

	/// <summary>
	/// Moves obj to the given world point, converted into this component's local space, over 0.3
	/// seconds. When it lands, MoveOverItem runs on this object with obj as its argument.
	/// </summary>
	private void MoveItemOver(UnityEngine.Vector3 pos, UnityEngine.GameObject obj)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", base.transform.InverseTransformPoint(pos));
		hashtable.Add("time", 0.3f);
		hashtable.Add("islocal", true);
		hashtable.Add("oncomplete", "MoveOverItem");
		hashtable.Add("oncompletetarget", base.gameObject);
		hashtable.Add("oncompleteparams", obj);
		iTween.MoveTo(obj, hashtable);
	}

	/// <summary>
	/// Clones the template and activates the clone; the tid argument is not used.
	/// </summary>
	private UnityEngine.GameObject EmbattleHeroItem(int tid)
	{
		UnityEngine.GameObject result = null;
		result = (UnityEngine.Object.Instantiate(this.heroItem.gameObject) as UnityEngine.GameObject);
		result.SetActive(true);
		return result;
	}

	/// <summary>
	/// Exit animation for a hired hero leaving a slot, drawn with the friend badge.
	/// </summary>
	private void SetMoveFriendEmbattleOver(UnityEngine.Vector3 oright, SanGuo.Protocol.NGTEmployHero info)
	{
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)info.heroid);
		heroItem.gameObject.SetActive(true);
		UnityEngine.GameObject icon = this.HeroItem(heroItem, (int)info.heroid, (int)info.herolv, CommonDefine.HeroEvolutionID(info.evolveid), (int)info.star, (int)info.heroid, EmbattleProxy.HeroType.Mine, info.evolveid, info.awakeLv, info.armsLv);
		icon.transform.localScale = UnityEngine.Vector3.one;
		icon.GetComponent<UIIconManager>().ShowFriendIcon(true);
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		SanGuo.DB.Hero hero = DBStore.instance.getHero((int)info.heroid);
		if (hero != null)
		{
			heroItem.GetComponent<TrialHeroItem>().AngerValue(info.nAnger, hero.HeroID);
		}
		heroItem.GetComponent<TrialHeroItem>().hp.value = 1f;
		icon.transform.localPosition = new UnityEngine.Vector3(0f, 4f, 0f);
		heroItem.transform.parent = this.movePar;
		heroItem.transform.localScale = UnityEngine.Vector3.one;
		heroItem.transform.position = oright;
		this.HeroMoveOver(oright, heroItem);
	}

	/// <summary>
	/// Hides the slot view of an own hero while that hero is being moved; MSGCloseItem shows it
	/// again.
	/// </summary>
	public void MSGSelectItem(ulong uid)
	{
		if (this.mineEmbattleHeros.Contains(uid))
		{
			for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
			{
				if (this.mineEmbattleHeros[i] == uid)
				{
					this.efp[i].item.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Completes a move from slot fpos to slot tpos, both one-based. Both slots play an effect when
	/// the target held a hero, otherwise only the target does, and then every view is refreshed.
	/// </summary>
	public void SetHeroEnterCamp(ulong fid, int fpos, ulong tid, int tpos, EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
	{
		HeroProxy heroProxy = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		if (tid != 0uL)
		{
			this.efp[fpos - 1].EffOne(this.oneTime);
		}
		this.efp[tpos - 1].EffOne(this.oneTime);
		this.RefreshEmbattleHero(fid, fpos, tid, tpos, fheroType, theroType);
		this.ShowNoIcon();
		this.wrapContent.RefreshList();
		if (this.friendPan != null && this.friendPan.enabled)
		{
			this.friendWrap.RefreshList();
		}
	}

	/// <summary>
	/// Shows the slot view again for the given hero, searching the own or the friend list by type.
	/// </summary>
	public void MSGCloseItem(ulong uid, EmbattleProxy.HeroType heroType)
	{
		if (heroType == EmbattleProxy.HeroType.Mine)
		{
			if (this.mineEmbattleHeros.Contains(uid))
			{
				this.efp[this.mineEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
			}
		}
		else if (this.friendEmbattleHeros.Contains(uid))
		{
			this.efp[this.friendEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Swaps slot contents: hero fid moves to tpos, and hero tid, if any, moves to fpos. With A at
	/// slot 2 and B at slot 5, A goes to efp[4] and B to efp[1]. If slot 5 was empty, efp[1] is
	/// cleared instead. sum is unchanged.
	/// </summary>
	private void RefreshEmbattleHero(ulong fid, int fpos, ulong tid, int tpos, EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		// Both old views are destroyed first, so the rebuilt views do not meet leftovers.
		if (this.efp[fpos - 1].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[fpos - 1].item);
			this.efp[fpos - 1].item = null;
		}
		if (this.efp[tpos - 1].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.efp[tpos - 1].item);
			this.efp[tpos - 1].item = null;
		}
		if (fid != 0uL)
		{
			if (fheroType == EmbattleProxy.HeroType.Mine)
			{
				switch (this.embattleType)
				{
				case EmbattleProxy.EmbattleType.AttackArena:
				case EmbattleProxy.EmbattleType.AttackPromotedArena:
					this.SetArenaEmbattlePosData(tpos - 1, this.GainHero(fid));
					break;
				case EmbattleProxy.EmbattleType.AttackMine:
				case EmbattleProxy.EmbattleType.TeamPveForm:
				case EmbattleProxy.EmbattleType.kTrialsFormId:
				case EmbattleProxy.EmbattleType.InvadeForm:
					this.SetTrialsEmbattlePosData(tpos - 1, this.GainTrialHero(fid));
					break;
				}
			}
			else
			{
				this.SetFriendEmbattlePosData(tpos - 1, this.GainFriendHero((uint)fid));
			}
		}
		if (tid != 0uL)
		{
			if (theroType == EmbattleProxy.HeroType.Mine)
			{
				switch (this.embattleType)
				{
				case EmbattleProxy.EmbattleType.AttackArena:
				case EmbattleProxy.EmbattleType.AttackPromotedArena:
					this.SetArenaEmbattlePosData(fpos - 1, this.GainHero(tid));
					break;
				case EmbattleProxy.EmbattleType.AttackMine:
				case EmbattleProxy.EmbattleType.TeamPveForm:
				case EmbattleProxy.EmbattleType.kTrialsFormId:
				case EmbattleProxy.EmbattleType.InvadeForm:
					this.SetTrialsEmbattlePosData(fpos - 1, this.GainTrialHero(tid));
					break;
				}
			}
			else
			{
				this.SetFriendEmbattlePosData(fpos - 1, this.GainFriendHero((uint)tid));
			}
		}
		else
		{
			// No hero came back to fpos, so its ids and the matching list entry are cleared by the
			// source hero's type.
			this.efp[fpos - 1].mtid = 0;
			this.efp[fpos - 1].muid = 0uL;
			this.efp[fpos - 1].playerID = 0u;
			this.efp[fpos - 1].GetComponent<AttackEmbattleItemMove>().tid = 0;
			this.efp[fpos - 1].GetComponent<AttackEmbattleItemMove>().uid = 0uL;
			this.efp[fpos - 1].GetComponent<AttackEmbattleItemMove>().playerID = 0u;
			if (fheroType == EmbattleProxy.HeroType.Mine)
			{
				this.mineEmbattleHeros[fpos - 1] = 0uL;
			}
			else
			{
				this.friendEmbattleHeros[fpos - 1] = 0uL;
			}
		}
	}

	/// <summary>
	/// Fills the enemy labels and slots by mode. Promoted arena shows a localized name, question
	/// marks and hidden heroes. Invasion leaves the name label as it is and shows question marks
	/// for power and speed.
	/// </summary>
	private void GainEnemyTrialsEmbattle(AttackEmbattleWndComponent.DefendPlayerData defendPlayerData)
	{
		switch (this.embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
			this.enemyName.text = string.Format("[b]{0}[-]", defendPlayerData.arenaHeros.showInfo.roleName);
			this.enemyFight.text = string.Format("[b]{0}[-]", defendPlayerData.arenaHeros.showInfo.mainFormPower);
			this.enemySpeed.text = string.Format("[b]{0}", defendPlayerData.arenaHeros.speed);
			this.ShowEnemyIcon(defendPlayerData.arenaHeros.form);
			break;
		case EmbattleProxy.EmbattleType.AttackMine:
		case EmbattleProxy.EmbattleType.kTrialsFormId:
			this.enemyUid = (ulong)((long)defendPlayerData.enemyID);
			this.enemyName.text = string.Format("[b]{0}[-]", defendPlayerData.enemyName);
			this.enemyFight.text = string.Format("[b]{0}[-]", defendPlayerData.enemyFight);
			this.enemySpeed.text = string.Format("[b]{0}", defendPlayerData.enemySpeed);
			this.ShowTrialsEnemyIcon(defendPlayerData.trialsHeros);
			break;
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
			this.enemyUid = (ulong)((long)defendPlayerData.enemyID);
			this.enemyName.text = Game.GetLanguageByKey("NewArena00004");
			this.enemyFight.text = string.Format("[b]???[-]", new object[0]);
			this.enemySpeed.text = string.Format("[b]???", new object[0]);
			this.ShowPromotedEnemyIcon();
			break;
		case EmbattleProxy.EmbattleType.TeamPveForm:
			this.enemyUid = (ulong)((long)defendPlayerData.enemyID);
			this.enemyName.text = string.Format("[b]{0}[-]", defendPlayerData.enemyName);
			this.enemyFight.text = string.Format("[b]{0}[-]", defendPlayerData.enemyFight);
			this.enemySpeed.text = string.Format("[b]{0}", defendPlayerData.enemySpeed);
			this.ShowTeamEnemyIcon(defendPlayerData.teamHeros);
			break;
		case EmbattleProxy.EmbattleType.InvadeForm:
			this.enemyFight.text = string.Format("[b]???[-]", new object[0]);
			this.enemySpeed.text = string.Format("[b]???", new object[0]);
			this.ShowInvadeEnemyIcon(defendPlayerData.invadeHeros);
			break;
		}
	}

	/// <summary>
	/// Places each enemy entry with a non-zero tid at its one-based npos.
	/// </summary>
	private void ShowTrialsEnemyIcon(List<SanGuo.Protocol.TTrialsAttr> info)
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].unHeroTid != 0u)
			{
				this.SetEnemyTrialsEmbattlePosData(info[i].npos - 1, info[i]);
			}
		}
	}

	/// <summary>
	/// Team PvE enemies are copied into TTrialsAttr so that one placement method serves all modes.
	/// </summary>
	private void ShowTeamEnemyIcon(List<SanGuo.Protocol.HeroHP> info)
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].hid != 0u)
			{
				SanGuo.Protocol.TTrialsAttr tTrialsAttr = new SanGuo.Protocol.TTrialsAttr();
				tTrialsAttr.awakeLv = info[i].awakeLv;
				tTrialsAttr.nAnger = info[i].anger;
				tTrialsAttr.nCurHp = info[i].hp;
				tTrialsAttr.nevolvoid = info[i].evolveid;
				tTrialsAttr.nLevel = (ushort)info[i].level;
				tTrialsAttr.nOriHp = info[i].maxhp;
				tTrialsAttr.npos = (byte)info[i].pos;
				tTrialsAttr.unHeroTid = info[i].hid;
				tTrialsAttr.armsLv = info[i].armsLv;
				this.SetEnemyTrialsEmbattlePosData((int)(info[i].pos - 1), tTrialsAttr);
			}
		}
	}

	/// <summary>
	/// Invasion monsters are converted the same way; pos is one-based.
	/// </summary>
	private void ShowInvadeEnemyIcon(List<SanGuo.Protocol.InvadeMonsterHero> info)
	{
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].hid != 0u)
			{
				SanGuo.Protocol.TTrialsAttr tTrialsAttr = new SanGuo.Protocol.TTrialsAttr();
				tTrialsAttr.awakeLv = info[i].awakeLv;
				tTrialsAttr.nAnger = info[i].anger;
				tTrialsAttr.nCurHp = info[i].hp;
				tTrialsAttr.nevolvoid = info[i].evolveid;
				tTrialsAttr.nLevel = (ushort)info[i].level;
				tTrialsAttr.nOriHp = info[i].maxHp;
				tTrialsAttr.npos = (byte)info[i].pos;
				tTrialsAttr.unHeroTid = info[i].hid;
				tTrialsAttr.armsLv = info[i].armsLv;
				this.SetEnemyTrialsEmbattlePosData((int)info[i].pos - 1, tTrialsAttr);
			}
		}
	}

	/// <summary>
	/// Promoted arena hides the enemy by showing the question-mark sprite on all six enemy slots.
	/// </summary>
	private void ShowPromotedEnemyIcon()
	{
		for (int i = 0; i < this.enemyEFP.Length; i++)
		{
			UISprite questionMark = PublicFunction.GetComponentByLocalPath<UISprite>(this.enemyEFP[i].gameObject, "Questions");
			questionMark.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The arena form is ordered by slot, so index i is the slot and zero entries are empty slots.
	/// </summary>
	private void ShowEnemyIcon(List<uint> heros)
	{
		for (int i = 0; i < heros.Count; i++)
		{
			if (heros[i] != 0u)
			{
				this.SetEnemyArenaEmbattlePosData(i, (int)heros[i]);
			}
		}
	}

	/// <summary>
	/// Draws one enemy in slot i with its icon turned 180 degrees about Y. HP and anger come from
	/// info, and the hero is grayed with a death label when nCurHp is 0.
	/// </summary>
	private void SetEnemyTrialsEmbattlePosData(int i, SanGuo.Protocol.TTrialsAttr info)
	{
		if (this.enemyEFP[i].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.enemyEFP[i].item);
		}
		this.enemyEFP[i].item = null;
		HeroTrialProxy heroTrialProxy = (HeroTrialProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME);
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)info.unHeroTid);
		heroItem.transform.parent = this.enemyEFP[i].transform;
		heroItem.gameObject.SetActive(true);
		UnityEngine.Object.Destroy(heroItem.GetComponent<UnityEngine.BoxCollider>());
		UnityEngine.Object.Destroy(heroItem.GetComponent<UIDragScrollView>());
		this.SetGameObjectTran(heroItem, 0.8f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		int starByID = 0;
		// Stars come from the trial enemy's camp roles, where the last entry with the same tid
		// wins; with no match they stay 0.
		for (int j = 0; j < heroTrialProxy.trialEnemyHero.campHeroList.roles.Count; j++)
		{
			for (int k = 0; k < heroTrialProxy.trialEnemyHero.campHeroList.roles[j].heros.Count; k++)
			{
				if (info.unHeroTid == heroTrialProxy.trialEnemyHero.campHeroList.roles[j].heros[k].tid)
				{
					starByID = heroTrialProxy.trialEnemyHero.campHeroList.roles[j].heros[k].star;
				}
			}
		}
		UnityEngine.GameObject icon = this.HeroItem(heroItem, (int)info.unHeroTid, (int)info.nLevel, CommonDefine.HeroEvolutionID(info.nevolvoid), starByID, (int)info.unHeroTid, EmbattleProxy.HeroType.Mine, info.nevolvoid, info.awakeLv, info.armsLv);
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		this.SetGameObjectTran(icon, 1f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		heroItem.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = UnityEngine.Vector3.zero;
		icon.GetComponent<UIIconManager>().icon.transform.localEulerAngles = new UnityEngine.Vector3(0f, 180f, 0f);
		if (DBStore.instance.getHero((int)info.unHeroTid) != null)
		{
			// A hero row of type 1 is labelled with the enemy label's text. Other hero rows use
			// their own localized name. An id found only in the monster table gets its monster
			// icon.
			if (DBStore.instance.getHero((int)info.unHeroTid).HeroType == 1)
			{
				heroItem.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, this.enemyName.text);
			}
			else
			{
				heroItem.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.unHeroTid).NameID));
			}
		}
		else if (DBStore.instance.MonsterBaseDic().ContainsKey((int)info.unHeroTid))
		{
			icon.GetComponent<UIIconManager>().SetIcon(DBStore.instance.getMonsterBase((int)info.unHeroTid).HeroIcon);
		}
		if (info.nCurHp == 0u)
		{
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			heroItem.GetComponent<TrialHeroItem>().AngerValue(0, (int)info.unHeroTid);
			heroItem.GetComponent<TrialHeroItem>().hp.value = 0f;
			heroItem.GetComponent<UnityEngine.BoxCollider>().enabled = false;
			icon.GetComponent<UIIconManager>().AllIconGray(true, 0);
			heroItem.GetComponent<TrialHeroItem>().ShowDieLabel(true, "HeroUI000075");
		}
		else
		{
			icon.GetComponent<UIIconManager>().AllIconGray(false, 0);
			heroItem.GetComponent<TrialHeroItem>().AngerValue(info.nAnger, (int)info.unHeroTid);
			heroItem.GetComponent<TrialHeroItem>().hp.value = (float)info.nCurHp / (float)info.nOriHp;
			heroItem.GetComponent<UnityEngine.BoxCollider>().enabled = true;
			heroItem.GetComponent<TrialHeroItem>().ShowDieLabel(false, "HeroUI000075");
		}
		heroItem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		this.enemyEFP[i].item = heroItem;
	}

	/// <summary>
	/// Draws an arena enemy from the matching arenaHeros.heros entry (the last one with that tid);
	/// with no match, an empty HeroShowInfo is used. Anger comes from the hero table.
	/// </summary>
	private void SetEnemyArenaEmbattlePosData(int i, int heroID)
	{
		if (this.enemyEFP[i].item != null)
		{
			UnityEngine.Object.DestroyImmediate(this.enemyEFP[i].item);
		}
		this.enemyEFP[i].item = null;
		SanGuo.Protocol.HeroShowInfo heroShowInfo = new SanGuo.Protocol.HeroShowInfo();
		for (int j = 0; j < this.defendPlayerData.arenaHeros.heros.Count; j++)
		{
			if ((long)heroID == (long)((ulong)this.defendPlayerData.arenaHeros.heros[j].tid))
			{
				heroShowInfo = this.defendPlayerData.arenaHeros.heros[j];
			}
		}
		UnityEngine.GameObject heroItem = this.EmbattleHeroItem((int)heroShowInfo.tid);
		heroItem.transform.parent = this.enemyEFP[i].transform;
		heroItem.gameObject.SetActive(true);
		this.SetGameObjectTran(heroItem, 0.8f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		UnityEngine.GameObject icon = this.HeroItem(heroItem, (int)heroShowInfo.tid, heroShowInfo.level, CommonDefine.HeroEvolutionID(heroShowInfo.evolveid), heroShowInfo.star, (int)heroShowInfo.tid, EmbattleProxy.HeroType.Mine, heroShowInfo.evolveid, heroShowInfo.awakeLv, heroShowInfo.armsLv);
		heroItem.GetComponent<TrialHeroItem>().AngerValue(DBStore.instance.getHero((int)heroShowInfo.tid).Anger, (int)heroShowInfo.tid);
		UnityEngine.Object.Destroy(heroItem.GetComponent<UnityEngine.BoxCollider>());
		UnityEngine.Object.Destroy(heroItem.GetComponent<UIDragScrollView>());
		icon.gameObject.transform.parent = heroItem.transform;
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		this.SetGameObjectTran(icon, 1f, UnityEngine.Vector3.zero, UnityEngine.Vector3.zero);
		heroItem.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = UnityEngine.Vector3.zero;
		icon.GetComponent<UIIconManager>().icon.transform.localEulerAngles = new UnityEngine.Vector3(0f, 180f, 0f);
		if (DBStore.instance.getHero((int)heroShowInfo.tid).HeroType == 1)
		{
			heroItem.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)heroShowInfo.tid).ItemColor, this.enemyName.text);
		}
		else
		{
			heroItem.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)heroShowInfo.tid).ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)heroShowInfo.tid).NameID));
			heroItem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
		}
		heroItem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		this.enemyEFP[i].item = heroItem;
	}

	/// <summary>
	/// Blocks the challenge when a fielded own hero breaks its job limit or nothing own is fielded.
	/// It sends at once when the formation is full or cannot grow, and otherwise asks for
	/// confirmation first.
	/// </summary>
	public void MSGChallenge(UnityEngine.GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700005, 0f);
		bool anyFielded = false;
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL)
			{
				anyFielded = true;
				if (!this.embattleHeroCountMeet((int)this.mineEmbattleHeros[i]))
				{
					this.ShowEmbattleCountTips((int)this.mineEmbattleHeros[i]);
					Game.GetAudioManager().PlayUIAudio(1002, 0f);
					return;
				}
			}
		}
		if (!anyFielded)
		{
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00103"));
			return;
		}
		// A confirmation appears only when more heroes could still be added and the prompt feature
		// is unlocked.
		if (this.ISEmbattleHeroMax())
		{
			this.SendEmbattle();
		}
		else
		{
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), new ErrorCodeWnd.Callback(this.SendEmbattle), null, null);
		}
	}

	/// <summary>
	/// The bl flag and the disabled button collider make the send happen once; RefreshFriendHero
	/// re-enables both. Camp mine also requires enough stamina, taken from camp base row 106.
	/// </summary>
	private void SendEmbattle()
	{
		switch (this.embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
		case EmbattleProxy.EmbattleType.TeamPveForm:
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		case EmbattleProxy.EmbattleType.InvadeForm:
			if (!this.bl)
			{
				this.bl = true;
				if (!this.FriendFight())
				{
					this.ShowBattleWnd();
				}
				this.challengeBtn.GetComponent<UnityEngine.BoxCollider>().enabled = false;
			}
			break;
		case EmbattleProxy.EmbattleType.AttackMine:
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(DBStore.instance.getCampBase(106).Value), false) && !this.bl)
			{
				this.bl = true;
				if (!this.FriendFight())
				{
					this.ShowBattleWnd();
				}
				this.challengeBtn.GetComponent<UnityEngine.BoxCollider>().enabled = false;
			}
			break;
		}
	}

	/// <summary>
	/// Sends the battle request for each mode. Arena saves the formation as the main form, and also
	/// as the arena form in one mode, before requesting the fight. Team PvE and invasion send six
	/// slot uids cast to uint.
	/// </summary>
	public void ShowBattleWnd()
	{
		switch (this.embattleType)
		{
		case EmbattleProxy.EmbattleType.AttackArena:
		{
			if (this.mData.isOne)
			{
				EmbattleProxy.SendNewSaveFrom(this.mineEmbattleHeros.ToArray(), 0u, EmbattleProxy.EmbattleType.kArenaFormId);
			}
			EmbattleProxy.SendNewSaveFrom(this.mineEmbattleHeros.ToArray(), 0u, EmbattleProxy.EmbattleType.kMainFormId);
			ArenaProxy arenaProxy = (ArenaProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ArenaProxy.NAME);
			arenaProxy.SendReqArenaBattle(this.defendPlayerData.arenaHeros.showInfo.arenaZoneRank, this.defendPlayerData.arenaHeros.showInfo.roleId, 0);
			break;
		}
		case EmbattleProxy.EmbattleType.AttackMine:
		{
			BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
			// Camp mine passes the node id carried in mData.value1 together with the whole slot
			// list.
			battleScene.EnterCampResBattle((uint)this.mData.value1, this.mineEmbattleHeros);
			break;
		}
		case EmbattleProxy.EmbattleType.kTrialsFormId:
		{
			// Trials sends the camp, hides this window and moves the trial window's enemy before
			// the window closes.
			HeroTrialProxy.SendReqTrialsSetCamp(this.mineEmbattleHeros.ToArray());
			base.gameObject.SetActive(false);
			Game.GetAudioManager().PlayUIAudio(1001, 0f);
			HeroTrialWnd heroTrialWnd = CALNEREN.Patterns.Facade.Instance.RetrieveMediator(HeroTrialWnd.NAME) as HeroTrialWnd;
			if (heroTrialWnd != null)
			{
				heroTrialWnd.mHeroTrailWndComp.MoveEnemy();
			}
			Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME, false);
			break;
		}
		case EmbattleProxy.EmbattleType.AttackPromotedArena:
		{
			EmbattleProxy.SendNewSaveFrom(this.mineEmbattleHeros.ToArray(), 0u, EmbattleProxy.EmbattleType.kMainFormId);
			ArenaProxy arenaProxy2 = (ArenaProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ArenaProxy.NAME);
			arenaProxy2.SendArenaFightHigh();
			break;
		}
		case EmbattleProxy.EmbattleType.TeamPveForm:
		{
			SanGuo.Protocol.NGReqGetGround nGReqGetGround = new SanGuo.Protocol.NGReqGetGround();
			nGReqGetGround.heros = new SanGuo.Protocol.EmbattleHeros();
			nGReqGetGround.heros.id1 = (uint)this.mineEmbattleHeros[0];
			nGReqGetGround.heros.id2 = (uint)this.mineEmbattleHeros[1];
			nGReqGetGround.heros.id3 = (uint)this.mineEmbattleHeros[2];
			nGReqGetGround.heros.id4 = (uint)this.mineEmbattleHeros[3];
			nGReqGetGround.heros.id5 = (uint)this.mineEmbattleHeros[4];
			nGReqGetGround.heros.id6 = (uint)this.mineEmbattleHeros[5];
			nGReqGetGround.monsterID = this.mData.teamEnemyHero.monsterDetail.monsterID;
			TeamPVEProxy teamPVEProxy = (TeamPVEProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME);
			teamPVEProxy.TeamChallenge.SendGetGround(nGReqGetGround);
			break;
		}
		case EmbattleProxy.EmbattleType.InvadeForm:
		{
			SanGuo.Protocol.NGReqInvadeGetGround nGReqInvadeGetGround = new SanGuo.Protocol.NGReqInvadeGetGround();
			InvadeProxy invadeProxy = (InvadeProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
			nGReqInvadeGetGround.heros = new SanGuo.Protocol.EmbattleHeros();
			nGReqInvadeGetGround.heros.id1 = (uint)this.mineEmbattleHeros[0];
			nGReqInvadeGetGround.heros.id2 = (uint)this.mineEmbattleHeros[1];
			nGReqInvadeGetGround.heros.id3 = (uint)this.mineEmbattleHeros[2];
			nGReqInvadeGetGround.heros.id4 = (uint)this.mineEmbattleHeros[3];
			nGReqInvadeGetGround.heros.id5 = (uint)this.mineEmbattleHeros[4];
			nGReqInvadeGetGround.heros.id6 = (uint)this.mineEmbattleHeros[5];
			nGReqInvadeGetGround.mid = (uint)invadeProxy.GetInvadeData.GetCurrEnemyData.GetMid;
			invadeProxy.SendInvadeGetGtound(nGReqInvadeGetGround);
			// The sent layout is saved under the InvadeForm key, so SetClientEmbattle restores it
			// the next time this window opens.
			this.SaveClientEmbattle(EmbattleProxy.EmbattleType.InvadeForm);
			break;
		}
		}
	}

	/// <summary>
	/// Closing is refused while a fielded hero breaks its job limit. In trials mode the trial
	/// window's collider is switched back on.
	/// </summary>
	private void MSGEnemyInfoWndClose(UnityEngine.GameObject go)
	{
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL && !this.embattleHeroCountMeet((int)this.mineEmbattleHeros[i]))
			{
				this.ShowEmbattleCountTips((int)this.mineEmbattleHeros[i]);
				Game.GetAudioManager().PlayUIAudio(1002, 0f);
				return;
			}
		}
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME, false);
		if (this.embattleType == EmbattleProxy.EmbattleType.kTrialsFormId)
		{
			HeroTrialWnd heroTrialWnd = CALNEREN.Patterns.Facade.Instance.RetrieveMediator(HeroTrialWnd.NAME) as HeroTrialWnd;
			if (heroTrialWnd != null)
			{
				heroTrialWnd.mHeroTrailWndComp.OpenBoxCollider();
			}
		}
	}

	/// <summary>
	/// Trial revive: the cost row is picked by reliveCount + 1, and the tip shows cost, remaining
	/// revives and the VIP allowance. With allowance 5 and 2 used, the tip shows 3 of 5. Without a
	/// cost row the tip shows 0 and the full allowance.
	/// </summary>
	private void MSGReqTrialsReliveHero(UnityEngine.GameObject go)
	{
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			TrialRebornCost trialRebornCost = new TrialRebornCost();
			trialRebornCost = DBStore.instance.getTrialRebornCost(this.trialProxy.trialTollgate.reliveCount + 1);
			VIPProxy vipProxy = (VIPProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			string tips = string.Empty;
			if (trialRebornCost != null)
			{
				tips = Game.GetLanguageByKey("TrialUI00000031", new object[]
				{
					trialRebornCost.CoinCost,
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialFuhuoCount) - this.trialProxy.trialTollgate.reliveCount,
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialFuhuoCount)
				}).Replace("\\n", "\n");
			}
			else
			{
				tips = Game.GetLanguageByKey("TrialUI00000031", new object[]
				{
					0,
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialFuhuoCount),
					vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialFuhuoCount)
				}).Replace("\\n", "\n");
			}
			ErrorCodeWnd.OpenSecondaryConfirmation(tips, delegate
			{
				Game.GetAudioManager().PlayUIAudio(1002, 0f);
				// Inside the confirm callback the allowance is checked again; with a cost row the
				// revive also needs enough diamonds, and without one it is sent free.
				if (this.trialProxy.trialTollgate.reliveCount >= vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.TrialFuhuoCount))
				{
					((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TrialUI00000032"));
				}
				else
				{
					if (trialRebornCost != null)
					{
						if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, trialRebornCost.CoinCost, false))
						{
							PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
							playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.TRIAL_FUHUO, 1, trialRebornCost.CoinCost, 0);
							HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
						}
					}
					else
					{
						HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
					}
				}
			}, null, null);
			CommonDefine.Log(go.GetComponent<TrialHeroItem>().uid);
		}
	}

	/// <summary>
	/// Invasion revive for one hero. The price is the second entry of barbarian base row 6. Without
	/// that row the tip is empty and the request is sent without a diamond check.
	/// </summary>
	private void MSGReqInvadeReliveHero(UnityEngine.GameObject go)
	{
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			List<int> cost = new List<int>();
			cost = DBStore.instance.getBarbarianBase(6).Value;
			VIPProxy vipProxy = (VIPProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			string tips = string.Empty;
			if (cost != null)
			{
				tips = Game.GetLanguageByKey("Barbarian00011", new object[]
				{
					cost[1]
				}).Replace("\\n", "\n");
			}
			InvadeProxy invadeProxy = (InvadeProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
			ErrorCodeWnd.OpenSecondaryConfirmation(tips, delegate
			{
				Game.GetAudioManager().PlayUIAudio(1002, 0f);
				if (cost != null)
				{
					if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, cost[1], false))
					{
						PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
						playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.TRIAL_FUHUO, 1, cost[1], 0);
						invadeProxy.SendInvadeBuyAlive((uint)go.GetComponent<TrialHeroItem>().uid);
					}
				}
				else
				{
					invadeProxy.SendInvadeBuyAlive((uint)go.GetComponent<TrialHeroItem>().uid);
				}
			}, null, null);
			CommonDefine.Log(go.GetComponent<TrialHeroItem>().uid);
		}
	}

	private void ReliveHero()
	{
	}

	/// <summary>
	/// True unless the hero's job has a row in form restrict 2 and that limit is not above the
	/// count of other fielded heroes of the same job. With a limit of 2 and two others fielded, 2
	/// &gt; 2 fails.
	/// </summary>
	public bool embattleHeroCountMeet(int uid)
	{
		bool result = true;
		SanGuo.DB.Hero hero = DBStore.instance.getHero(uid);
		FormRestrict formRestrict = DBStore.instance.getFormRestrict(2);
		for (int i = 0; i < formRestrict.Restrict.Count; i++)
		{
			if (formRestrict.Restrict[i].id == hero.Job)
			{
				if (formRestrict.Restrict[i].count > this.calculateEmbattleHeroCount(hero.Job, hero.HeroID))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
		}
		return result;
	}

	public int calculateEmbattleHeroCount(int type, int tid)
	{
		int count = 0;
		return this.CalculateEmbattleHeroTypeCount(type, count, tid);
	}

	/// <summary>
	/// Counts slots whose hero has job type and a different HeroID, so a hero already in a slot is
	/// not counted against itself. An own hero is checked first, and a friend hero only when the
	/// slot has no own hero.
	/// </summary>
	private int CalculateEmbattleHeroTypeCount(int type, int count, int tid)
	{
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL)
			{
				SanGuo.DB.Hero hero = DBStore.instance.getHero((int)this.mineEmbattleHeros[i]);
				if (hero != null && hero.Job == type && hero.HeroID != tid)
				{
					count++;
				}
			}
			else if (this.friendEmbattleHeros[i] != 0uL)
			{
				SanGuo.Protocol.NGTEmployHero friendHero = this.GainFriendHero((uint)this.friendEmbattleHeros[i]);
				SanGuo.DB.Hero hero2 = (friendHero != null) ? DBStore.instance.getHero((int)friendHero.heroid) : null;
				if (hero2 != null && hero2.Job == type && hero2.HeroID != tid)
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Tip text: the restriction's localized name, the job's limit from heroCountMeet, and the
	/// job's localized name.
	/// </summary>
	public void ShowEmbattleCountTips(int uid)
	{
		SanGuo.DB.Hero hero = DBStore.instance.getHero(uid);
		FormRestrict formRestrict = DBStore.instance.getFormRestrict(2);
		((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormRestrict100001", new object[]
		{
			Game.GetLanguageByKey(formRestrict.Langrage),
			this.heroCountMeet(hero.HeroID).count,
			Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))
		}));
	}

	/// <summary>
	/// Returns the restriction row for the hero's job, or a new empty IDCount when the job has no
	/// row.
	/// </summary>
	public IDCount heroCountMeet(int uid)
	{
		IDCount iDCount = new IDCount();
		SanGuo.DB.Hero hero = DBStore.instance.getHero(uid);
		FormRestrict formRestrict = DBStore.instance.getFormRestrict(2);
		for (int i = 0; i < formRestrict.Restrict.Count; i++)
		{
			if (formRestrict.Restrict[i].id == hero.Job)
			{
				iDCount = formRestrict.Restrict[i];
			}
		}
		return iDCount;
	}

	/// <summary>
	/// Looks up an available hired hero by its owner's uid; null once the hire is used or gone.
	/// </summary>
	private SanGuo.Protocol.NGTEmployHero GainFriendHero(uint playerID)
	{
		for (int i = 0; i < this.friendHeroList.Count; i++)
		{
			if (this.friendHeroList[i].uid == playerID)
			{
				return this.friendHeroList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// True when no slot holds a hired hero.
	/// </summary>
	private bool ISFriendEmpty()
	{
		if (this.friendEmbattleHeros.Count > 0)
		{
			for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
			{
				if (this.friendEmbattleHeros[i] != 0uL)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// True when the hired hero's hero id equals an own uid in a slot, meaning the same hero is
	/// already fielded as the player's own.
	/// </summary>
	private bool FriendRepeatHero(uint uid)
	{
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] != 0uL && this.GainFriendHero(uid) != null && (long)this.GainFriendHero(uid).heroid == (long)this.mineEmbattleHeros[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A slot is empty only when neither the own nor the friend list has an entry at that index.
	/// </summary>
	private bool PosEmpty(int pos)
	{
		return this.mineEmbattleHeros[pos] == 0uL && this.friendEmbattleHeros[pos] == 0uL;
	}

	/// <summary>
	/// For an own item: false if it is fielded or a fielded hired hero has the same hero id. For a
	/// friend item: false if its hero is fielded as own or the friend is already fielded.
	/// </summary>
	private bool TidEmpty(UnityEngine.GameObject go)
	{
		if (go.GetComponent<TrialHeroItem>() != null)
		{
			if (go.GetComponent<TrialHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
			{
				if (this.mineEmbattleHeros.Contains(go.GetComponent<TrialHeroItem>().uid))
				{
					return false;
				}
				for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
				{
					if (this.friendEmbattleHeros[i] != 0uL && this.GainFriendHero((uint)this.friendEmbattleHeros[i]) != null && this.GainFriendHero((uint)this.friendEmbattleHeros[i]).heroid == go.GetComponent<TrialHeroItem>().uid)
					{
						return false;
					}
				}
			}
			else
			{
				if (this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID) != null && this.mineEmbattleHeros.Contains(this.GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID).heroid))
				{
					return false;
				}
				if (this.friendEmbattleHeros.Contains(go.GetComponent<TrialHeroItem>().playerID))
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Collects each fielded hired hero with its zero-based slot and sends the employ request with
	/// mode 2, or an empty request with mode 0 when none is fielded. It returns true after sending
	/// in either case.
	/// </summary>
	private bool FriendFight()
	{
		List<SanGuo.Protocol.MsgEmployForm> forms = new List<SanGuo.Protocol.MsgEmployForm>();
		for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
		{
			if (this.friendEmbattleHeros[i] != 0uL && this.GainFriendHero((uint)this.friendEmbattleHeros[i]) != null)
			{
				SanGuo.Protocol.MsgEmployForm msgEmployForm = new SanGuo.Protocol.MsgEmployForm();
				msgEmployForm.heroID = this.GainFriendHero((uint)this.friendEmbattleHeros[i]).heroid;
				msgEmployForm.pos = (byte)i;
				msgEmployForm.uid = this.GainFriendHero((uint)this.friendEmbattleHeros[i]).uid;
				forms.Add(msgEmployForm);
			}
		}
		if (forms.Count > 0)
		{
			FriendProxy.SendReqEmployForm(forms, 2);
			return true;
		}
		FriendProxy.SendReqEmployForm(forms, 0);
		return true;
	}

	/// <summary>
	/// Friend button handler: opens the panel, reloads unused hires and redraws the list.
	/// </summary>
	private void MSGFeiend(UnityEngine.GameObject go)
	{
		this.ShowFriend();
		this.SetFriendHero();
		this.ShowFriendHero(this.friendHeroList);
	}

	/// <summary>
	/// Sorts the list in place with the shared friend order before sizing the wrap, so wrap indexes
	/// match friendHeroList.
	/// </summary>
	private void ShowFriendHero(List<SanGuo.Protocol.NGTEmployHero> friend)
	{
		friend.Sort(new Comparison<SanGuo.Protocol.NGTEmployHero>(CommonDefine.SortFriendHeroList));
		PublicFunction.SetPUIWrapContent(this.friendWrap, false, friend.Count, 9, null, new PUIWrapContent.Callback(this.InitFriend), 0f);
	}

	/// <summary>
	/// Rebuilds the available hires and makes the friend button pulse only when at least one is
	/// available and trial hires remain.
	/// </summary>
	public void SetFriendHero()
	{
		FriendProxy friendProxy = (FriendProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME);
		this.friendHeroList.Clear();
		if (friendProxy.FrEmployHero.Count > 0)
		{
			for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
			{
				if (!friendProxy.FrEmployHero[i].use)
				{
					this.friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		int hireLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
		this.ShowFriengBtnColor(this.friendHeroList.Count > 0 && hireLimit - this.trialProxy.trialTollgate.friendCount > 0);
	}

	/// <summary>
	/// Re-arms the challenge and reloads hires. Slots whose friend is gone are cleared and sum is
	/// lowered. The others are rebuilt, except where the same hero is fielded as own.
	/// </summary>
	public void RefreshFriendHero()
	{
		this.bl = false;
		this.challengeBtn.GetComponent<UnityEngine.BoxCollider>().enabled = true;
		FriendProxy friendProxy = (FriendProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME);
		this.friendHeroList.Clear();
		if (friendProxy.FrEmployHero.Count > 0)
		{
			for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
			{
				if (!friendProxy.FrEmployHero[i].use)
				{
					this.friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		for (int j = 0; j < this.friendEmbattleHeros.Count; j++)
		{
			if (this.friendEmbattleHeros[j] != 0uL)
			{
				if (this.GainFriendHero((uint)this.friendEmbattleHeros[j]) == null)
				{
					this.friendEmbattleHeros[j] = 0uL;
					this.efp[j].mtid = 0;
					this.efp[j].muid = 0uL;
					this.efp[j].heroType = EmbattleProxy.HeroType.Friend;
					this.efp[j].playerID = 0u;
					this.sum--;
					if (this.efp[j].item != null)
					{
						UnityEngine.Object.DestroyImmediate(this.efp[j].item);
					}
				}
				else if (!this.FriendRepeatHero((uint)this.friendEmbattleHeros[j]))
				{
					this.SetFriendEmbattlePosData(j, this.GainFriendHero((uint)this.friendEmbattleHeros[j]));
				}
			}
		}
		this.ShowFriendHero(this.friendHeroList);
	}

	/// <summary>
	/// Draws one hired hero with the owner's name when the friend list has it. Fielded hires get an
	/// unfield click and their slot index; others get a field click.
	/// </summary>
	private void InitFriend(UnityEngine.GameObject item, int index)
	{
		FriendProxy friendProxy = (FriendProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME);
		SanGuo.Protocol.NGTEmployHero info = this.friendHeroList[index];
		UnityEngine.GameObject icon = null;
		icon = this.HeroItem(item, (int)info.heroid, (int)info.herolv, CommonDefine.HeroEvolutionID(info.evolveid), (int)info.star, (int)info.uid, EmbattleProxy.HeroType.Friend, info.evolveid, info.awakeLv, info.armsLv);
		icon.transform.localPosition = new UnityEngine.Vector3(0f, 17f, 0f);
		icon.transform.localScale = UnityEngine.Vector3.one;
		UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item, "GameObject/Name");
		if (friendProxy.FriendDic.ContainsKey(info.uid))
		{
			nameLabel.text = string.Format("[b]{0}", friendProxy.FriendDic[info.uid].idnm.name);
		}
		// Hired heroes are matched by owner uid, which is what friendEmbattleHeros stores.
		if (this.friendEmbattleHeros.Contains((ulong)info.uid))
		{
			UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUnBattle);
			icon.GetComponent<UIIconManager>().EmbattleCover(true);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
			{
				if (this.friendEmbattleHeros[i] == (ulong)info.uid)
				{
					item.GetComponent<TrialHeroItem>().pos = i;
				}
			}
		}
		else
		{
			UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.MSGUpBattle);
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
		}
		icon.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		item.transform.localScale = UnityEngine.Vector3.one * 0.6f;
	}

	/// <summary>
	/// Sets the layer on the object and on every descendant.
	/// </summary>
	private void SetObjectLayer(UnityEngine.GameObject go, int layer)
	{
		UnityEngine.Transform[] componentsInChildren = go.GetComponentsInChildren<UnityEngine.Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].gameObject.layer = layer;
		}
	}

	/// <summary>
	/// The panel camera takes its view from the main UI camera through UIViewport.
	/// </summary>
	private void SetNewCamera()
	{
		this.newCamera = PublicFunction.GetComponentByLocalPath<UnityEngine.Camera>(this.friendWrap.transform.parent.parent.parent.gameObject, "Camera");
		this.newCamera.GetComponent<UIViewport>().sourceCamera = Game.GetUIManager().GetUICamera();
	}

	/// <summary>
	/// Moves the friend panel and button to layer 17 for the slide, then moves the camera from x
	/// 825 to x 0 over one second.
	/// </summary>
	private void OpenFriendWnd()
	{
		this.SetObjectLayer(this.friendWrap.transform.parent.parent.gameObject, 17);
		this.SetObjectLayer(this.friendBtn.transform.parent.gameObject, 17);
		this.friendBtn.transform.localPosition = new UnityEngine.Vector3(417f, -274f);
		this.newCamera.transform.localPosition = new UnityEngine.Vector3(825f, -274f);
		this.MoveNewCamera(new UnityEngine.Vector3(0f, -274f), true);
		this.ShowFriengBtnColor(false);
	}

	/// <summary>
	/// Reverse slide from x 0 to x 825; MoveNewCameraEnd then hides the panel.
	/// </summary>
	private void CloseFriendWnd()
	{
		this.SetObjectLayer(this.friendWrap.transform.parent.parent.gameObject, 17);
		this.SetObjectLayer(this.friendBtn.transform.parent.gameObject, 17);
		this.newCamera.transform.localPosition = new UnityEngine.Vector3(0f, -274f);
		this.MoveNewCamera(new UnityEngine.Vector3(825f, -274f), false);
	}

	/// <summary>
	/// On restarts the button's alpha tween from the beginning; off stops it and leaves the button
	/// fully opaque.
	/// </summary>
	private void ShowFriengBtnColor(bool bl)
	{
		if (bl)
		{
			this.friendBtn.GetComponent<TweenAlpha>().ResetToBeginning();
			this.friendBtn.GetComponent<TweenAlpha>().PlayForward();
		}
		else
		{
			this.friendBtn.GetComponent<TweenAlpha>().enabled = false;
			this.friendBtn.GetComponent<UISprite>().alpha = 1f;
		}
	}

	private void MoveNewCamera(UnityEngine.Vector3 from, bool bl)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", from);
		hashtable.Add("time", 1f);
		hashtable.Add("islocal", true);
		hashtable.Add("oncomplete", "MoveNewCameraEnd");
		hashtable.Add("oncompleteparams", bl);
		hashtable.Add("oncompletetarget", base.gameObject);
		iTween.MoveTo(this.newCamera.gameObject, hashtable);
	}

	/// <summary>
	/// iTween completion: puts the panel and button back on layer 5. After closing it also hides
	/// the panel, moves the button to x -414 and re-evaluates the pulse.
	/// </summary>
	private void MoveNewCameraEnd(bool bl)
	{
		this.SetObjectLayer(this.friendWrap.transform.parent.parent.gameObject, 5);
		this.SetObjectLayer(this.friendBtn.transform.parent.gameObject, 5);
		this.ShowFriengBtnColor(false);
		if (!bl)
		{
			this.friendBtn.transform.localPosition = new UnityEngine.Vector3(-414f, -274f);
			this.friendBG.gameObject.SetActive(false);
			this.friendPan.gameObject.SetActive(false);
			this.friendCount.gameObject.SetActive(false);
			UISprite countBG = PublicFunction.GetComponentByLocalPath<UISprite>(this.friendCount.transform.parent.gameObject, "BG");
			countBG.gameObject.SetActive(false);
			int hireLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
			this.ShowFriengBtnColor(this.friendHeroList.Count > 0 && hireLimit - this.trialProxy.trialTollgate.friendCount > 0);
		}
	}

	/// <summary>
	/// Shows the remaining hire count, which is the limit from trial base row 28 minus the hires
	/// used, opens the panel and makes the button close it on the next click.
	/// </summary>
	private void ShowFriend()
	{
		int hireLimit = int.Parse(DBStore.instance.getTrialBase(28).Value);
		this.friendCount.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("TrialUI00000034"), hireLimit - this.trialProxy.trialTollgate.friendCount);
		this.friendCount.gameObject.SetActive(true);
		UISprite countBG = PublicFunction.GetComponentByLocalPath<UISprite>(this.friendCount.transform.parent.gameObject, "BG");
		countBG.gameObject.SetActive(true);
		this.friendBG.gameObject.SetActive(true);
		this.friendPan.gameObject.SetActive(true);
		this.OpenFriendWnd();
		UIEventListener.Get(this.friendBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGCloseFriend);
	}

	/// <summary>
	/// Makes the button open the panel again on its next click, then slides the panel out.
	/// </summary>
	private void MSGCloseFriend(UnityEngine.GameObject go)
	{
		UIEventListener.Get(this.friendBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.MSGFeiend);
		this.CloseFriendWnd();
	}

	private bool ISEmbattle(ulong heroID)
	{
		for (int i = 0; i < this.mineEmbattleHeros.Count; i++)
		{
			if (this.mineEmbattleHeros[i] == heroID)
			{
				return true;
			}
		}
		return false;
	}

	private bool ISDie(int hp)
	{
		return hp <= 0;
	}

	/// <summary>
	/// Below the cap, every slot without a view shows its empty marker; at the cap, all markers are
	/// hidden.
	/// </summary>
	private void ShowNoIcon()
	{
		if (this.sum < this.MaxSum)
		{
			for (int i = 0; i < this.efp.Length; i++)
			{
				if (this.efp[i].item == null)
				{
					this.efp[i].noIcon.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			for (int j = 0; j < this.efp.Length; j++)
			{
				this.efp[j].noIcon.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// True when the formation is at the cap, no further hero can be added, or the player has not
	/// unlocked the empty-slot prompt.
	/// </summary>
	private bool ISEmbattleHeroMax()
	{
		return this.sum >= this.MaxSum || !this.ISEmbattleHeroUp() || !CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_EMBATTLE_PROMPT);
	}

	/// <summary>
	/// A bench hero can be added when it is not fielded, fits its job limit and is not fielded as a
	/// hire. Each list is scanned only when it holds more heroes than sum.
	/// </summary>
	private bool ISEmbattleHeroUp()
	{
		if (this.heroSortList.Count > this.sum || this.trialsHeroSortList.Count > this.sum)
		{
			if (this.heroSortList.Count > 0)
			{
				for (int i = 0; i < this.heroSortList.Count; i++)
				{
					if (!this.mineEmbattleHeros.Contains(this.heroSortList[i].Uid) && this.embattleHeroCountMeet((int)this.heroSortList[i].Uid) && this.MainTidEmpty((int)this.heroSortList[i].Uid))
					{
						return true;
					}
				}
			}
			if (this.trialsHeroSortList.Count > 0)
			{
				for (int j = 0; j < this.trialsHeroSortList.Count; j++)
				{
					if (!this.mineEmbattleHeros.Contains(this.trialsHeroSortList[j].heroData.Uid) && this.embattleHeroCountMeet((int)this.trialsHeroSortList[j].heroData.Uid) && this.MainTidEmpty((int)this.trialsHeroSortList[j].heroData.Uid))
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same duplicate check as the own-hero branch of TidEmpty, but taking an id instead of an
	/// item.
	/// </summary>
	private bool MainTidEmpty(int tid)
	{
		if (this.mineEmbattleHeros.Contains((ulong)((long)tid)))
		{
			return false;
		}
		for (int i = 0; i < this.friendEmbattleHeros.Count; i++)
		{
			if (this.friendEmbattleHeros[i] != 0uL && this.GainFriendHero((uint)this.friendEmbattleHeros[i]) != null && (long)this.GainFriendHero((uint)this.friendEmbattleHeros[i]).heroid == (long)tid)
			{
				return false;
			}
		}
		return true;
	}
}
