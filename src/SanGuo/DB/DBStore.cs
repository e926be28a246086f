/*
 * Declares the store's state as public, non-readonly fields: a protected base path, a bool flag, a
 * DBStoreList, a string-keyed map of XMLProtoInfo, one single-key Dictionary per record type, and
 * 25 two-level Dictionaries that index some of those same record types by an outer and an inner
 * int key. Most single-key tables use int keys, and CommitLike, the seven Language tables,
 * ModelSound and SkillSound use string keys. Each field gets a fresh empty instance from its
 * initializer when a DBStore is constructed. So every DBStore owns its own tables, and none is
 * null until a caller assigns null. Because the fields are public, any code holding a DBStore can
 * add, replace or remove entries directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace SanGuo.DB
{
	public partial class DBStore
	{
		/// <summary>
		/// Relative folder prefix, protected so only DBStore and types derived from it can see or
		/// change it. It ends in a slash, so a name concatenated directly onto it forms a nested
		/// path: "DB/" + "Item" gives "DB/Item". Without the slash the same concatenation would
		/// give "DBItem".
		/// </summary>
		protected string dbPath = "DB/";
		/// <summary>
		/// Created by its initializer, so code holding a DBStore can use this member without a null
		/// check. That holds unless someone assigns null, which a public non-readonly field allows.
		/// </summary>
		public DBStoreList dbStoreList = new DBStoreList();
		/// <summary>
		/// Starts as true for every new DBStore. As a bare public field with no property wrapper,
		/// an assignment takes effect at once and raises no notification, so a new value is seen
		/// only by reads that happen after it is set.
		/// </summary>
		public bool loadFromXML = true;
		/// <summary>
		/// Keyed with System.String, the same type as the string keyword used by the text-keyed
		/// tables below. The default comparer is ordinal and case-sensitive, so "Item" and "item"
		/// are separate entries. A null key makes Add, the indexer and TryGetValue throw
		/// ArgumentNullException.
		/// </summary>
		public Dictionary<String, XMLProtoInfo> xmlProtoInfos = new Dictionary<String, XMLProtoInfo>();
		/// <summary>
		/// Each table from here to mrelicsDic maps one key to one record of the named type. Reading
		/// through the indexer throws KeyNotFoundException for an absent key. TryGetValue returns
		/// false instead and leaves its out value at the type's default. Add with a key that is
		/// already present throws ArgumentException, whereas assigning through the indexer silently
		/// replaces the earlier record.
		/// </summary>
		public Dictionary<int,ASevenDayScoreAward> mASevenDayScoreAwardDic = new Dictionary<int,ASevenDayScoreAward>();
		/// <summary>
		/// The tables run in ordinal order of their record type names, where uppercase letters sort
		/// before lowercase. That is why ASevenDayScoreAward and ASevenDayTask come before
		/// ActiveReward ('S' and 'T' before 'c'), and why relics, the one name starting in
		/// lowercase, comes last. A new table placed at its ordinal position keeps that order
		/// intact.
		/// </summary>
		public Dictionary<int,ASevenDayTask> mASevenDayTaskDic = new Dictionary<int,ASevenDayTask>();
		public Dictionary<int,ActiveReward> mActiveRewardDic = new Dictionary<int,ActiveReward>();
		public Dictionary<int,Activity> mActivityDic = new Dictionary<int,Activity>();
		public Dictionary<int,ActivityBase> mActivityBaseDic = new Dictionary<int,ActivityBase>();
		public Dictionary<int,ActivityFight> mActivityFightDic = new Dictionary<int,ActivityFight>();
		public Dictionary<int,ActivityOpen> mActivityOpenDic = new Dictionary<int,ActivityOpen>();
		public Dictionary<int,AllRank> mAllRankDic = new Dictionary<int,AllRank>();
		public Dictionary<int,Arena> mArenaDic = new Dictionary<int,Arena>();
		public Dictionary<int,ArenaBase> mArenaBaseDic = new Dictionary<int,ArenaBase>();
		public Dictionary<int,ArenaReward> mArenaRewardDic = new Dictionary<int,ArenaReward>();
		public Dictionary<int,ArenaTopReward> mArenaTopRewardDic = new Dictionary<int,ArenaTopReward>();
		/// <summary>
		/// This type also has a two-level table, mArmsDicDic. The flat and nested maps are separate
		/// Dictionary instances, so adding or removing a key in one leaves the other's keys as they
		/// were. Code that needs both views current must update both.
		/// </summary>
		public Dictionary<int,Arms> mArmsDic = new Dictionary<int,Arms>();
		/// <summary>
		/// Paired with mArmsPropDicDic in the same way as Arms. Clearing this map does not empty
		/// the nested one, and clearing the nested one does not empty this.
		/// </summary>
		public Dictionary<int,ArmsProp> mArmsPropDic = new Dictionary<int,ArmsProp>();
		public Dictionary<int,ArmsSkill> mArmsSkillDic = new Dictionary<int,ArmsSkill>();
		public Dictionary<int,Artifact> mArtifactDic = new Dictionary<int,Artifact>();
		public Dictionary<int,ArtifactSlot> mArtifactSlotDic = new Dictionary<int,ArtifactSlot>();
		/// <summary>
		/// Has a nested counterpart, mArtifactStarDicDic. Here a record is reached by one int key;
		/// there it takes an outer and an inner key. A key valid in one table is not implied to
		/// exist in the other.
		/// </summary>
		public Dictionary<int,ArtifactStar> mArtifactStarDic = new Dictionary<int,ArtifactStar>();
		public Dictionary<int,ArtifactStrengthen> mArtifactStrengthenDic = new Dictionary<int,ArtifactStrengthen>();
		public Dictionary<int,ArtifactUpgrade> mArtifactUpgradeDic = new Dictionary<int,ArtifactUpgrade>();
		public Dictionary<int,ArtifactWash> mArtifactWashDic = new Dictionary<int,ArtifactWash>();
		/// <summary>
		/// Awake records also have a two-level table, mAwakeDicDic. Counting entries here and
		/// summing the inner counts there can give different totals if the two are filled
		/// differently, because nothing in these declarations ties them together.
		/// </summary>
		public Dictionary<int,Awake> mAwakeDic = new Dictionary<int,Awake>();
		public Dictionary<int,BackGift> mBackGiftDic = new Dictionary<int,BackGift>();
		public Dictionary<int,BackLogin> mBackLoginDic = new Dictionary<int,BackLogin>();
		public Dictionary<int,BackPay> mBackPayDic = new Dictionary<int,BackPay>();
		public Dictionary<int,Barbarian> mBarbarianDic = new Dictionary<int,Barbarian>();
		public Dictionary<int,BarbarianBase> mBarbarianBaseDic = new Dictionary<int,BarbarianBase>();
		public Dictionary<int,BarbarianEvent> mBarbarianEventDic = new Dictionary<int,BarbarianEvent>();
		public Dictionary<int,BarbarianMonster> mBarbarianMonsterDic = new Dictionary<int,BarbarianMonster>();
		public Dictionary<int,BarbarianRank> mBarbarianRankDic = new Dictionary<int,BarbarianRank>();
		public Dictionary<int,BarbarianTimesAward> mBarbarianTimesAwardDic = new Dictionary<int,BarbarianTimesAward>();
		public Dictionary<int,BossDrop> mBossDropDic = new Dictionary<int,BossDrop>();
		public Dictionary<int,BoxN> mBoxNDic = new Dictionary<int,BoxN>();
		public Dictionary<int,BuffList> mBuffListDic = new Dictionary<int,BuffList>();
		public Dictionary<int,CampActOpen> mCampActOpenDic = new Dictionary<int,CampActOpen>();
		public Dictionary<int,CampBase> mCampBaseDic = new Dictionary<int,CampBase>();
		public Dictionary<int,CampBattlePersonalTask> mCampBattlePersonalTaskDic = new Dictionary<int,CampBattlePersonalTask>();
		public Dictionary<int,CampBattleSlot> mCampBattleSlotDic = new Dictionary<int,CampBattleSlot>();
		public Dictionary<int,CampBattleSpot> mCampBattleSpotDic = new Dictionary<int,CampBattleSpot>();
		public Dictionary<int,CampBattleSpotLine> mCampBattleSpotLineDic = new Dictionary<int,CampBattleSpotLine>();
		public Dictionary<int,CampBattleTask> mCampBattleTaskDic = new Dictionary<int,CampBattleTask>();
		public Dictionary<int,CampBattleTaskOpen> mCampBattleTaskOpenDic = new Dictionary<int,CampBattleTaskOpen>();
		public Dictionary<int,CampGrain> mCampGrainDic = new Dictionary<int,CampGrain>();
		public Dictionary<int,CampMine> mCampMineDic = new Dictionary<int,CampMine>();
		public Dictionary<int,CampMineProduction> mCampMineProductionDic = new Dictionary<int,CampMineProduction>();
		public Dictionary<int,CampMineUnlock> mCampMineUnlockDic = new Dictionary<int,CampMineUnlock>();
		public Dictionary<int,CampMineUpgrade> mCampMineUpgradeDic = new Dictionary<int,CampMineUpgrade>();
		public Dictionary<int,CampOfficeRank> mCampOfficeRankDic = new Dictionary<int,CampOfficeRank>();
		public Dictionary<int,CampOfficeRight> mCampOfficeRightDic = new Dictionary<int,CampOfficeRight>();
		public Dictionary<int,CampReward> mCampRewardDic = new Dictionary<int,CampReward>();
		public Dictionary<int,CampRoleReward> mCampRoleRewardDic = new Dictionary<int,CampRoleReward>();
		public Dictionary<int,CampThrough> mCampThroughDic = new Dictionary<int,CampThrough>();
		public Dictionary<int,CampThroughItem> mCampThroughItemDic = new Dictionary<int,CampThroughItem>();
		public Dictionary<int,CampTurntable> mCampTurntableDic = new Dictionary<int,CampTurntable>();
		public Dictionary<int,ChannelBase> mChannelBaseDic = new Dictionary<int,ChannelBase>();
		public Dictionary<int,Chapter> mChapterDic = new Dictionary<int,Chapter>();
		public Dictionary<int,ChatBase> mChatBaseDic = new Dictionary<int,ChatBase>();
		public Dictionary<int,ChatNotice> mChatNoticeDic = new Dictionary<int,ChatNotice>();
		public Dictionary<int,Coin> mCoinDic = new Dictionary<int,Coin>();
		public Dictionary<int,CoinLevel> mCoinLevelDic = new Dictionary<int,CoinLevel>();
		public Dictionary<int,CoinPurchase> mCoinPurchaseDic = new Dictionary<int,CoinPurchase>();
		/// <summary>
		/// Keyed by string, unlike its int-keyed neighbours. Lookups must pass text: an int key
		/// does not compile, and under the default ordinal comparer "5" and " 5" are different
		/// keys.
		/// </summary>
		public Dictionary<string,CommitLike> mCommitLikeDic = new Dictionary<string,CommitLike>();
		public Dictionary<int,DailySumPayReward> mDailySumPayRewardDic = new Dictionary<int,DailySumPayReward>();
		public Dictionary<int,DailyTask> mDailyTaskDic = new Dictionary<int,DailyTask>();
		public Dictionary<int,DepreFactor> mDepreFactorDic = new Dictionary<int,DepreFactor>();
		public Dictionary<int,Drawing> mDrawingDic = new Dictionary<int,Drawing>();
		public Dictionary<int,Dropbox> mDropboxDic = new Dictionary<int,Dropbox>();
		public Dictionary<int,Email> mEmailDic = new Dictionary<int,Email>();
		public Dictionary<int,Equip> mEquipDic = new Dictionary<int,Equip>();
		public Dictionary<int,EquipBase> mEquipBaseDic = new Dictionary<int,EquipBase>();
		public Dictionary<int,EquipCoinCost> mEquipCoinCostDic = new Dictionary<int,EquipCoinCost>();
		public Dictionary<int,EquipMaterialGroup> mEquipMaterialGroupDic = new Dictionary<int,EquipMaterialGroup>();
		public Dictionary<int,EquipRecycle> mEquipRecycleDic = new Dictionary<int,EquipRecycle>();
		public Dictionary<int,Errorcode> mErrorcodeDic = new Dictionary<int,Errorcode>();
		public Dictionary<int,EventRecruit> mEventRecruitDic = new Dictionary<int,EventRecruit>();
		public Dictionary<int,Exchange> mExchangeDic = new Dictionary<int,Exchange>();
		public Dictionary<int,ExchangeBase> mExchangeBaseDic = new Dictionary<int,ExchangeBase>();
		public Dictionary<int,FemaleFirstName> mFemaleFirstNameDic = new Dictionary<int,FemaleFirstName>();
		public Dictionary<int,FightBorn> mFightBornDic = new Dictionary<int,FightBorn>();
		public Dictionary<int,FightGuide> mFightGuideDic = new Dictionary<int,FightGuide>();
		public Dictionary<int,FightSet> mFightSetDic = new Dictionary<int,FightSet>();
		public Dictionary<int,Forge> mForgeDic = new Dictionary<int,Forge>();
		public Dictionary<int,Form> mFormDic = new Dictionary<int,Form>();
		public Dictionary<int,FormRestrict> mFormRestrictDic = new Dictionary<int,FormRestrict>();
		public Dictionary<int,FragConvert> mFragConvertDic = new Dictionary<int,FragConvert>();
		public Dictionary<int,Function> mFunctionDic = new Dictionary<int,Function>();
		public Dictionary<int,FunctionOpen> mFunctionOpenDic = new Dictionary<int,FunctionOpen>();
		public Dictionary<int,Fund> mFundDic = new Dictionary<int,Fund>();
		public Dictionary<int,Gem> mGemDic = new Dictionary<int,Gem>();
		public Dictionary<int,GemCellType> mGemCellTypeDic = new Dictionary<int,GemCellType>();
		public Dictionary<int,Growing> mGrowingDic = new Dictionary<int,Growing>();
		public Dictionary<int,GuideStep> mGuideStepDic = new Dictionary<int,GuideStep>();
		public Dictionary<int,GuideSubStep> mGuideSubStepDic = new Dictionary<int,GuideSubStep>();
		public Dictionary<int,GuildBase> mGuildBaseDic = new Dictionary<int,GuildBase>();
		public Dictionary<int,GuildBattleChat> mGuildBattleChatDic = new Dictionary<int,GuildBattleChat>();
		public Dictionary<int,GuildBattleCity> mGuildBattleCityDic = new Dictionary<int,GuildBattleCity>();
		public Dictionary<int,GuildBattlePersonRank> mGuildBattlePersonRankDic = new Dictionary<int,GuildBattlePersonRank>();
		public Dictionary<int,GuildBattleRank> mGuildBattleRankDic = new Dictionary<int,GuildBattleRank>();
		public Dictionary<int,GuildBattleSeverPersonRank> mGuildBattleSeverPersonRankDic = new Dictionary<int,GuildBattleSeverPersonRank>();
		public Dictionary<int,GuildChapter> mGuildChapterDic = new Dictionary<int,GuildChapter>();
		public Dictionary<int,GuildChapterFight> mGuildChapterFightDic = new Dictionary<int,GuildChapterFight>();
		public Dictionary<int,GuildDungeon> mGuildDungeonDic = new Dictionary<int,GuildDungeon>();
		public Dictionary<int,GuildDungeonAward> mGuildDungeonAwardDic = new Dictionary<int,GuildDungeonAward>();
		public Dictionary<int,GuildDungeonBoss> mGuildDungeonBossDic = new Dictionary<int,GuildDungeonBoss>();
		public Dictionary<int,GuildDungeonSpot> mGuildDungeonSpotDic = new Dictionary<int,GuildDungeonSpot>();
		public Dictionary<int,GuildFlag> mGuildFlagDic = new Dictionary<int,GuildFlag>();
		public Dictionary<int,GuildFlagLv> mGuildFlagLvDic = new Dictionary<int,GuildFlagLv>();
		public Dictionary<int,GuildLog> mGuildLogDic = new Dictionary<int,GuildLog>();
		public Dictionary<int,GuildLv> mGuildLvDic = new Dictionary<int,GuildLv>();
		public Dictionary<int,GuildMember> mGuildMemberDic = new Dictionary<int,GuildMember>();
		public Dictionary<int,GuildQualifiction> mGuildQualifictionDic = new Dictionary<int,GuildQualifiction>();
		/// <summary>
		/// Enumerating this or any table yields pairs in an order Dictionary does not promise to
		/// match key order. Code that needs records by ascending id, for example 1, 2, 10, must
		/// sort the keys itself. Adding or removing entries in a table while a foreach over that
		/// same table is running throws InvalidOperationException.
		/// </summary>
		public Dictionary<int,Hero> mHeroDic = new Dictionary<int,Hero>();
		public Dictionary<int,HeroBase> mHeroBaseDic = new Dictionary<int,HeroBase>();
		public Dictionary<int,HeroEvolution> mHeroEvolutionDic = new Dictionary<int,HeroEvolution>();
		public Dictionary<int,HeroEvolutionColor> mHeroEvolutionColorDic = new Dictionary<int,HeroEvolutionColor>();
		/// <summary>
		/// HeroExp has a nested table too, mHeroExpDicDic. This flat map answers a single-key
		/// lookup in one step, while the nested one needs two successful lookups for the same kind
		/// of record.
		/// </summary>
		public Dictionary<int,HeroExp> mHeroExpDic = new Dictionary<int,HeroExp>();
		public Dictionary<int,HeroFetters> mHeroFettersDic = new Dictionary<int,HeroFetters>();
		public Dictionary<int,HeroGift> mHeroGiftDic = new Dictionary<int,HeroGift>();
		public Dictionary<int,HeroGiftCost> mHeroGiftCostDic = new Dictionary<int,HeroGiftCost>();
		public Dictionary<int,HeroGiftProp> mHeroGiftPropDic = new Dictionary<int,HeroGiftProp>();
		public Dictionary<int,HeroGiftSkill> mHeroGiftSkillDic = new Dictionary<int,HeroGiftSkill>();
		public Dictionary<int,HeroLabel> mHeroLabelDic = new Dictionary<int,HeroLabel>();
		public Dictionary<int,HeroRecycle> mHeroRecycleDic = new Dictionary<int,HeroRecycle>();
		public Dictionary<int,HeroSkin> mHeroSkinDic = new Dictionary<int,HeroSkin>();
		public Dictionary<int,HeroSoul> mHeroSoulDic = new Dictionary<int,HeroSoul>();
		public Dictionary<int,HeroSoulSec> mHeroSoulSecDic = new Dictionary<int,HeroSoulSec>();
		public Dictionary<int,HeroStar> mHeroStarDic = new Dictionary<int,HeroStar>();
		public Dictionary<int,HeroStarRecycle> mHeroStarRecycleDic = new Dictionary<int,HeroStarRecycle>();
		public Dictionary<int,Introduce> mIntroduceDic = new Dictionary<int,Introduce>();
		/// <summary>
		/// Dictionary is not synchronised. Several threads may read a table at once only while none
		/// writes to it. Filling any of these fields on one thread while another reads it needs
		/// outside locking or a hand-off between threads.
		/// </summary>
		public Dictionary<int,Item> mItemDic = new Dictionary<int,Item>();
		public Dictionary<int,KickOutReason> mKickOutReasonDic = new Dictionary<int,KickOutReason>();
		/// <summary>
		/// This is the first of seven string-keyed tables whose type names start with Language.
		/// Each is an independent Dictionary, so a key present in one is not implied to exist in
		/// another. Moving a lookup from one of them to another needs its own TryGetValue.
		/// </summary>
		public Dictionary<string,Language> mLanguageDic = new Dictionary<string,Language>();
		public Dictionary<string,LanguageCN> mLanguageCNDic = new Dictionary<string,LanguageCN>();
		public Dictionary<string,LanguageEN> mLanguageENDic = new Dictionary<string,LanguageEN>();
		public Dictionary<string,LanguageJP> mLanguageJPDic = new Dictionary<string,LanguageJP>();
		public Dictionary<string,LanguageKR> mLanguageKRDic = new Dictionary<string,LanguageKR>();
		public Dictionary<string,LanguageTA> mLanguageTADic = new Dictionary<string,LanguageTA>();
		public Dictionary<string,LanguageVT> mLanguageVTDic = new Dictionary<string,LanguageVT>();
		public Dictionary<int,LastName> mLastNameDic = new Dictionary<int,LastName>();
		public Dictionary<int,LegendRecruitRank> mLegendRecruitRankDic = new Dictionary<int,LegendRecruitRank>();
		public Dictionary<int,LegendRecruitTimes> mLegendRecruitTimesDic = new Dictionary<int,LegendRecruitTimes>();
		public Dictionary<int,LevelUpReward> mLevelUpRewardDic = new Dictionary<int,LevelUpReward>();
		public Dictionary<int,LoadingHero> mLoadingHeroDic = new Dictionary<int,LoadingHero>();
		public Dictionary<int,LoadingTips> mLoadingTipsDic = new Dictionary<int,LoadingTips>();
		public Dictionary<int,LoginActReward> mLoginActRewardDic = new Dictionary<int,LoginActReward>();
		public Dictionary<int,LoginLottery> mLoginLotteryDic = new Dictionary<int,LoginLottery>();
		public Dictionary<int,LoginLotteryBase> mLoginLotteryBaseDic = new Dictionary<int,LoginLotteryBase>();
		public Dictionary<int,Lottery> mLotteryDic = new Dictionary<int,Lottery>();
		public Dictionary<int,LotteryBase> mLotteryBaseDic = new Dictionary<int,LotteryBase>();
		public Dictionary<int,LuckyTurntable> mLuckyTurntableDic = new Dictionary<int,LuckyTurntable>();
		public Dictionary<int,LuckyTurntableBase> mLuckyTurntableBaseDic = new Dictionary<int,LuckyTurntableBase>();
		public Dictionary<int,MaleFirstName> mMaleFirstNameDic = new Dictionary<int,MaleFirstName>();
		public Dictionary<int,MineBase> mMineBaseDic = new Dictionary<int,MineBase>();
		public Dictionary<int,MineProduction> mMineProductionDic = new Dictionary<int,MineProduction>();
		public Dictionary<int,MineSpeed> mMineSpeedDic = new Dictionary<int,MineSpeed>();
		public Dictionary<int,MineUnlock> mMineUnlockDic = new Dictionary<int,MineUnlock>();
		/// <summary>
		/// String-keyed with the default ordinal comparer, so "Hit" and "hit" are different keys
		/// and trailing spaces count. Keys must match exactly as stored.
		/// </summary>
		public Dictionary<string,ModelSound> mModelSoundDic = new Dictionary<string,ModelSound>();
		public Dictionary<int,MonsterBase> mMonsterBaseDic = new Dictionary<int,MonsterBase>();
		public Dictionary<int,MonsterProperty> mMonsterPropertyDic = new Dictionary<int,MonsterProperty>();
		public Dictionary<int,MonsterStrength> mMonsterStrengthDic = new Dictionary<int,MonsterStrength>();
		public Dictionary<int,Mounts> mMountsDic = new Dictionary<int,Mounts>();
		public Dictionary<int,MountsEquip> mMountsEquipDic = new Dictionary<int,MountsEquip>();
		public Dictionary<int,MountsEquipment> mMountsEquipmentDic = new Dictionary<int,MountsEquipment>();
		public Dictionary<int,MountsStar> mMountsStarDic = new Dictionary<int,MountsStar>();
		public Dictionary<int,MountsTrain> mMountsTrainDic = new Dictionary<int,MountsTrain>();
		public Dictionary<int,Mysticshop> mMysticshopDic = new Dictionary<int,Mysticshop>();
		public Dictionary<int,MysticshopRefreshCost> mMysticshopRefreshCostDic = new Dictionary<int,MysticshopRefreshCost>();
		public Dictionary<int,NPC> mNPCDic = new Dictionary<int,NPC>();
		public Dictionary<int,Office> mOfficeDic = new Dictionary<int,Office>();
		public Dictionary<int,OfficeBase> mOfficeBaseDic = new Dictionary<int,OfficeBase>();
		public Dictionary<int,OfficePrestigeLevel> mOfficePrestigeLevelDic = new Dictionary<int,OfficePrestigeLevel>();
		public Dictionary<int,OfficeType> mOfficeTypeDic = new Dictionary<int,OfficeType>();
		public Dictionary<int,Parameters> mParametersDic = new Dictionary<int,Parameters>();
		/// <summary>
		/// Clear empties a table but keeps the same instance, so other references to it see it
		/// empty too. Assigning a new Dictionary to the public field leaves those references
		/// pointing at the old map, still holding its entries.
		/// </summary>
		public Dictionary<int,Pay> mPayDic = new Dictionary<int,Pay>();
		public Dictionary<int,PeakArena> mPeakArenaDic = new Dictionary<int,PeakArena>();
		public Dictionary<int,PeakArenaAddTimesCost> mPeakArenaAddTimesCostDic = new Dictionary<int,PeakArenaAddTimesCost>();
		public Dictionary<int,PeakArenaBase> mPeakArenaBaseDic = new Dictionary<int,PeakArenaBase>();
		public Dictionary<int,PeakArenaFormat> mPeakArenaFormatDic = new Dictionary<int,PeakArenaFormat>();
		public Dictionary<int,PeakArenaMatch> mPeakArenaMatchDic = new Dictionary<int,PeakArenaMatch>();
		public Dictionary<int,PeakArenaReward> mPeakArenaRewardDic = new Dictionary<int,PeakArenaReward>();
		public Dictionary<int,Plot> mPlotDic = new Dictionary<int,Plot>();
		public Dictionary<int,PlotRole> mPlotRoleDic = new Dictionary<int,PlotRole>();
		public Dictionary<int,PowerSet> mPowerSetDic = new Dictionary<int,PowerSet>();
		public Dictionary<int,PrologueSubtitle> mPrologueSubtitleDic = new Dictionary<int,PrologueSubtitle>();
		public Dictionary<int,PromotionsBase> mPromotionsBaseDic = new Dictionary<int,PromotionsBase>();
		public Dictionary<int,PropTransformation> mPropTransformationDic = new Dictionary<int,PropTransformation>();
		public Dictionary<int,PushMessages> mPushMessagesDic = new Dictionary<int,PushMessages>();
		public Dictionary<int,QuenchProp> mQuenchPropDic = new Dictionary<int,QuenchProp>();
		public Dictionary<int,QuestionRank> mQuestionRankDic = new Dictionary<int,QuestionRank>();
		public Dictionary<int,Ranking> mRankingDic = new Dictionary<int,Ranking>();
		public Dictionary<int,RecruitBase> mRecruitBaseDic = new Dictionary<int,RecruitBase>();
		public Dictionary<int,RecruitShowList> mRecruitShowListDic = new Dictionary<int,RecruitShowList>();
		public Dictionary<int,RelicsStrength> mRelicsStrengthDic = new Dictionary<int,RelicsStrength>();
		public Dictionary<int,RelicsTask> mRelicsTaskDic = new Dictionary<int,RelicsTask>();
		public Dictionary<int,RelicsUpgrade> mRelicsUpgradeDic = new Dictionary<int,RelicsUpgrade>();
		public Dictionary<int,Rising> mRisingDic = new Dictionary<int,Rising>();
		public Dictionary<int,RoleAvatar> mRoleAvatarDic = new Dictionary<int,RoleAvatar>();
		public Dictionary<int,RoleBase> mRoleBaseDic = new Dictionary<int,RoleBase>();
		public Dictionary<int,RoleExp> mRoleExpDic = new Dictionary<int,RoleExp>();
		public Dictionary<int,RoleModel> mRoleModelDic = new Dictionary<int,RoleModel>();
		public Dictionary<int,RoleNameBase> mRoleNameBaseDic = new Dictionary<int,RoleNameBase>();
		public Dictionary<int,Rules> mRulesDic = new Dictionary<int,Rules>();
		public Dictionary<int,RulesAward> mRulesAwardDic = new Dictionary<int,RulesAward>();
		public Dictionary<int,Scene> mSceneDic = new Dictionary<int,Scene>();
		public Dictionary<int,SevenDayShop> mSevenDayShopDic = new Dictionary<int,SevenDayShop>();
		public Dictionary<int,SevenDayTask> mSevenDayTaskDic = new Dictionary<int,SevenDayTask>();
		public Dictionary<int,ShareBase> mShareBaseDic = new Dictionary<int,ShareBase>();
		public Dictionary<int,ShieldWord> mShieldWordDic = new Dictionary<int,ShieldWord>();
		public Dictionary<int,ShopReset> mShopResetDic = new Dictionary<int,ShopReset>();
		/// <summary>
		/// Shopitem also has mShopitemDicDic. Replacing a record here through the indexer does not
		/// replace the entry stored for it in the nested table, because the two maps are distinct
		/// instances.
		/// </summary>
		public Dictionary<int,Shopitem> mShopitemDic = new Dictionary<int,Shopitem>();
		public Dictionary<int,Shopturn> mShopturnDic = new Dictionary<int,Shopturn>();
		public Dictionary<int,SignPay> mSignPayDic = new Dictionary<int,SignPay>();
		public Dictionary<int,SignReward> mSignRewardDic = new Dictionary<int,SignReward>();
		public Dictionary<int,Skill> mSkillDic = new Dictionary<int,Skill>();
		public Dictionary<int,SkillBase> mSkillBaseDic = new Dictionary<int,SkillBase>();
		public Dictionary<int,SkillElement> mSkillElementDic = new Dictionary<int,SkillElement>();
		public Dictionary<int,SkillGift> mSkillGiftDic = new Dictionary<int,SkillGift>();
		public Dictionary<int,SkillPoint> mSkillPointDic = new Dictionary<int,SkillPoint>();
		/// <summary>
		/// A string-keyed table like ModelSound. A null key throws ArgumentNullException on every
		/// lookup path, and an empty string is an ordinary key that is distinct from null.
		/// </summary>
		public Dictionary<string,SkillSound> mSkillSoundDic = new Dictionary<string,SkillSound>();
		public Dictionary<int,SkillTree> mSkillTreeDic = new Dictionary<int,SkillTree>();
		public Dictionary<int,Skin> mSkinDic = new Dictionary<int,Skin>();
		public Dictionary<int,SnowmanBase> mSnowmanBaseDic = new Dictionary<int,SnowmanBase>();
		public Dictionary<int,SnowmanQuestion> mSnowmanQuestionDic = new Dictionary<int,SnowmanQuestion>();
		public Dictionary<int,SoulCost> mSoulCostDic = new Dictionary<int,SoulCost>();
		public Dictionary<int,SoulSkill> mSoulSkillDic = new Dictionary<int,SoulSkill>();
		public Dictionary<int,Sound> mSoundDic = new Dictionary<int,Sound>();
		public Dictionary<int,SoundGroup> mSoundGroupDic = new Dictionary<int,SoundGroup>();
		public Dictionary<int,SpeBase> mSpeBaseDic = new Dictionary<int,SpeBase>();
		public Dictionary<int,SpeRefCost> mSpeRefCostDic = new Dictionary<int,SpeRefCost>();
		public Dictionary<int,SpiritPurchase> mSpiritPurchaseDic = new Dictionary<int,SpiritPurchase>();
		public Dictionary<int,StaminaPurchase> mStaminaPurchaseDic = new Dictionary<int,StaminaPurchase>();
		public Dictionary<int,StaminaReward> mStaminaRewardDic = new Dictionary<int,StaminaReward>();
		public Dictionary<int,StarCondition> mStarConditionDic = new Dictionary<int,StarCondition>();
		/// <summary>
		/// Keys are plain int values, so 0 and negative numbers are valid keys like any other. A
		/// record stored under 0 is found by [0] or TryGetValue(0) exactly as one under 1 is found
		/// by [1].
		/// </summary>
		public Dictionary<int,SysSwitch> mSysSwitchDic = new Dictionary<int,SysSwitch>();
		/// <summary>
		/// Talent has a two-level table, mTalentDicDic. A flat key lookup here and a two-key lookup
		/// there are independent operations on separate instances.
		/// </summary>
		public Dictionary<int,Talent> mTalentDic = new Dictionary<int,Talent>();
		public Dictionary<int,TalentBase> mTalentBaseDic = new Dictionary<int,TalentBase>();
		public Dictionary<int,TalentDrawChooseItem> mTalentDrawChooseItemDic = new Dictionary<int,TalentDrawChooseItem>();
		public Dictionary<int,TalentDrawFirst> mTalentDrawFirstDic = new Dictionary<int,TalentDrawFirst>();
		public Dictionary<int,TalentSkill> mTalentSkillDic = new Dictionary<int,TalentSkill>();
		public Dictionary<int,Task> mTaskDic = new Dictionary<int,Task>();
		public Dictionary<int,TaskType> mTaskTypeDic = new Dictionary<int,TaskType>();
		public Dictionary<int,TeamChallengeLevel> mTeamChallengeLevelDic = new Dictionary<int,TeamChallengeLevel>();
		public Dictionary<int,TeamChallengeLevelSearch> mTeamChallengeLevelSearchDic = new Dictionary<int,TeamChallengeLevelSearch>();
		public Dictionary<int,TeamChallengeMonster> mTeamChallengeMonsterDic = new Dictionary<int,TeamChallengeMonster>();
		public Dictionary<int,TeamChallengePrecious> mTeamChallengePreciousDic = new Dictionary<int,TeamChallengePrecious>();
		public Dictionary<int,TeamChallengeReward> mTeamChallengeRewardDic = new Dictionary<int,TeamChallengeReward>();
		public Dictionary<int,ToolResult> mToolResultDic = new Dictionary<int,ToolResult>();
		public Dictionary<int,TopCupReward> mTopCupRewardDic = new Dictionary<int,TopCupReward>();
		public Dictionary<int,Tower> mTowerDic = new Dictionary<int,Tower>();
		public Dictionary<int,TowerAward> mTowerAwardDic = new Dictionary<int,TowerAward>();
		public Dictionary<int,TowerNormalAward> mTowerNormalAwardDic = new Dictionary<int,TowerNormalAward>();
		public Dictionary<int,TrialBase> mTrialBaseDic = new Dictionary<int,TrialBase>();
		public Dictionary<int,TrialRebornCost> mTrialRebornCostDic = new Dictionary<int,TrialRebornCost>();
		public Dictionary<int,Trialmove> mTrialmoveDic = new Dictionary<int,Trialmove>();
		public Dictionary<int,Upgrade> mUpgradeDic = new Dictionary<int,Upgrade>();
		/// <summary>
		/// ContainsKey followed by the indexer hashes the key twice. TryGetValue does the test and
		/// the read in one call and cannot throw for an absent key.
		/// </summary>
		public Dictionary<int,Vip> mVipDic = new Dictionary<int,Vip>();
		public Dictionary<int,VipBase> mVipBaseDic = new Dictionary<int,VipBase>();
		public Dictionary<int,VipCount> mVipCountDic = new Dictionary<int,VipCount>();
		public Dictionary<int,VipGift> mVipGiftDic = new Dictionary<int,VipGift>();
		public Dictionary<int,VipMounts> mVipMountsDic = new Dictionary<int,VipMounts>();
		public Dictionary<int,VipShow> mVipShowDic = new Dictionary<int,VipShow>();
		public Dictionary<int,Weather> mWeatherDic = new Dictionary<int,Weather>();
		public Dictionary<int,WorldBoss> mWorldBossDic = new Dictionary<int,WorldBoss>();
		public Dictionary<int,WorldBossBase> mWorldBossBaseDic = new Dictionary<int,WorldBossBase>();
		public Dictionary<int,WorldBossCity> mWorldBossCityDic = new Dictionary<int,WorldBossCity>();
		public Dictionary<int,WorldBossLevel> mWorldBossLevelDic = new Dictionary<int,WorldBossLevel>();
		public Dictionary<int,WorldBossLevelRewardShow> mWorldBossLevelRewardShowDic = new Dictionary<int,WorldBossLevelRewardShow>();
		public Dictionary<int,WorldBossRankReward> mWorldBossRankRewardDic = new Dictionary<int,WorldBossRankReward>();
		/// <summary>
		/// The one record type whose name begins with a lowercase letter. Its field keeps that
		/// spelling after the m prefix, giving mrelicsDic. C# names are case-sensitive, so relics
		/// is a different type from RelicsStrength, RelicsTask and RelicsUpgrade above.
		/// </summary>
		public Dictionary<int,relics> mrelicsDic = new Dictionary<int,relics>();
		/// <summary>
		/// From here on each field is a two-level table: the outer int key selects an inner
		/// Dictionary, and the inner int key selects one record. Reading mArmsDicDic[a][b] throws
		/// if a is absent from the outer map or b is absent from the inner one. A read that must
		/// not throw chains two TryGetValue calls. The outer map starts empty, and no inner map
		/// exists until one is created and stored under its outer key.
		/// </summary>
		public Dictionary<int,Dictionary<int,Arms>> mArmsDicDic = new Dictionary<int,Dictionary<int,Arms>>();
		/// <summary>
		/// Adding a record under a new outer key requires creating its inner map first.
		/// mArmsPropDicDic[k].Add(...) with an absent k throws KeyNotFoundException before Add
		/// runs. Calling TryGetValue on k, then creating and storing a new inner Dictionary when it
		/// fails, works for both new and existing k.
		/// </summary>
		public Dictionary<int,Dictionary<int,ArmsProp>> mArmsPropDicDic = new Dictionary<int,Dictionary<int,ArmsProp>>();
		public Dictionary<int,Dictionary<int,ArtifactStar>> mArtifactStarDicDic = new Dictionary<int,Dictionary<int,ArtifactStar>>();
		public Dictionary<int,Dictionary<int,ArtifactStrengthen>> mArtifactStrengthenDicDic = new Dictionary<int,Dictionary<int,ArtifactStrengthen>>();
		public Dictionary<int,Dictionary<int,Awake>> mAwakeDicDic = new Dictionary<int,Dictionary<int,Awake>>();
		public Dictionary<int,Dictionary<int,CampThroughItem>> mCampThroughItemDicDic = new Dictionary<int,Dictionary<int,CampThroughItem>>();
		/// <summary>
		/// Worked case: if outer key 3 holds an inner map with keys 1 and 2, then [3][2] returns a
		/// record and [3][4] throws. [4][1] throws at the first index even if inner key 1 exists
		/// under some other outer key, because each outer key has its own inner lookup.
		/// </summary>
		public Dictionary<int,Dictionary<int,HeroExp>> mHeroExpDicDic = new Dictionary<int,Dictionary<int,HeroExp>>();
		public Dictionary<int,Dictionary<int,HeroFetters>> mHeroFettersDicDic = new Dictionary<int,Dictionary<int,HeroFetters>>();
		public Dictionary<int,Dictionary<int,HeroGiftCost>> mHeroGiftCostDicDic = new Dictionary<int,Dictionary<int,HeroGiftCost>>();
		public Dictionary<int,Dictionary<int,HeroGiftSkill>> mHeroGiftSkillDicDic = new Dictionary<int,Dictionary<int,HeroGiftSkill>>();
		public Dictionary<int,Dictionary<int,HeroSoulSec>> mHeroSoulSecDicDic = new Dictionary<int,Dictionary<int,HeroSoulSec>>();
		/// <summary>
		/// Count on the outer map gives the number of outer keys, not the number of records. If
		/// outer keys 1 and 2 hold 3 and 4 inner entries, Count is 2 while the table holds 7
		/// records.
		/// </summary>
		public Dictionary<int,Dictionary<int,HeroStar>> mHeroStarDicDic = new Dictionary<int,Dictionary<int,HeroStar>>();
		public Dictionary<int,Dictionary<int,HeroStarRecycle>> mHeroStarRecycleDicDic = new Dictionary<int,Dictionary<int,HeroStarRecycle>>();
		public Dictionary<int,Dictionary<int,Introduce>> mIntroduceDicDic = new Dictionary<int,Dictionary<int,Introduce>>();
		public Dictionary<int,Dictionary<int,MineProduction>> mMineProductionDicDic = new Dictionary<int,Dictionary<int,MineProduction>>();
		/// <summary>
		/// An inner map may exist and still be empty, so finding an outer key does not guarantee
		/// any record under it. The inner TryGetValue result, or the inner Count, decides whether a
		/// record is there.
		/// </summary>
		public Dictionary<int,Dictionary<int,Office>> mOfficeDicDic = new Dictionary<int,Dictionary<int,Office>>();
		public Dictionary<int,Dictionary<int,OfficeType>> mOfficeTypeDicDic = new Dictionary<int,Dictionary<int,OfficeType>>();
		public Dictionary<int,Dictionary<int,RelicsStrength>> mRelicsStrengthDicDic = new Dictionary<int,Dictionary<int,RelicsStrength>>();
		public Dictionary<int,Dictionary<int,RelicsUpgrade>> mRelicsUpgradeDicDic = new Dictionary<int,Dictionary<int,RelicsUpgrade>>();
		/// <summary>
		/// Removing an outer key drops its whole inner map in one step. Removing inner keys one by
		/// one can leave an empty inner map behind under the outer key, which a later outer lookup
		/// still finds.
		/// </summary>
		public Dictionary<int,Dictionary<int,SevenDayShop>> mSevenDayShopDicDic = new Dictionary<int,Dictionary<int,SevenDayShop>>();
		public Dictionary<int,Dictionary<int,Shopitem>> mShopitemDicDic = new Dictionary<int,Dictionary<int,Shopitem>>();
		public Dictionary<int,Dictionary<int,SoulCost>> mSoulCostDicDic = new Dictionary<int,Dictionary<int,SoulCost>>();
		public Dictionary<int,Dictionary<int,SoulSkill>> mSoulSkillDicDic = new Dictionary<int,Dictionary<int,SoulSkill>>();
		public Dictionary<int,Dictionary<int,Talent>> mTalentDicDic = new Dictionary<int,Dictionary<int,Talent>>();
		/// <summary>
		/// This is the last of the 25 two-level tables. Each of them, from mArmsDicDic to this one,
		/// has a single-key table of the same record type declared above. So every record type in
		/// this group has both a one-key table and a two-key table.
		/// </summary>
		public Dictionary<int,Dictionary<int,TeamChallengeReward>> mTeamChallengeRewardDicDic = new Dictionary<int,Dictionary<int,TeamChallengeReward>>();
	}
}
