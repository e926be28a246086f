/*
 * Exposes one accessor per configuration table, each returning that table's rows in a dictionary
 * keyed by an int id or, for CommitLike and the Language group, by a string. Every accessor tests
 * its own backing dictionary and calls the matching Load method only while that dictionary is
 * empty, so a table is read on first use rather than up front. The accessors share no state with
 * one another: each reads, possibly loads, and returns only its own field, so tables load
 * independently and in whatever order callers first ask for them. A static field of type DBStoreEx
 * is also declared and shared by the whole class.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SanGuo.DB
{
	public partial class DBStore
	{	
			/// <summary>
			/// Static, so one value is shared by every DBStore object rather than held per object;
			/// it starts as null and none of these accessors assigns or reads it, so code that uses
			/// it must handle null until something sets it.
			/// </summary>
			public static DBStoreEx instance = null;
			
			/// <summary>
			/// First call finds mASevenDayScoreAwardDic empty, runs LoadASevenDayScoreAward, then
			/// returns the field. Trace: if that load adds 30 rows, Count becomes 30, and every
			/// later call sees 30, skips the load and returns the same dictionary at once.
			/// </summary>
			public Dictionary<int, ASevenDayScoreAward> ASevenDayScoreAwardDic()
			{
					// The test reads Count rather than checking for null, so
					// mASevenDayScoreAwardDic must already refer to a dictionary before the first
					// call; were it null, this line would throw NullReferenceException instead of
					// loading.
					if (mASevenDayScoreAwardDic.Count == 0) 
					{
						// Whatever the load leaves in the field is what the caller receives. If
						// the load throws, the exception reaches the caller unchanged, and if no
						// row was added before the throw, Count is still 0, so the next call tries
						// the load again.
						LoadASevenDayScoreAward();
					}

					// The field itself is returned, not a copy, so any Add, Remove or Clear a
					// caller performs changes the table for every other caller of this accessor.
					return mASevenDayScoreAwardDic;
			}
			/// <summary>
			/// Same empty-then-load pattern, but touching only mASevenDayTaskDic, so reading
			/// ASevenDayScoreAwardDic above does not load this table, and the reverse.
			/// </summary>
			public Dictionary<int, ASevenDayTask> ASevenDayTaskDic()
			{
					// A table whose load yields zero rows never gets past this check: Count stays
					// 0, so LoadASevenDayTask runs again on every call to this accessor.
					if (mASevenDayTaskDic.Count == 0) 
					{
						LoadASevenDayTask();
					}

					return mASevenDayTaskDic;
			}
			/// <summary>
			/// Keys are int ids. Looking up an id that the loaded table lacks with the indexer
			/// throws KeyNotFoundException, so callers that may miss should use TryGetValue or
			/// ContainsKey on the returned dictionary.
			/// </summary>
			public Dictionary<int, ActiveReward> ActiveRewardDic()
			{
					if (mActiveRewardDic.Count == 0) 
					{
						LoadActiveReward();
					}

					return mActiveRewardDic;
			}
			/// <summary>
			/// The first call to ActivityDic carries the whole cost of LoadActivity; later calls
			/// cost only the Count read, which is constant time for Dictionary.
			/// </summary>
			public Dictionary<int, Activity> ActivityDic()
			{
					if (mActivityDic.Count == 0) 
					{
						LoadActivity();
					}

					return mActivityDic;
			}
			public Dictionary<int, ActivityBase> ActivityBaseDic()
			{
					// If anything clears mActivityBaseDic, for example through the reference this
					// accessor hands out, the next call sees Count 0 and runs LoadActivityBase
					// again, which is one way to force a reload.
					if (mActivityBaseDic.Count == 0) 
					{
						LoadActivityBase();
					}

					return mActivityBaseDic;
			}
			public Dictionary<int, ActivityFight> ActivityFightDic()
			{
					// If LoadActivityFight adds some rows and then throws, Count is already above
					// 0, so later calls skip the load and return the partly filled dictionary as
					// if it were complete.
					if (mActivityFightDic.Count == 0) 
					{
						LoadActivityFight();
					}

					return mActivityFightDic;
			}
			public Dictionary<int, ActivityOpen> ActivityOpenDic()
			{
					if (mActivityOpenDic.Count == 0) 
					{
						LoadActivityOpen();
					}

					return mActivityOpenDic;
			}
			/// <summary>
			/// AllRankDic and its neighbours differ only in the field and load method they name.
			/// When adding a table, both names must match it, since a mismatched pair would load
			/// one table and return another's field.
			/// </summary>
			public Dictionary<int, AllRank> AllRankDic()
			{
					if (mAllRankDic.Count == 0) 
					{
						LoadAllRank();
					}

					return mAllRankDic;
			}
			/// <summary>
			/// Trace for ArenaDic: on call one, Count is 0, so LoadArena runs and fills, say, 5
			/// entries; on call two, Count is 5, the condition is false, and the same five-entry
			/// dictionary is returned without reloading.
			/// </summary>
			public Dictionary<int, Arena> ArenaDic()
			{
					if (mArenaDic.Count == 0) 
					{
						LoadArena();
					}

					return mArenaDic;
			}
			public Dictionary<int, ArenaBase> ArenaBaseDic()
			{
					if (mArenaBaseDic.Count == 0) 
					{
						LoadArenaBase();
					}

					return mArenaBaseDic;
			}
			/// <summary>
			/// Enumerating the returned dictionary while other code adds or removes entries in it
			/// throws InvalidOperationException, because the same instance is shared by all callers
			/// of ArenaRewardDic.
			/// </summary>
			public Dictionary<int, ArenaReward> ArenaRewardDic()
			{
					if (mArenaRewardDic.Count == 0) 
					{
						LoadArenaReward();
					}

					return mArenaRewardDic;
			}
			public Dictionary<int, ArenaTopReward> ArenaTopRewardDic()
			{
					if (mArenaTopRewardDic.Count == 0) 
					{
						LoadArenaTopReward();
					}

					return mArenaTopRewardDic;
			}
			/// <summary>
			/// ArmsDic, ArmsPropDic and ArmsSkillDic each keep their own field, so one of them can
			/// be loaded and in use while the others are still empty.
			/// </summary>
			public Dictionary<int, Arms> ArmsDic()
			{
					if (mArmsDic.Count == 0) 
					{
						LoadArms();
					}

					return mArmsDic;
			}
			public Dictionary<int, ArmsProp> ArmsPropDic()
			{
					if (mArmsPropDic.Count == 0) 
					{
						LoadArmsProp();
					}

					return mArmsPropDic;
			}
			public Dictionary<int, ArmsSkill> ArmsSkillDic()
			{
					if (mArmsSkillDic.Count == 0) 
					{
						LoadArmsSkill();
					}

					return mArmsSkillDic;
			}
			/// <summary>
			/// Each Artifact accessor from ArtifactDic through ArtifactWashDic loads only its own
			/// table; none triggers a load of another, so a caller that needs several must call
			/// each accessor.
			/// </summary>
			public Dictionary<int, Artifact> ArtifactDic()
			{
					if (mArtifactDic.Count == 0) 
					{
						LoadArtifact();
					}

					return mArtifactDic;
			}
			public Dictionary<int, ArtifactSlot> ArtifactSlotDic()
			{
					if (mArtifactSlotDic.Count == 0) 
					{
						LoadArtifactSlot();
					}

					return mArtifactSlotDic;
			}
			public Dictionary<int, ArtifactStar> ArtifactStarDic()
			{
					if (mArtifactStarDic.Count == 0) 
					{
						LoadArtifactStar();
					}

					return mArtifactStarDic;
			}
			public Dictionary<int, ArtifactStrengthen> ArtifactStrengthenDic()
			{
					if (mArtifactStrengthenDic.Count == 0) 
					{
						LoadArtifactStrengthen();
					}

					return mArtifactStrengthenDic;
			}
			public Dictionary<int, ArtifactUpgrade> ArtifactUpgradeDic()
			{
					if (mArtifactUpgradeDic.Count == 0) 
					{
						LoadArtifactUpgrade();
					}

					return mArtifactUpgradeDic;
			}
			public Dictionary<int, ArtifactWash> ArtifactWashDic()
			{
					if (mArtifactWashDic.Count == 0) 
					{
						LoadArtifactWash();
					}

					return mArtifactWashDic;
			}
			/// <summary>
			/// Count here counts distinct keys, because a Dictionary cannot hold two entries with
			/// one key; a load that writes the same id twice leaves one entry for it through the
			/// indexer, or throws if it uses Add.
			/// </summary>
			public Dictionary<int, Awake> AwakeDic()
			{
					if (mAwakeDic.Count == 0) 
					{
						LoadAwake();
					}

					return mAwakeDic;
			}
			/// <summary>
			/// BackGiftDic, BackLoginDic and BackPayDic are independent. An empty BackLogin table
			/// makes only BackLoginDic re-run its load on each call, while the other two stay
			/// cached.
			/// </summary>
			public Dictionary<int, BackGift> BackGiftDic()
			{
					if (mBackGiftDic.Count == 0) 
					{
						LoadBackGift();
					}

					return mBackGiftDic;
			}
			public Dictionary<int, BackLogin> BackLoginDic()
			{
					if (mBackLoginDic.Count == 0) 
					{
						LoadBackLogin();
					}

					return mBackLoginDic;
			}
			public Dictionary<int, BackPay> BackPayDic()
			{
					if (mBackPayDic.Count == 0) 
					{
						LoadBackPay();
					}

					return mBackPayDic;
			}
			/// <summary>
			/// The same lazy rule applies to mBarbarianDic: the load happens on the first call that
			/// finds it empty, not at startup, so the first caller on a time-sensitive path pays
			/// for it.
			/// </summary>
			public Dictionary<int, Barbarian> BarbarianDic()
			{
					if (mBarbarianDic.Count == 0) 
					{
						LoadBarbarian();
					}

					return mBarbarianDic;
			}
			public Dictionary<int, BarbarianBase> BarbarianBaseDic()
			{
					if (mBarbarianBaseDic.Count == 0) 
					{
						LoadBarbarianBase();
					}

					return mBarbarianBaseDic;
			}
			public Dictionary<int, BarbarianEvent> BarbarianEventDic()
			{
					if (mBarbarianEventDic.Count == 0) 
					{
						LoadBarbarianEvent();
					}

					return mBarbarianEventDic;
			}
			public Dictionary<int, BarbarianMonster> BarbarianMonsterDic()
			{
					if (mBarbarianMonsterDic.Count == 0) 
					{
						LoadBarbarianMonster();
					}

					return mBarbarianMonsterDic;
			}
			public Dictionary<int, BarbarianRank> BarbarianRankDic()
			{
					if (mBarbarianRankDic.Count == 0) 
					{
						LoadBarbarianRank();
					}

					return mBarbarianRankDic;
			}
			public Dictionary<int, BarbarianTimesAward> BarbarianTimesAwardDic()
			{
					if (mBarbarianTimesAwardDic.Count == 0) 
					{
						LoadBarbarianTimesAward();
					}

					return mBarbarianTimesAwardDic;
			}
			/// <summary>
			/// The value returned is exactly mBossDropDic after the optional load. No filtering or
			/// sorting happens, so iteration order is the dictionary's own, which Dictionary does
			/// not guarantee.
			/// </summary>
			public Dictionary<int, BossDrop> BossDropDic()
			{
					if (mBossDropDic.Count == 0) 
					{
						LoadBossDrop();
					}

					return mBossDropDic;
			}
			public Dictionary<int, BoxN> BoxNDic()
			{
					if (mBoxNDic.Count == 0) 
					{
						LoadBoxN();
					}

					return mBoxNDic;
			}
			public Dictionary<int, BuffList> BuffListDic()
			{
					if (mBuffListDic.Count == 0) 
					{
						LoadBuffList();
					}

					return mBuffListDic;
			}
			/// <summary>
			/// CampActOpenDic begins the Camp accessors. Each Camp table below is loaded on its own
			/// first empty check, so their load order follows the order in which callers first ask
			/// for them.
			/// </summary>
			public Dictionary<int, CampActOpen> CampActOpenDic()
			{
					if (mCampActOpenDic.Count == 0) 
					{
						LoadCampActOpen();
					}

					return mCampActOpenDic;
			}
			public Dictionary<int, CampBase> CampBaseDic()
			{
					if (mCampBaseDic.Count == 0) 
					{
						LoadCampBase();
					}

					return mCampBaseDic;
			}
			/// <summary>
			/// Until CampBattlePersonalTaskDic is called at least once, mCampBattlePersonalTaskDic
			/// keeps whatever it already held, so code that reads the field directly rather than
			/// through this accessor may see it empty.
			/// </summary>
			public Dictionary<int, CampBattlePersonalTask> CampBattlePersonalTaskDic()
			{
					if (mCampBattlePersonalTaskDic.Count == 0) 
					{
						LoadCampBattlePersonalTask();
					}

					return mCampBattlePersonalTaskDic;
			}
			public Dictionary<int, CampBattleSlot> CampBattleSlotDic()
			{
					if (mCampBattleSlotDic.Count == 0) 
					{
						LoadCampBattleSlot();
					}

					return mCampBattleSlotDic;
			}
			public Dictionary<int, CampBattleSpot> CampBattleSpotDic()
			{
					if (mCampBattleSpotDic.Count == 0) 
					{
						LoadCampBattleSpot();
					}

					return mCampBattleSpotDic;
			}
			public Dictionary<int, CampBattleSpotLine> CampBattleSpotLineDic()
			{
					if (mCampBattleSpotLineDic.Count == 0) 
					{
						LoadCampBattleSpotLine();
					}

					return mCampBattleSpotLineDic;
			}
			public Dictionary<int, CampBattleTask> CampBattleTaskDic()
			{
					if (mCampBattleTaskDic.Count == 0) 
					{
						LoadCampBattleTask();
					}

					return mCampBattleTaskDic;
			}
			public Dictionary<int, CampBattleTaskOpen> CampBattleTaskOpenDic()
			{
					if (mCampBattleTaskOpenDic.Count == 0) 
					{
						LoadCampBattleTaskOpen();
					}

					return mCampBattleTaskOpenDic;
			}
			public Dictionary<int, CampGrain> CampGrainDic()
			{
					if (mCampGrainDic.Count == 0) 
					{
						LoadCampGrain();
					}

					return mCampGrainDic;
			}
			/// <summary>
			/// The four CampMine accessors are separate: a caller that needs unlock and upgrade
			/// rows must call CampMineUnlockDic and CampMineUpgradeDic, because CampMineDic loads
			/// neither.
			/// </summary>
			public Dictionary<int, CampMine> CampMineDic()
			{
					if (mCampMineDic.Count == 0) 
					{
						LoadCampMine();
					}

					return mCampMineDic;
			}
			public Dictionary<int, CampMineProduction> CampMineProductionDic()
			{
					if (mCampMineProductionDic.Count == 0) 
					{
						LoadCampMineProduction();
					}

					return mCampMineProductionDic;
			}
			public Dictionary<int, CampMineUnlock> CampMineUnlockDic()
			{
					if (mCampMineUnlockDic.Count == 0) 
					{
						LoadCampMineUnlock();
					}

					return mCampMineUnlockDic;
			}
			public Dictionary<int, CampMineUpgrade> CampMineUpgradeDic()
			{
					if (mCampMineUpgradeDic.Count == 0) 
					{
						LoadCampMineUpgrade();
					}

					return mCampMineUpgradeDic;
			}
			public Dictionary<int, CampOfficeRank> CampOfficeRankDic()
			{
					if (mCampOfficeRankDic.Count == 0) 
					{
						LoadCampOfficeRank();
					}

					return mCampOfficeRankDic;
			}
			public Dictionary<int, CampOfficeRight> CampOfficeRightDic()
			{
					if (mCampOfficeRightDic.Count == 0) 
					{
						LoadCampOfficeRight();
					}

					return mCampOfficeRightDic;
			}
			public Dictionary<int, CampReward> CampRewardDic()
			{
					if (mCampRewardDic.Count == 0) 
					{
						LoadCampReward();
					}

					return mCampRewardDic;
			}
			public Dictionary<int, CampRoleReward> CampRoleRewardDic()
			{
					if (mCampRoleRewardDic.Count == 0) 
					{
						LoadCampRoleReward();
					}

					return mCampRoleRewardDic;
			}
			public Dictionary<int, CampThrough> CampThroughDic()
			{
					if (mCampThroughDic.Count == 0) 
					{
						LoadCampThrough();
					}

					return mCampThroughDic;
			}
			public Dictionary<int, CampThroughItem> CampThroughItemDic()
			{
					if (mCampThroughItemDic.Count == 0) 
					{
						LoadCampThroughItem();
					}

					return mCampThroughItemDic;
			}
			public Dictionary<int, CampTurntable> CampTurntableDic()
			{
					if (mCampTurntableDic.Count == 0) 
					{
						LoadCampTurntable();
					}

					return mCampTurntableDic;
			}
			/// <summary>
			/// A lookup for a key that is absent after the load fails rather than triggering
			/// another load, because only Count is checked here, never whether a given key exists.
			/// </summary>
			public Dictionary<int, ChannelBase> ChannelBaseDic()
			{
					if (mChannelBaseDic.Count == 0) 
					{
						LoadChannelBase();
					}

					return mChannelBaseDic;
			}
			public Dictionary<int, Chapter> ChapterDic()
			{
					if (mChapterDic.Count == 0) 
					{
						LoadChapter();
					}

					return mChapterDic;
			}
			public Dictionary<int, ChatBase> ChatBaseDic()
			{
					if (mChatBaseDic.Count == 0) 
					{
						LoadChatBase();
					}

					return mChatBaseDic;
			}
			public Dictionary<int, ChatNotice> ChatNoticeDic()
			{
					if (mChatNoticeDic.Count == 0) 
					{
						LoadChatNotice();
					}

					return mChatNoticeDic;
			}
			/// <summary>
			/// CoinDic, CoinLevelDic and CoinPurchaseDic share no field, so a load failure in one
			/// leaves the other two usable.
			/// </summary>
			public Dictionary<int, Coin> CoinDic()
			{
					if (mCoinDic.Count == 0) 
					{
						LoadCoin();
					}

					return mCoinDic;
			}
			public Dictionary<int, CoinLevel> CoinLevelDic()
			{
					if (mCoinLevelDic.Count == 0) 
					{
						LoadCoinLevel();
					}

					return mCoinLevelDic;
			}
			public Dictionary<int, CoinPurchase> CoinPurchaseDic()
			{
					if (mCoinPurchaseDic.Count == 0) 
					{
						LoadCoinPurchase();
					}

					return mCoinPurchaseDic;
			}
			/// <summary>
			/// Unlike the int-keyed tables above, this one is keyed by string, so callers look rows
			/// up by text rather than by number, and a null key throws ArgumentNullException on
			/// lookup.
			/// </summary>
			public Dictionary<string, CommitLike> CommitLikeDic()
			{
					if (mCommitLikeDic.Count == 0) 
					{
						LoadCommitLike();
					}

					return mCommitLikeDic;
			}
			public Dictionary<int, DailySumPayReward> DailySumPayRewardDic()
			{
					if (mDailySumPayRewardDic.Count == 0) 
					{
						LoadDailySumPayReward();
					}

					return mDailySumPayRewardDic;
			}
			public Dictionary<int, DailyTask> DailyTaskDic()
			{
					if (mDailyTaskDic.Count == 0) 
					{
						LoadDailyTask();
					}

					return mDailyTaskDic;
			}
			public Dictionary<int, DepreFactor> DepreFactorDic()
			{
					if (mDepreFactorDic.Count == 0) 
					{
						LoadDepreFactor();
					}

					return mDepreFactorDic;
			}
			public Dictionary<int, Drawing> DrawingDic()
			{
					if (mDrawingDic.Count == 0) 
					{
						LoadDrawing();
					}

					return mDrawingDic;
			}
			public Dictionary<int, Dropbox> DropboxDic()
			{
					if (mDropboxDic.Count == 0) 
					{
						LoadDropbox();
					}

					return mDropboxDic;
			}
			public Dictionary<int, Email> EmailDic()
			{
					if (mEmailDic.Count == 0) 
					{
						LoadEmail();
					}

					return mEmailDic;
			}
			public Dictionary<int, Equip> EquipDic()
			{
					if (mEquipDic.Count == 0) 
					{
						LoadEquip();
					}

					return mEquipDic;
			}
			public Dictionary<int, EquipBase> EquipBaseDic()
			{
					if (mEquipBaseDic.Count == 0) 
					{
						LoadEquipBase();
					}

					return mEquipBaseDic;
			}
			public Dictionary<int, EquipCoinCost> EquipCoinCostDic()
			{
					if (mEquipCoinCostDic.Count == 0) 
					{
						LoadEquipCoinCost();
					}

					return mEquipCoinCostDic;
			}
			public Dictionary<int, EquipMaterialGroup> EquipMaterialGroupDic()
			{
					if (mEquipMaterialGroupDic.Count == 0) 
					{
						LoadEquipMaterialGroup();
					}

					return mEquipMaterialGroupDic;
			}
			public Dictionary<int, EquipRecycle> EquipRecycleDic()
			{
					if (mEquipRecycleDic.Count == 0) 
					{
						LoadEquipRecycle();
					}

					return mEquipRecycleDic;
			}
			/// <summary>
			/// ErrorcodeDic is lazy like the rest, so the first lookup of an error row triggers the
			/// load; if that load fails before adding anything, no rows are cached and the failure
			/// surfaces to whoever asked first.
			/// </summary>
			public Dictionary<int, Errorcode> ErrorcodeDic()
			{
					if (mErrorcodeDic.Count == 0) 
					{
						LoadErrorcode();
					}

					return mErrorcodeDic;
			}
			public Dictionary<int, EventRecruit> EventRecruitDic()
			{
					if (mEventRecruitDic.Count == 0) 
					{
						LoadEventRecruit();
					}

					return mEventRecruitDic;
			}
			public Dictionary<int, Exchange> ExchangeDic()
			{
					if (mExchangeDic.Count == 0) 
					{
						LoadExchange();
					}

					return mExchangeDic;
			}
			public Dictionary<int, ExchangeBase> ExchangeBaseDic()
			{
					if (mExchangeBaseDic.Count == 0) 
					{
						LoadExchangeBase();
					}

					return mExchangeBaseDic;
			}
			/// <summary>
			/// FemaleFirstNameDic keeps an int key; in this file, only CommitLikeDic and the
			/// Language accessors use string keys.
			/// </summary>
			public Dictionary<int, FemaleFirstName> FemaleFirstNameDic()
			{
					if (mFemaleFirstNameDic.Count == 0) 
					{
						LoadFemaleFirstName();
					}

					return mFemaleFirstNameDic;
			}
			public Dictionary<int, FightBorn> FightBornDic()
			{
					if (mFightBornDic.Count == 0) 
					{
						LoadFightBorn();
					}

					return mFightBornDic;
			}
			public Dictionary<int, FightGuide> FightGuideDic()
			{
					if (mFightGuideDic.Count == 0) 
					{
						LoadFightGuide();
					}

					return mFightGuideDic;
			}
			public Dictionary<int, FightSet> FightSetDic()
			{
					if (mFightSetDic.Count == 0) 
					{
						LoadFightSet();
					}

					return mFightSetDic;
			}
			public Dictionary<int, Forge> ForgeDic()
			{
					if (mForgeDic.Count == 0) 
					{
						LoadForge();
					}

					return mForgeDic;
			}
			/// <summary>
			/// FormDic and FormRestrictDic load separately, so reading restrictions through
			/// FormRestrictDic does not populate mFormDic.
			/// </summary>
			public Dictionary<int, Form> FormDic()
			{
					if (mFormDic.Count == 0) 
					{
						LoadForm();
					}

					return mFormDic;
			}
			public Dictionary<int, FormRestrict> FormRestrictDic()
			{
					if (mFormRestrictDic.Count == 0) 
					{
						LoadFormRestrict();
					}

					return mFormRestrictDic;
			}
			public Dictionary<int, FragConvert> FragConvertDic()
			{
					if (mFragConvertDic.Count == 0) 
					{
						LoadFragConvert();
					}

					return mFragConvertDic;
			}
			public Dictionary<int, Function> FunctionDic()
			{
					if (mFunctionDic.Count == 0) 
					{
						LoadFunction();
					}

					return mFunctionDic;
			}
			public Dictionary<int, FunctionOpen> FunctionOpenDic()
			{
					if (mFunctionOpenDic.Count == 0) 
					{
						LoadFunctionOpen();
					}

					return mFunctionOpenDic;
			}
			public Dictionary<int, Fund> FundDic()
			{
					if (mFundDic.Count == 0) 
					{
						LoadFund();
					}

					return mFundDic;
			}
			/// <summary>
			/// GemDic and GemCellTypeDic each keep their own empty check, and neither depends on
			/// the other having been loaded first.
			/// </summary>
			public Dictionary<int, Gem> GemDic()
			{
					if (mGemDic.Count == 0) 
					{
						LoadGem();
					}

					return mGemDic;
			}
			public Dictionary<int, GemCellType> GemCellTypeDic()
			{
					if (mGemCellTypeDic.Count == 0) 
					{
						LoadGemCellType();
					}

					return mGemCellTypeDic;
			}
			public Dictionary<int, Growing> GrowingDic()
			{
					if (mGrowingDic.Count == 0) 
					{
						LoadGrowing();
					}

					return mGrowingDic;
			}
			public Dictionary<int, GuideStep> GuideStepDic()
			{
					if (mGuideStepDic.Count == 0) 
					{
						LoadGuideStep();
					}

					return mGuideStepDic;
			}
			public Dictionary<int, GuideSubStep> GuideSubStepDic()
			{
					if (mGuideSubStepDic.Count == 0) 
					{
						LoadGuideSubStep();
					}

					return mGuideSubStepDic;
			}
			/// <summary>
			/// The Guild accessors from GuildBaseDic to GuildQualifictionDic each load one table on
			/// demand, so a caller that needs several pays each load on its first call to each
			/// accessor, not once for the group.
			/// </summary>
			public Dictionary<int, GuildBase> GuildBaseDic()
			{
					if (mGuildBaseDic.Count == 0) 
					{
						LoadGuildBase();
					}

					return mGuildBaseDic;
			}
			public Dictionary<int, GuildBattleChat> GuildBattleChatDic()
			{
					if (mGuildBattleChatDic.Count == 0) 
					{
						LoadGuildBattleChat();
					}

					return mGuildBattleChatDic;
			}
			public Dictionary<int, GuildBattleCity> GuildBattleCityDic()
			{
					if (mGuildBattleCityDic.Count == 0) 
					{
						LoadGuildBattleCity();
					}

					return mGuildBattleCityDic;
			}
			public Dictionary<int, GuildBattlePersonRank> GuildBattlePersonRankDic()
			{
					if (mGuildBattlePersonRankDic.Count == 0) 
					{
						LoadGuildBattlePersonRank();
					}

					return mGuildBattlePersonRankDic;
			}
			public Dictionary<int, GuildBattleRank> GuildBattleRankDic()
			{
					if (mGuildBattleRankDic.Count == 0) 
					{
						LoadGuildBattleRank();
					}

					return mGuildBattleRankDic;
			}
			public Dictionary<int, GuildBattleSeverPersonRank> GuildBattleSeverPersonRankDic()
			{
					if (mGuildBattleSeverPersonRankDic.Count == 0) 
					{
						LoadGuildBattleSeverPersonRank();
					}

					return mGuildBattleSeverPersonRankDic;
			}
			public Dictionary<int, GuildChapter> GuildChapterDic()
			{
					if (mGuildChapterDic.Count == 0) 
					{
						LoadGuildChapter();
					}

					return mGuildChapterDic;
			}
			public Dictionary<int, GuildChapterFight> GuildChapterFightDic()
			{
					if (mGuildChapterFightDic.Count == 0) 
					{
						LoadGuildChapterFight();
					}

					return mGuildChapterFightDic;
			}
			/// <summary>
			/// GuildDungeonDic, GuildDungeonAwardDic, GuildDungeonBossDic and GuildDungeonSpotDic
			/// never load one another; each fills only when its own accessor finds its own field
			/// empty.
			/// </summary>
			public Dictionary<int, GuildDungeon> GuildDungeonDic()
			{
					if (mGuildDungeonDic.Count == 0) 
					{
						LoadGuildDungeon();
					}

					return mGuildDungeonDic;
			}
			public Dictionary<int, GuildDungeonAward> GuildDungeonAwardDic()
			{
					if (mGuildDungeonAwardDic.Count == 0) 
					{
						LoadGuildDungeonAward();
					}

					return mGuildDungeonAwardDic;
			}
			public Dictionary<int, GuildDungeonBoss> GuildDungeonBossDic()
			{
					if (mGuildDungeonBossDic.Count == 0) 
					{
						LoadGuildDungeonBoss();
					}

					return mGuildDungeonBossDic;
			}
			public Dictionary<int, GuildDungeonSpot> GuildDungeonSpotDic()
			{
					if (mGuildDungeonSpotDic.Count == 0) 
					{
						LoadGuildDungeonSpot();
					}

					return mGuildDungeonSpotDic;
			}
			public Dictionary<int, GuildFlag> GuildFlagDic()
			{
					if (mGuildFlagDic.Count == 0) 
					{
						LoadGuildFlag();
					}

					return mGuildFlagDic;
			}
			public Dictionary<int, GuildFlagLv> GuildFlagLvDic()
			{
					if (mGuildFlagLvDic.Count == 0) 
					{
						LoadGuildFlagLv();
					}

					return mGuildFlagLvDic;
			}
			public Dictionary<int, GuildLog> GuildLogDic()
			{
					if (mGuildLogDic.Count == 0) 
					{
						LoadGuildLog();
					}

					return mGuildLogDic;
			}
			public Dictionary<int, GuildLv> GuildLvDic()
			{
					if (mGuildLvDic.Count == 0) 
					{
						LoadGuildLv();
					}

					return mGuildLvDic;
			}
			public Dictionary<int, GuildMember> GuildMemberDic()
			{
					if (mGuildMemberDic.Count == 0) 
					{
						LoadGuildMember();
					}

					return mGuildMemberDic;
			}
			public Dictionary<int, GuildQualifiction> GuildQualifictionDic()
			{
					if (mGuildQualifictionDic.Count == 0) 
					{
						LoadGuildQualifiction();
					}

					return mGuildQualifictionDic;
			}
			/// <summary>
			/// HeroDic opens the Hero accessors. The returned dictionary is the cached field, so a
			/// caller that removes a hero row affects every later HeroDic call until something
			/// clears and reloads it.
			/// </summary>
			public Dictionary<int, Hero> HeroDic()
			{
					if (mHeroDic.Count == 0) 
					{
						LoadHero();
					}

					return mHeroDic;
			}
			public Dictionary<int, HeroBase> HeroBaseDic()
			{
					if (mHeroBaseDic.Count == 0) 
					{
						LoadHeroBase();
					}

					return mHeroBaseDic;
			}
			public Dictionary<int, HeroEvolution> HeroEvolutionDic()
			{
					if (mHeroEvolutionDic.Count == 0) 
					{
						LoadHeroEvolution();
					}

					return mHeroEvolutionDic;
			}
			public Dictionary<int, HeroEvolutionColor> HeroEvolutionColorDic()
			{
					if (mHeroEvolutionColorDic.Count == 0) 
					{
						LoadHeroEvolutionColor();
					}

					return mHeroEvolutionColorDic;
			}
			public Dictionary<int, HeroExp> HeroExpDic()
			{
					if (mHeroExpDic.Count == 0) 
					{
						LoadHeroExp();
					}

					return mHeroExpDic;
			}
			public Dictionary<int, HeroFetters> HeroFettersDic()
			{
					if (mHeroFettersDic.Count == 0) 
					{
						LoadHeroFetters();
					}

					return mHeroFettersDic;
			}
			public Dictionary<int, HeroGift> HeroGiftDic()
			{
					if (mHeroGiftDic.Count == 0) 
					{
						LoadHeroGift();
					}

					return mHeroGiftDic;
			}
			/// <summary>
			/// HeroGiftCostDic, HeroGiftPropDic and HeroGiftSkillDic load independently of
			/// HeroGiftDic, so each must be requested through its own accessor.
			/// </summary>
			public Dictionary<int, HeroGiftCost> HeroGiftCostDic()
			{
					if (mHeroGiftCostDic.Count == 0) 
					{
						LoadHeroGiftCost();
					}

					return mHeroGiftCostDic;
			}
			public Dictionary<int, HeroGiftProp> HeroGiftPropDic()
			{
					if (mHeroGiftPropDic.Count == 0) 
					{
						LoadHeroGiftProp();
					}

					return mHeroGiftPropDic;
			}
			public Dictionary<int, HeroGiftSkill> HeroGiftSkillDic()
			{
					if (mHeroGiftSkillDic.Count == 0) 
					{
						LoadHeroGiftSkill();
					}

					return mHeroGiftSkillDic;
			}
			public Dictionary<int, HeroLabel> HeroLabelDic()
			{
					if (mHeroLabelDic.Count == 0) 
					{
						LoadHeroLabel();
					}

					return mHeroLabelDic;
			}
			public Dictionary<int, HeroRecycle> HeroRecycleDic()
			{
					if (mHeroRecycleDic.Count == 0) 
					{
						LoadHeroRecycle();
					}

					return mHeroRecycleDic;
			}
			public Dictionary<int, HeroSkin> HeroSkinDic()
			{
					if (mHeroSkinDic.Count == 0) 
					{
						LoadHeroSkin();
					}

					return mHeroSkinDic;
			}
			public Dictionary<int, HeroSoul> HeroSoulDic()
			{
					if (mHeroSoulDic.Count == 0) 
					{
						LoadHeroSoul();
					}

					return mHeroSoulDic;
			}
			public Dictionary<int, HeroSoulSec> HeroSoulSecDic()
			{
					if (mHeroSoulSecDic.Count == 0) 
					{
						LoadHeroSoulSec();
					}

					return mHeroSoulSecDic;
			}
			public Dictionary<int, HeroStar> HeroStarDic()
			{
					if (mHeroStarDic.Count == 0) 
					{
						LoadHeroStar();
					}

					return mHeroStarDic;
			}
			public Dictionary<int, HeroStarRecycle> HeroStarRecycleDic()
			{
					if (mHeroStarRecycleDic.Count == 0) 
					{
						LoadHeroStarRecycle();
					}

					return mHeroStarRecycleDic;
			}
			public Dictionary<int, Introduce> IntroduceDic()
			{
					if (mIntroduceDic.Count == 0) 
					{
						LoadIntroduce();
					}

					return mIntroduceDic;
			}
			/// <summary>
			/// If LoadItem fills mItemDic with 200 rows, ItemDic returns those 200 on every call;
			/// adding a row afterwards through the returned reference makes it 201 for all callers,
			/// with no reload.
			/// </summary>
			public Dictionary<int, Item> ItemDic()
			{
					if (mItemDic.Count == 0) 
					{
						LoadItem();
					}

					return mItemDic;
			}
			public Dictionary<int, KickOutReason> KickOutReasonDic()
			{
					if (mKickOutReasonDic.Count == 0) 
					{
						LoadKickOutReason();
					}

					return mKickOutReasonDic;
			}
			/// <summary>
			/// Keyed by string, like CommitLike. Each language variant below has its own field and
			/// load, so asking for LanguageDic fills only mLanguageDic.
			/// </summary>
			public Dictionary<string, Language> LanguageDic()
			{
					if (mLanguageDic.Count == 0) 
					{
						LoadLanguage();
					}

					return mLanguageDic;
			}
			/// <summary>
			/// LanguageCNDic through LanguageVTDic are six separate tables. These accessors take no
			/// language argument and load only the table they name, so the caller chooses which one
			/// to read.
			/// </summary>
			public Dictionary<string, LanguageCN> LanguageCNDic()
			{
					if (mLanguageCNDic.Count == 0) 
					{
						LoadLanguageCN();
					}

					return mLanguageCNDic;
			}
			public Dictionary<string, LanguageEN> LanguageENDic()
			{
					if (mLanguageENDic.Count == 0) 
					{
						LoadLanguageEN();
					}

					return mLanguageENDic;
			}
			public Dictionary<string, LanguageJP> LanguageJPDic()
			{
					if (mLanguageJPDic.Count == 0) 
					{
						LoadLanguageJP();
					}

					return mLanguageJPDic;
			}
			public Dictionary<string, LanguageKR> LanguageKRDic()
			{
					if (mLanguageKRDic.Count == 0) 
					{
						LoadLanguageKR();
					}

					return mLanguageKRDic;
			}
			public Dictionary<string, LanguageTA> LanguageTADic()
			{
					if (mLanguageTADic.Count == 0) 
					{
						LoadLanguageTA();
					}

					return mLanguageTADic;
			}
			public Dictionary<string, LanguageVT> LanguageVTDic()
			{
					if (mLanguageVTDic.Count == 0) 
					{
						LoadLanguageVT();
					}

					return mLanguageVTDic;
			}
			/// <summary>
			/// LastNameDic and FemaleFirstNameDic are separate tables with separate fields; loading
			/// one leaves the other empty until its own accessor is called.
			/// </summary>
			public Dictionary<int, LastName> LastNameDic()
			{
					if (mLastNameDic.Count == 0) 
					{
						LoadLastName();
					}

					return mLastNameDic;
			}
			/// <summary>
			/// LegendRecruitRankDic and LegendRecruitTimesDic each check only their own Count, so
			/// at any moment one may be loaded while the other is still empty.
			/// </summary>
			public Dictionary<int, LegendRecruitRank> LegendRecruitRankDic()
			{
					if (mLegendRecruitRankDic.Count == 0) 
					{
						LoadLegendRecruitRank();
					}

					return mLegendRecruitRankDic;
			}
			public Dictionary<int, LegendRecruitTimes> LegendRecruitTimesDic()
			{
					if (mLegendRecruitTimesDic.Count == 0) 
					{
						LoadLegendRecruitTimes();
					}

					return mLegendRecruitTimesDic;
			}
			/// <summary>
			/// LevelUpRewardDic does not validate rows; entries come back exactly as the load
			/// stored them, under whatever int keys it used.
			/// </summary>
			public Dictionary<int, LevelUpReward> LevelUpRewardDic()
			{
					if (mLevelUpRewardDic.Count == 0) 
					{
						LoadLevelUpReward();
					}

					return mLevelUpRewardDic;
			}
			public Dictionary<int, LoadingHero> LoadingHeroDic()
			{
					if (mLoadingHeroDic.Count == 0) 
					{
						LoadLoadingHero();
					}

					return mLoadingHeroDic;
			}
			/// <summary>
			/// LoadingTipsDic and LoadingHeroDic keep separate fields: asking for tips never loads
			/// the hero rows, and each empty table is reloaded only by its own accessor.
			/// </summary>
			public Dictionary<int, LoadingTips> LoadingTipsDic()
			{
					if (mLoadingTipsDic.Count == 0) 
					{
						LoadLoadingTips();
					}

					return mLoadingTipsDic;
			}
	}
}
