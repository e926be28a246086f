/*
 * Looks up configuration rows by a pair of integer keys, loads every table in one pass, and writes
 * one table's list out to a file. Each paired getter reads a nested map whose outer key is its
 * first argument and inner key its second. It builds that map on first use: when the nested map is
 * empty, it calls the table's Load method if the flat map is also empty, then calls the matching
 * Init method. LoadAll runs every Load method and then the Init methods, so later getter calls
 * skip that lazy branch. SelfSerializeASevenDayScoreAward turns one list into a message stream and
 * writes its bytes to a .pro file in a temp directory.
 */
using System;
using System.IO;

namespace SanGuo.DB
{
	public partial class DBStore
	{
		/// <summary>
		/// Returns the HeroExp row for ExpIndex and Level, or null. Example: (2, 15) reads
		/// mHeroExpDicDic[2], then entry 15 inside that inner map. If 2 is absent, its inner map is
		/// null, or 15 is absent, the result is null, so callers must check for null.
		/// </summary>
		public HeroExp getHeroExpbyExpIndexAndLevel(int ExpIndex, int Level)
		{
			// An empty nested map is taken to mean it has not been built. The test runs on every
			// call, so while the map is still empty after Init, the load and init steps run again
			// on the next call.
			if (mHeroExpDicDic.Count == 0)
			{
				// The table is loaded here only when its flat map is empty, so a table already
				// filled by LoadAll or an earlier call is not read again.
				if (mHeroExpDic.Count == 0)
				{
					LoadHeroExp();
				}
				// Init is called even when the flat map was already filled, because only the
				// nested map is read by the lookup below.
				InitHeroExpDicDic();
			}
			// Both tests guard the indexing that follows: a key can be present yet map to a null
			// inner map, and that case returns null instead of failing on the inner ContainsKey.
			if (mHeroExpDicDic.ContainsKey(ExpIndex) && mHeroExpDicDic[ExpIndex] != null)
			{
				if (mHeroExpDicDic[ExpIndex].ContainsKey(Level))
				{
					return mHeroExpDicDic[ExpIndex][Level];
				}
				// The outer key was found but the inner key was not. This returns the same null as
				// a missing outer key, so callers cannot tell the two cases apart.
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the HeroFetters row for FettersID, then FettersStar, or null. It uses the same
		/// lazy load-then-init step as above, on mHeroFettersDic and mHeroFettersDicDic. Example:
		/// (7, 3) returns entry 3 of the inner map stored under 7.
		/// </summary>
		public HeroFetters getHeroFettersbyFettersIDAndFettersStar(int FettersID, int FettersStar)
		{
			if (mHeroFettersDicDic.Count == 0)
			{
				if (mHeroFettersDic.Count == 0)
				{
					LoadHeroFetters();
				}
				InitHeroFettersDicDic();
			}
			// The outer key must exist and its inner map must be non-null before the star is
			// checked; otherwise the method falls through to the final null.
			if (mHeroFettersDicDic.ContainsKey(FettersID) && mHeroFettersDicDic[FettersID] != null)
			{
				if (mHeroFettersDicDic[FettersID].ContainsKey(FettersStar))
				{
					return mHeroFettersDicDic[FettersID][FettersStar];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the HeroGiftCost row keyed first by CostType and then by SkillLv, or null if
		/// either level is missing. Argument order matters: (1, 5) and (5, 1) read different inner
		/// maps.
		/// </summary>
		public HeroGiftCost getHeroGiftCostbyCostTypeAndSkillLv(int CostType, int SkillLv)
		{
			if (mHeroGiftCostDicDic.Count == 0)
			{
				if (mHeroGiftCostDic.Count == 0)
				{
					LoadHeroGiftCost();
				}
				InitHeroGiftCostDicDic();
			}
			if (mHeroGiftCostDicDic.ContainsKey(CostType) && mHeroGiftCostDicDic[CostType] != null)
			{
				if (mHeroGiftCostDicDic[CostType].ContainsKey(SkillLv))
				{
					return mHeroGiftCostDicDic[CostType][SkillLv];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the HeroGiftSkill row for GiftSkillID and SkillLevel. The first call that finds
		/// mHeroGiftSkillDicDic empty triggers LoadHeroGiftSkill, but only if mHeroGiftSkillDic is
		/// empty too, and then InitHeroGiftSkillDicDic.
		/// </summary>
		public HeroGiftSkill getHeroGiftSkillbyGiftSkillIDAndSkillLevel(int GiftSkillID, int SkillLevel)
		{
			if (mHeroGiftSkillDicDic.Count == 0)
			{
				if (mHeroGiftSkillDic.Count == 0)
				{
					LoadHeroGiftSkill();
				}
				InitHeroGiftSkillDicDic();
			}
			if (mHeroGiftSkillDicDic.ContainsKey(GiftSkillID) && mHeroGiftSkillDicDic[GiftSkillID] != null)
			{
				if (mHeroGiftSkillDicDic[GiftSkillID].ContainsKey(SkillLevel))
				{
					return mHeroGiftSkillDicDic[GiftSkillID][SkillLevel];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the HeroSoulSec row for SoulType and SoulLv, or null. The outer map is keyed by
		/// SoulType, so every SoulLv lookup first selects the inner map for that type.
		/// </summary>
		public HeroSoulSec getHeroSoulSecbySoulTypeAndSoulLv(int SoulType, int SoulLv)
		{
			if (mHeroSoulSecDicDic.Count == 0)
			{
				if (mHeroSoulSecDic.Count == 0)
				{
					LoadHeroSoulSec();
				}
				InitHeroSoulSecDicDic();
			}
			if (mHeroSoulSecDicDic.ContainsKey(SoulType) && mHeroSoulSecDicDic[SoulType] != null)
			{
				if (mHeroSoulSecDicDic[SoulType].ContainsKey(SoulLv))
				{
					return mHeroSoulSecDicDic[SoulType][SoulLv];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the HeroStar row for HeroID, then Star. Example: (1001, 4) yields
		/// mHeroStarDicDic[1001][4] when both keys exist. A HeroID with no inner map, or a Star
		/// missing from it, yields null.
		/// </summary>
		public HeroStar getHeroStarbyHeroIDAndStar(int HeroID, int Star)
		{
			if (mHeroStarDicDic.Count == 0)
			{
				if (mHeroStarDic.Count == 0)
				{
					LoadHeroStar();
				}
				InitHeroStarDicDic();
			}
			if (mHeroStarDicDic.ContainsKey(HeroID) && mHeroStarDicDic[HeroID] != null)
			{
				if (mHeroStarDicDic[HeroID].ContainsKey(Star))
				{
					return mHeroStarDicDic[HeroID][Star];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the HeroStarRecycle row keyed by Star first and Quality second. Here the outer
		/// key is the star, not an id, so callers must pass Star before Quality.
		/// </summary>
		public HeroStarRecycle getHeroStarRecyclebyStarAndQuality(int Star, int Quality)
		{
			if (mHeroStarRecycleDicDic.Count == 0)
			{
				if (mHeroStarRecycleDic.Count == 0)
				{
					LoadHeroStarRecycle();
				}
				InitHeroStarRecycleDicDic();
			}
			if (mHeroStarRecycleDicDic.ContainsKey(Star) && mHeroStarRecycleDicDic[Star] != null)
			{
				if (mHeroStarRecycleDicDic[Star].ContainsKey(Quality))
				{
					return mHeroStarRecycleDicDic[Star][Quality];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the Introduce row for GuideID and Index, or null. It loads and initializes on
		/// demand exactly like the other getters, through LoadIntroduce and InitIntroduceDicDic.
		/// </summary>
		public Introduce getIntroducebyGuideIDAndIndex(int GuideID, int Index)
		{
			if (mIntroduceDicDic.Count == 0)
			{
				if (mIntroduceDic.Count == 0)
				{
					LoadIntroduce();
				}
				InitIntroduceDicDic();
			}
			// An Index lookup is only attempted after GuideID is confirmed present with a non-null
			// inner map.
			if (mIntroduceDicDic.ContainsKey(GuideID) && mIntroduceDicDic[GuideID] != null)
			{
				if (mIntroduceDicDic[GuideID].ContainsKey(Index))
				{
					return mIntroduceDicDic[GuideID][Index];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the MineProduction row for MineType and Level. Example: (2, 10) reads entry 10
		/// of the inner map stored under mine type 2, or null if either key is absent.
		/// </summary>
		public MineProduction getMineProductionbyMineTypeAndLevel(int MineType, int Level)
		{
			if (mMineProductionDicDic.Count == 0)
			{
				if (mMineProductionDic.Count == 0)
				{
					LoadMineProduction();
				}
				InitMineProductionDicDic();
			}
			if (mMineProductionDicDic.ContainsKey(MineType) && mMineProductionDicDic[MineType] != null)
			{
				if (mMineProductionDicDic[MineType].ContainsKey(Level))
				{
					return mMineProductionDicDic[MineType][Level];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the Office row for OfficeID and Level, or null. The nested map is built from
		/// mOfficeDic through InitOfficeDicDic the first time it is found empty.
		/// </summary>
		public Office getOfficebyOfficeIDAndLevel(int OfficeID, int Level)
		{
			if (mOfficeDicDic.Count == 0)
			{
				if (mOfficeDic.Count == 0)
				{
					LoadOffice();
				}
				InitOfficeDicDic();
			}
			if (mOfficeDicDic.ContainsKey(OfficeID) && mOfficeDicDic[OfficeID] != null)
			{
				if (mOfficeDicDic[OfficeID].ContainsKey(Level))
				{
					return mOfficeDicDic[OfficeID][Level];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the OfficeType row keyed by Type1, then Type2. Swapping the arguments looks up a
		/// different inner map and can return a different row or null.
		/// </summary>
		public OfficeType getOfficeTypebyType1AndType2(int Type1, int Type2)
		{
			if (mOfficeTypeDicDic.Count == 0)
			{
				if (mOfficeTypeDic.Count == 0)
				{
					LoadOfficeType();
				}
				InitOfficeTypeDicDic();
			}
			if (mOfficeTypeDicDic.ContainsKey(Type1) && mOfficeTypeDicDic[Type1] != null)
			{
				if (mOfficeTypeDicDic[Type1].ContainsKey(Type2))
				{
					return mOfficeTypeDicDic[Type1][Type2];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the RelicsStrength row for Type and Level, or null. It uses the same
		/// empty-check, load, init and two-step lookup as the other getters.
		/// </summary>
		public RelicsStrength getRelicsStrengthbyTypeAndLevel(int Type, int Level)
		{
			if (mRelicsStrengthDicDic.Count == 0)
			{
				if (mRelicsStrengthDic.Count == 0)
				{
					LoadRelicsStrength();
				}
				InitRelicsStrengthDicDic();
			}
			if (mRelicsStrengthDicDic.ContainsKey(Type) && mRelicsStrengthDicDic[Type] != null)
			{
				if (mRelicsStrengthDicDic[Type].ContainsKey(Level))
				{
					return mRelicsStrengthDicDic[Type][Level];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the RelicsUpgrade row for RelicsId and RelicsLevel. Example: (3, 20) returns
		/// mRelicsUpgradeDicDic[3][20] when present, otherwise null.
		/// </summary>
		public RelicsUpgrade getRelicsUpgradebyRelicsIdAndRelicsLevel(int RelicsId, int RelicsLevel)
		{
			if (mRelicsUpgradeDicDic.Count == 0)
			{
				if (mRelicsUpgradeDic.Count == 0)
				{
					LoadRelicsUpgrade();
				}
				InitRelicsUpgradeDicDic();
			}
			if (mRelicsUpgradeDicDic.ContainsKey(RelicsId) && mRelicsUpgradeDicDic[RelicsId] != null)
			{
				if (mRelicsUpgradeDicDic[RelicsId].ContainsKey(RelicsLevel))
				{
					return mRelicsUpgradeDicDic[RelicsId][RelicsLevel];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the SevenDayShop row for Day and Index, or null. Day is the outer key, so all
		/// Index values for one day live in one inner map.
		/// </summary>
		public SevenDayShop getSevenDayShopbyDayAndIndex(int Day, int Index)
		{
			if (mSevenDayShopDicDic.Count == 0)
			{
				if (mSevenDayShopDic.Count == 0)
				{
					LoadSevenDayShop();
				}
				InitSevenDayShopDicDic();
			}
			if (mSevenDayShopDicDic.ContainsKey(Day) && mSevenDayShopDicDic[Day] != null)
			{
				if (mSevenDayShopDicDic[Day].ContainsKey(Index))
				{
					return mSevenDayShopDicDic[Day][Index];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the Shopitem row for ShopID and ShopItemID, or null. ShopItemID is looked up
		/// only within the inner map of the given ShopID, so the same ShopItemID under another
		/// ShopID is a separate entry.
		/// </summary>
		public Shopitem getShopitembyShopIDAndShopItemID(int ShopID, int ShopItemID)
		{
			if (mShopitemDicDic.Count == 0)
			{
				if (mShopitemDic.Count == 0)
				{
					LoadShopitem();
				}
				InitShopitemDicDic();
			}
			if (mShopitemDicDic.ContainsKey(ShopID) && mShopitemDicDic[ShopID] != null)
			{
				if (mShopitemDicDic[ShopID].ContainsKey(ShopItemID))
				{
					return mShopitemDicDic[ShopID][ShopItemID];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the SoulCost row keyed by CostType, then SkillLv, or null. It has the same key
		/// shape as the HeroGiftCost getter but reads its own maps, mSoulCostDic and
		/// mSoulCostDicDic.
		/// </summary>
		public SoulCost getSoulCostbyCostTypeAndSkillLv(int CostType, int SkillLv)
		{
			if (mSoulCostDicDic.Count == 0)
			{
				if (mSoulCostDic.Count == 0)
				{
					LoadSoulCost();
				}
				InitSoulCostDicDic();
			}
			if (mSoulCostDicDic.ContainsKey(CostType) && mSoulCostDicDic[CostType] != null)
			{
				if (mSoulCostDicDic[CostType].ContainsKey(SkillLv))
				{
					return mSoulCostDicDic[CostType][SkillLv];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the SoulSkill row for SkillID and SkillLv. The load and init run lazily on the
		/// first call that finds mSoulSkillDicDic empty.
		/// </summary>
		public SoulSkill getSoulSkillbySkillIDAndSkillLv(int SkillID, int SkillLv)
		{
			if (mSoulSkillDicDic.Count == 0)
			{
				if (mSoulSkillDic.Count == 0)
				{
					LoadSoulSkill();
				}
				InitSoulSkillDicDic();
			}
			if (mSoulSkillDicDic.ContainsKey(SkillID) && mSoulSkillDicDic[SkillID] != null)
			{
				if (mSoulSkillDicDic[SkillID].ContainsKey(SkillLv))
				{
					return mSoulSkillDicDic[SkillID][SkillLv];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the Talent row for TalentType and TalentLv, or null when the type has no inner
		/// map or the level is absent from it.
		/// </summary>
		public Talent getTalentbyTalentTypeAndTalentLv(int TalentType, int TalentLv)
		{
			if (mTalentDicDic.Count == 0)
			{
				if (mTalentDic.Count == 0)
				{
					LoadTalent();
				}
				InitTalentDicDic();
			}
			if (mTalentDicDic.ContainsKey(TalentType) && mTalentDicDic[TalentType] != null)
			{
				if (mTalentDicDic[TalentType].ContainsKey(TalentLv))
				{
					return mTalentDicDic[TalentType][TalentLv];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Returns the TeamChallengeReward row for LevelId and PlayerNum. Example: (12, 3) reads
		/// entry 3 of the inner map stored under level 12, or returns null if either key is absent.
		/// </summary>
		public TeamChallengeReward getTeamChallengeRewardbyLevelIdAndPlayerNum(int LevelId, int PlayerNum)
		{
			if (mTeamChallengeRewardDicDic.Count == 0)
			{
				if (mTeamChallengeRewardDic.Count == 0)
				{
					LoadTeamChallengeReward();
				}
				InitTeamChallengeRewardDicDic();
			}
			if (mTeamChallengeRewardDicDic.ContainsKey(LevelId) && mTeamChallengeRewardDicDic[LevelId] != null)
			{
				if (mTeamChallengeRewardDicDic[LevelId].ContainsKey(PlayerNum))
				{
					return mTeamChallengeRewardDicDic[LevelId][PlayerNum];
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Fills every table eagerly, then builds the nested maps. All Load calls come before any
		/// Init call, the same load-before-init order each getter follows. After this runs, any
		/// getter whose nested map is non-empty skips its lazy branch.
		/// </summary>
		public void LoadAll()
		{
			// The calls run in ordinal name order, with uppercase letters before lowercase. That
			// is why ShopReset precedes Shopitem and the lowercase Loadrelics comes last; a new
			// table fits into the list by the same rule.
			LoadASevenDayScoreAward();
			LoadASevenDayTask();
			LoadActiveReward();
			LoadActivity();
			LoadActivityBase();
			LoadActivityFight();
			LoadActivityOpen();
			LoadAllRank();
			LoadArena();
			LoadArenaBase();
			LoadArenaReward();
			LoadArenaTopReward();
			LoadArms();
			LoadArmsProp();
			LoadArmsSkill();
			LoadArtifact();
			LoadArtifactSlot();
			LoadArtifactStar();
			LoadArtifactStrengthen();
			LoadArtifactUpgrade();
			LoadArtifactWash();
			LoadAwake();
			LoadBackGift();
			LoadBackLogin();
			LoadBackPay();
			LoadBarbarian();
			LoadBarbarianBase();
			LoadBarbarianEvent();
			LoadBarbarianMonster();
			LoadBarbarianRank();
			LoadBarbarianTimesAward();
			LoadBossDrop();
			LoadBoxN();
			LoadBuffList();
			LoadCampActOpen();
			LoadCampBase();
			LoadCampBattlePersonalTask();
			LoadCampBattleSlot();
			LoadCampBattleSpot();
			LoadCampBattleSpotLine();
			LoadCampBattleTask();
			LoadCampBattleTaskOpen();
			LoadCampGrain();
			LoadCampMine();
			LoadCampMineProduction();
			LoadCampMineUnlock();
			LoadCampMineUpgrade();
			LoadCampOfficeRank();
			LoadCampOfficeRight();
			LoadCampReward();
			LoadCampRoleReward();
			LoadCampThrough();
			LoadCampThroughItem();
			LoadCampTurntable();
			LoadChannelBase();
			LoadChapter();
			LoadChatBase();
			LoadChatNotice();
			LoadCoin();
			LoadCoinLevel();
			LoadCoinPurchase();
			LoadCommitLike();
			LoadDailySumPayReward();
			LoadDailyTask();
			LoadDepreFactor();
			LoadDrawing();
			LoadDropbox();
			LoadEmail();
			LoadEquip();
			LoadEquipBase();
			LoadEquipCoinCost();
			LoadEquipMaterialGroup();
			LoadEquipRecycle();
			LoadErrorcode();
			LoadEventRecruit();
			LoadExchange();
			LoadExchangeBase();
			LoadFemaleFirstName();
			LoadFightBorn();
			LoadFightGuide();
			LoadFightSet();
			LoadForge();
			LoadForm();
			LoadFormRestrict();
			LoadFragConvert();
			LoadFunction();
			LoadFunctionOpen();
			LoadFund();
			LoadGem();
			LoadGemCellType();
			LoadGrowing();
			LoadGuideStep();
			LoadGuideSubStep();
			LoadGuildBase();
			LoadGuildBattleChat();
			LoadGuildBattleCity();
			LoadGuildBattlePersonRank();
			LoadGuildBattleRank();
			LoadGuildBattleSeverPersonRank();
			LoadGuildChapter();
			LoadGuildChapterFight();
			LoadGuildDungeon();
			LoadGuildDungeonAward();
			LoadGuildDungeonBoss();
			LoadGuildDungeonSpot();
			LoadGuildFlag();
			LoadGuildFlagLv();
			LoadGuildLog();
			LoadGuildLv();
			LoadGuildMember();
			LoadGuildQualifiction();
			LoadHero();
			LoadHeroBase();
			LoadHeroEvolution();
			LoadHeroEvolutionColor();
			LoadHeroExp();
			LoadHeroFetters();
			LoadHeroGift();
			LoadHeroGiftCost();
			LoadHeroGiftProp();
			LoadHeroGiftSkill();
			LoadHeroLabel();
			LoadHeroRecycle();
			LoadHeroSkin();
			LoadHeroSoul();
			LoadHeroSoulSec();
			LoadHeroStar();
			LoadHeroStarRecycle();
			LoadIntroduce();
			LoadItem();
			LoadKickOutReason();
			LoadLanguage();
			LoadLanguageCN();
			LoadLanguageEN();
			LoadLanguageJP();
			LoadLanguageKR();
			LoadLanguageTA();
			LoadLanguageVT();
			LoadLastName();
			LoadLegendRecruitRank();
			LoadLegendRecruitTimes();
			LoadLevelUpReward();
			LoadLoadingHero();
			LoadLoadingTips();
			LoadLoginActReward();
			LoadLoginLottery();
			LoadLoginLotteryBase();
			LoadLottery();
			LoadLotteryBase();
			LoadLuckyTurntable();
			LoadLuckyTurntableBase();
			LoadMaleFirstName();
			LoadMineBase();
			LoadMineProduction();
			LoadMineSpeed();
			LoadMineUnlock();
			LoadModelSound();
			LoadMonsterBase();
			LoadMonsterProperty();
			LoadMonsterStrength();
			LoadMounts();
			LoadMountsEquip();
			LoadMountsEquipment();
			LoadMountsStar();
			LoadMountsTrain();
			LoadMysticshop();
			LoadMysticshopRefreshCost();
			LoadNPC();
			LoadOffice();
			LoadOfficeBase();
			LoadOfficePrestigeLevel();
			LoadOfficeType();
			LoadParameters();
			LoadPay();
			LoadPeakArena();
			LoadPeakArenaAddTimesCost();
			LoadPeakArenaBase();
			LoadPeakArenaFormat();
			LoadPeakArenaMatch();
			LoadPeakArenaReward();
			LoadPlot();
			LoadPlotRole();
			LoadPowerSet();
			LoadPrologueSubtitle();
			LoadPromotionsBase();
			LoadPropTransformation();
			LoadPushMessages();
			LoadQuenchProp();
			LoadQuestionRank();
			LoadRanking();
			LoadRecruitBase();
			LoadRecruitShowList();
			LoadRelicsStrength();
			LoadRelicsTask();
			LoadRelicsUpgrade();
			LoadRising();
			LoadRoleAvatar();
			LoadRoleBase();
			LoadRoleExp();
			LoadRoleModel();
			LoadRoleNameBase();
			LoadRules();
			LoadRulesAward();
			LoadScene();
			LoadSevenDayShop();
			LoadSevenDayTask();
			LoadShareBase();
			LoadShieldWord();
			LoadShopReset();
			LoadShopitem();
			LoadShopturn();
			LoadSignPay();
			LoadSignReward();
			LoadSkill();
			LoadSkillBase();
			LoadSkillElement();
			LoadSkillGift();
			LoadSkillPoint();
			LoadSkillSound();
			LoadSkillTree();
			LoadSkin();
			LoadSnowmanBase();
			LoadSnowmanQuestion();
			LoadSoulCost();
			LoadSoulSkill();
			LoadSound();
			LoadSoundGroup();
			LoadSpeBase();
			LoadSpeRefCost();
			LoadSpiritPurchase();
			LoadStaminaPurchase();
			LoadStaminaReward();
			LoadStarCondition();
			LoadSysSwitch();
			LoadTalent();
			LoadTalentBase();
			LoadTalentDrawChooseItem();
			LoadTalentDrawFirst();
			LoadTalentSkill();
			LoadTask();
			LoadTaskType();
			LoadTeamChallengeLevel();
			LoadTeamChallengeLevelSearch();
			LoadTeamChallengeMonster();
			LoadTeamChallengePrecious();
			LoadTeamChallengeReward();
			LoadToolResult();
			LoadTopCupReward();
			LoadTower();
			LoadTowerAward();
			LoadTowerNormalAward();
			LoadTrialBase();
			LoadTrialRebornCost();
			LoadTrialmove();
			LoadUpgrade();
			LoadVip();
			LoadVipBase();
			LoadVipCount();
			LoadVipGift();
			LoadVipMounts();
			LoadVipShow();
			LoadWeather();
			LoadWorldBoss();
			LoadWorldBossBase();
			LoadWorldBossCity();
			LoadWorldBossLevel();
			LoadWorldBossLevelRewardShow();
			LoadWorldBossRankReward();
			Loadrelics();
			// The 25 Init calls start only after every Load call above has run, and they keep the
			// same ordinal order as the Load list.
			InitArmsDicDic();
			InitArmsPropDicDic();
			InitArtifactStarDicDic();
			InitArtifactStrengthenDicDic();
			InitAwakeDicDic();
			InitCampThroughItemDicDic();
			InitHeroExpDicDic();
			InitHeroFettersDicDic();
			InitHeroGiftCostDicDic();
			InitHeroGiftSkillDicDic();
			InitHeroSoulSecDicDic();
			InitHeroStarDicDic();
			InitHeroStarRecycleDicDic();
			InitIntroduceDicDic();
			InitMineProductionDicDic();
			InitOfficeDicDic();
			InitOfficeTypeDicDic();
			InitRelicsStrengthDicDic();
			InitRelicsUpgradeDicDic();
			InitSevenDayShopDicDic();
			InitShopitemDicDic();
			InitSoulCostDicDic();
			InitSoulSkillDicDic();
			InitTalentDicDic();
			InitTeamChallengeRewardDicDic();
		}

		/// <summary>
		/// Calls one SelfSerialize method per table, in the same order as the Load list in LoadAll.
		/// Nothing here catches exceptions, so a failure in one call stops the calls after it, and
		/// files written by earlier calls stay on disk.
		/// </summary>
		public void SelfSerializeAll()
		{
			SelfSerializeASevenDayScoreAward();
			SelfSerializeASevenDayTask();
			SelfSerializeActiveReward();
			SelfSerializeActivity();
			SelfSerializeActivityBase();
			SelfSerializeActivityFight();
			SelfSerializeActivityOpen();
			SelfSerializeAllRank();
			SelfSerializeArena();
			SelfSerializeArenaBase();
			SelfSerializeArenaReward();
			SelfSerializeArenaTopReward();
			SelfSerializeArms();
			SelfSerializeArmsProp();
			SelfSerializeArmsSkill();
			SelfSerializeArtifact();
			SelfSerializeArtifactSlot();
			SelfSerializeArtifactStar();
			SelfSerializeArtifactStrengthen();
			SelfSerializeArtifactUpgrade();
			SelfSerializeArtifactWash();
			SelfSerializeAwake();
			SelfSerializeBackGift();
			SelfSerializeBackLogin();
			SelfSerializeBackPay();
			SelfSerializeBarbarian();
			SelfSerializeBarbarianBase();
			SelfSerializeBarbarianEvent();
			SelfSerializeBarbarianMonster();
			SelfSerializeBarbarianRank();
			SelfSerializeBarbarianTimesAward();
			SelfSerializeBossDrop();
			SelfSerializeBoxN();
			SelfSerializeBuffList();
			SelfSerializeCampActOpen();
			SelfSerializeCampBase();
			SelfSerializeCampBattlePersonalTask();
			SelfSerializeCampBattleSlot();
			SelfSerializeCampBattleSpot();
			SelfSerializeCampBattleSpotLine();
			SelfSerializeCampBattleTask();
			SelfSerializeCampBattleTaskOpen();
			SelfSerializeCampGrain();
			SelfSerializeCampMine();
			SelfSerializeCampMineProduction();
			SelfSerializeCampMineUnlock();
			SelfSerializeCampMineUpgrade();
			SelfSerializeCampOfficeRank();
			SelfSerializeCampOfficeRight();
			SelfSerializeCampReward();
			SelfSerializeCampRoleReward();
			SelfSerializeCampThrough();
			SelfSerializeCampThroughItem();
			SelfSerializeCampTurntable();
			SelfSerializeChannelBase();
			SelfSerializeChapter();
			SelfSerializeChatBase();
			SelfSerializeChatNotice();
			SelfSerializeCoin();
			SelfSerializeCoinLevel();
			SelfSerializeCoinPurchase();
			SelfSerializeCommitLike();
			SelfSerializeDailySumPayReward();
			SelfSerializeDailyTask();
			SelfSerializeDepreFactor();
			SelfSerializeDrawing();
			SelfSerializeDropbox();
			SelfSerializeEmail();
			SelfSerializeEquip();
			SelfSerializeEquipBase();
			SelfSerializeEquipCoinCost();
			SelfSerializeEquipMaterialGroup();
			SelfSerializeEquipRecycle();
			SelfSerializeErrorcode();
			SelfSerializeEventRecruit();
			SelfSerializeExchange();
			SelfSerializeExchangeBase();
			SelfSerializeFemaleFirstName();
			SelfSerializeFightBorn();
			SelfSerializeFightGuide();
			SelfSerializeFightSet();
			SelfSerializeForge();
			SelfSerializeForm();
			SelfSerializeFormRestrict();
			SelfSerializeFragConvert();
			SelfSerializeFunction();
			SelfSerializeFunctionOpen();
			SelfSerializeFund();
			SelfSerializeGem();
			SelfSerializeGemCellType();
			SelfSerializeGrowing();
			SelfSerializeGuideStep();
			SelfSerializeGuideSubStep();
			SelfSerializeGuildBase();
			SelfSerializeGuildBattleChat();
			SelfSerializeGuildBattleCity();
			SelfSerializeGuildBattlePersonRank();
			SelfSerializeGuildBattleRank();
			SelfSerializeGuildBattleSeverPersonRank();
			SelfSerializeGuildChapter();
			SelfSerializeGuildChapterFight();
			SelfSerializeGuildDungeon();
			SelfSerializeGuildDungeonAward();
			SelfSerializeGuildDungeonBoss();
			SelfSerializeGuildDungeonSpot();
			SelfSerializeGuildFlag();
			SelfSerializeGuildFlagLv();
			SelfSerializeGuildLog();
			SelfSerializeGuildLv();
			SelfSerializeGuildMember();
			SelfSerializeGuildQualifiction();
			SelfSerializeHero();
			SelfSerializeHeroBase();
			SelfSerializeHeroEvolution();
			SelfSerializeHeroEvolutionColor();
			SelfSerializeHeroExp();
			SelfSerializeHeroFetters();
			SelfSerializeHeroGift();
			SelfSerializeHeroGiftCost();
			SelfSerializeHeroGiftProp();
			SelfSerializeHeroGiftSkill();
			SelfSerializeHeroLabel();
			SelfSerializeHeroRecycle();
			SelfSerializeHeroSkin();
			SelfSerializeHeroSoul();
			SelfSerializeHeroSoulSec();
			SelfSerializeHeroStar();
			SelfSerializeHeroStarRecycle();
			SelfSerializeIntroduce();
			SelfSerializeItem();
			SelfSerializeKickOutReason();
			SelfSerializeLanguage();
			SelfSerializeLanguageCN();
			SelfSerializeLanguageEN();
			SelfSerializeLanguageJP();
			SelfSerializeLanguageKR();
			SelfSerializeLanguageTA();
			SelfSerializeLanguageVT();
			SelfSerializeLastName();
			SelfSerializeLegendRecruitRank();
			SelfSerializeLegendRecruitTimes();
			SelfSerializeLevelUpReward();
			SelfSerializeLoadingHero();
			SelfSerializeLoadingTips();
			SelfSerializeLoginActReward();
			SelfSerializeLoginLottery();
			SelfSerializeLoginLotteryBase();
			SelfSerializeLottery();
			SelfSerializeLotteryBase();
			SelfSerializeLuckyTurntable();
			SelfSerializeLuckyTurntableBase();
			SelfSerializeMaleFirstName();
			SelfSerializeMineBase();
			SelfSerializeMineProduction();
			SelfSerializeMineSpeed();
			SelfSerializeMineUnlock();
			SelfSerializeModelSound();
			SelfSerializeMonsterBase();
			SelfSerializeMonsterProperty();
			SelfSerializeMonsterStrength();
			SelfSerializeMounts();
			SelfSerializeMountsEquip();
			SelfSerializeMountsEquipment();
			SelfSerializeMountsStar();
			SelfSerializeMountsTrain();
			SelfSerializeMysticshop();
			SelfSerializeMysticshopRefreshCost();
			SelfSerializeNPC();
			SelfSerializeOffice();
			SelfSerializeOfficeBase();
			SelfSerializeOfficePrestigeLevel();
			SelfSerializeOfficeType();
			SelfSerializeParameters();
			SelfSerializePay();
			SelfSerializePeakArena();
			SelfSerializePeakArenaAddTimesCost();
			SelfSerializePeakArenaBase();
			SelfSerializePeakArenaFormat();
			SelfSerializePeakArenaMatch();
			SelfSerializePeakArenaReward();
			SelfSerializePlot();
			SelfSerializePlotRole();
			SelfSerializePowerSet();
			SelfSerializePrologueSubtitle();
			SelfSerializePromotionsBase();
			SelfSerializePropTransformation();
			SelfSerializePushMessages();
			SelfSerializeQuenchProp();
			SelfSerializeQuestionRank();
			SelfSerializeRanking();
			SelfSerializeRecruitBase();
			SelfSerializeRecruitShowList();
			SelfSerializeRelicsStrength();
			SelfSerializeRelicsTask();
			SelfSerializeRelicsUpgrade();
			SelfSerializeRising();
			SelfSerializeRoleAvatar();
			SelfSerializeRoleBase();
			SelfSerializeRoleExp();
			SelfSerializeRoleModel();
			SelfSerializeRoleNameBase();
			SelfSerializeRules();
			SelfSerializeRulesAward();
			SelfSerializeScene();
			SelfSerializeSevenDayShop();
			SelfSerializeSevenDayTask();
			SelfSerializeShareBase();
			SelfSerializeShieldWord();
			SelfSerializeShopReset();
			SelfSerializeShopitem();
			SelfSerializeShopturn();
			SelfSerializeSignPay();
			SelfSerializeSignReward();
			SelfSerializeSkill();
			SelfSerializeSkillBase();
			SelfSerializeSkillElement();
			SelfSerializeSkillGift();
			SelfSerializeSkillPoint();
			SelfSerializeSkillSound();
			SelfSerializeSkillTree();
			SelfSerializeSkin();
			SelfSerializeSnowmanBase();
			SelfSerializeSnowmanQuestion();
			SelfSerializeSoulCost();
			SelfSerializeSoulSkill();
			SelfSerializeSound();
			SelfSerializeSoundGroup();
			SelfSerializeSpeBase();
			SelfSerializeSpeRefCost();
			SelfSerializeSpiritPurchase();
			SelfSerializeStaminaPurchase();
			SelfSerializeStaminaReward();
			SelfSerializeStarCondition();
			SelfSerializeSysSwitch();
			SelfSerializeTalent();
			SelfSerializeTalentBase();
			SelfSerializeTalentDrawChooseItem();
			SelfSerializeTalentDrawFirst();
			SelfSerializeTalentSkill();
			SelfSerializeTask();
			SelfSerializeTaskType();
			SelfSerializeTeamChallengeLevel();
			SelfSerializeTeamChallengeLevelSearch();
			SelfSerializeTeamChallengeMonster();
			SelfSerializeTeamChallengePrecious();
			SelfSerializeTeamChallengeReward();
			SelfSerializeToolResult();
			SelfSerializeTopCupReward();
			SelfSerializeTower();
			SelfSerializeTowerAward();
			SelfSerializeTowerNormalAward();
			SelfSerializeTrialBase();
			SelfSerializeTrialRebornCost();
			SelfSerializeTrialmove();
			SelfSerializeUpgrade();
			SelfSerializeVip();
			SelfSerializeVipBase();
			SelfSerializeVipCount();
			SelfSerializeVipGift();
			SelfSerializeVipMounts();
			SelfSerializeVipShow();
			SelfSerializeWeather();
			SelfSerializeWorldBoss();
			SelfSerializeWorldBossBase();
			SelfSerializeWorldBossCity();
			SelfSerializeWorldBossLevel();
			SelfSerializeWorldBossLevelRewardShow();
			SelfSerializeWorldBossRankReward();
			SelfSerializerelics();
		}

		/// <summary>
		/// Writes listASevenDayScoreAward to ASevenDayScoreAward.pro in the directory given by
		/// CheckDBTempDir. The list is read through instance.dbStoreList, not through this object's
		/// own fields.
		/// </summary>
		public void SelfSerializeASevenDayScoreAward()
		{
			// The file path is built by plain concatenation with a forward slash. For example, a
			// dir of tmp gives tmp/ASevenDayScoreAward.pro.
			string dir = CheckDBTempDir();
			// FileMode.Create makes a new file or truncates an existing one, so each run replaces
			// the earlier output instead of appending to it.
			FileStream fStream = File.Open(dir + "/ASevenDayScoreAward.pro", FileMode.Create);
			// CommonFunc.GetMSGStream turns the list into a memory stream, and the file receives
			// exactly those bytes.
			MemoryStream stream = CommonFunc.GetMSGStream(instance.dbStoreList.listASevenDayScoreAward);
			// ToArray copies the stream's whole contents from the start, whatever its current
			// position, so no rewind is needed before the write.
			byte[] buffer = stream.ToArray();
			fStream.Write(buffer, 0, buffer.Length);
			// Both streams are closed after the single write; closing the FileStream flushes its
			// buffered bytes to the file.
			stream.Close();
			fStream.Close();
			stream = null;
			fStream = null;
		}
	}
}
