/*
 * Bundles 269 typed lists into one protobuf-net message, one repeated field per list, with tags 1
 * to 269 given in ordinal order of the element type names, so records of every type travel in a
 * single stream. Each list is created with the instance and exposed only through a getter. The
 * serializer writes a list by enumerating it, and when reading it fetches the same list and
 * appends each decoded element. Fields whose tags the contract lacks go through the IExtensible
 * method into extensionObject and are written out again. Reading into an instance that already
 * holds rows adds to them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB
{
    /// <summary>
    /// Marked both for .NET binary serialization and as a protobuf-net contract. The contract Name
    /// only labels the message in generated schema text. A protobuf stream carries tags and values
    /// but no type name, so renaming the class or this Name leaves stored protobuf bytes readable.
    /// Implementing IExtensible is what lets an instance keep fields it has no property for.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "DBStoreList")]
    public class DBStoreList : IExtensible
    {
        /// <summary>
        /// Starts null and holds no rows of its own. The explicit GetExtensionObject at the end of
        /// the class creates it on demand and hands it to protobuf-net, which parks any field with
        /// an unrecognised tag here and emits it again when this instance is serialized. An example
        /// is tag 270 from a writer that knows one more list. It has no ProtoMember attribute, so
        /// it is never written as an ordinary field.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Every backing list is readonly and initialised inline, so each property returns a
        /// non-null list from construction onward, and the reference it returns never changes; only
        /// the contents do. A caller may keep the reference from any getter and will see later
        /// additions. Emptying a table means calling Clear, because there is no setter to swap in a
        /// new list.
        /// </summary>
        private readonly List<ASevenDayScoreAward> _listASevenDayScoreAward = new List<ASevenDayScoreAward>();
        /// <summary>
        /// These fields are declared in the same ordinal name order as the tags below, so each
        /// field sits at the same relative position as its property. Keeping the two sequences
        /// aligned makes an unpaired field or property easy to spot.
        /// </summary>
        private readonly List<ASevenDayTask> _listASevenDayTask = new List<ASevenDayTask>();
        private readonly List<ActiveReward> _listActiveReward = new List<ActiveReward>();
		/// <summary>
		/// A new List&lt;T&gt; starts with capacity zero. The first Add allocates room for four,
		/// and each overflow doubles it. Loading 100 Activity rows therefore grows the backing
		/// array through 4, 8, 16, 32, 64 and 128, copying the elements at every step.
		/// </summary>
		private readonly List<Activity> _listActivity = new List<Activity>();
		private readonly List<ActivityBase> _listActivityBase = new List<ActivityBase>();
        private readonly List<ActivityFight> _listActivityFight = new List<ActivityFight>();
        private readonly List<ActivityOpen> _listActivityOpen = new List<ActivityOpen>();
        private readonly List<AllRank> _listAllRank = new List<AllRank>();
        private readonly List<Arena> _listArena = new List<Arena>();
        private readonly List<ArenaBase> _listArenaBase = new List<ArenaBase>();
		private readonly List<ArenaReward> _listArenaReward = new List<ArenaReward>();
        private readonly List<ArenaTopReward> _listArenaTopReward = new List<ArenaTopReward>();
        /// <summary>
        /// Types that share a prefix, such as Arms, ArmsProp and ArmsSkill, get separate lists and
        /// separate tags. Nothing in this class links rows across them, so any cross-reference
        /// between such lists is resolved by whatever code reads the rows.
        /// </summary>
        private readonly List<Arms> _listArms = new List<Arms>();
        private readonly List<ArmsProp> _listArmsProp = new List<ArmsProp>();
        private readonly List<ArmsSkill> _listArmsSkill = new List<ArmsSkill>();
        private readonly List<Artifact> _listArtifact = new List<Artifact>();
        private readonly List<ArtifactSlot> _listArtifactSlot = new List<ArtifactSlot>();
        private readonly List<ArtifactStar> _listArtifactStar = new List<ArtifactStar>();
        private readonly List<ArtifactStrengthen> _listArtifactStrengthen = new List<ArtifactStrengthen>();
        private readonly List<ArtifactUpgrade> _listArtifactUpgrade = new List<ArtifactUpgrade>();
        private readonly List<ArtifactWash> _listArtifactWash = new List<ArtifactWash>();
        private readonly List<Awake> _listAwake = new List<Awake>();
        private readonly List<BackGift> _listBackGift = new List<BackGift>();
        private readonly List<BackLogin> _listBackLogin = new List<BackLogin>();
        private readonly List<BackPay> _listBackPay = new List<BackPay>();
        private readonly List<Barbarian> _listBarbarian = new List<Barbarian>();
        private readonly List<BarbarianBase> _listBarbarianBase = new List<BarbarianBase>();
        private readonly List<BarbarianEvent> _listBarbarianEvent = new List<BarbarianEvent>();
        private readonly List<BarbarianMonster> _listBarbarianMonster = new List<BarbarianMonster>();
        private readonly List<BarbarianRank> _listBarbarianRank = new List<BarbarianRank>();
        private readonly List<BarbarianTimesAward> _listBarbarianTimesAward = new List<BarbarianTimesAward>();
        /// <summary>
        /// Each list accepts duplicate elements and keeps insertion order. Protobuf repeated fields
        /// preserve element order, so a list written as A, B, A reads back as A, B, A, appended in
        /// that sequence.
        /// </summary>
        private readonly List<BossDrop> _listBossDrop = new List<BossDrop>();
        private readonly List<BoxN> _listBoxN = new List<BoxN>();
        private readonly List<BuffList> _listBuffList = new List<BuffList>();
		private readonly List<CampActOpen> _listCampActOpen = new List<CampActOpen>();
		private readonly List<CampBase> _listCampBase = new List<CampBase>();
        private readonly List<CampBattlePersonalTask> _listCampBattlePersonalTask = new List<CampBattlePersonalTask>();
        private readonly List<CampBattleSlot> _listCampBattleSlot = new List<CampBattleSlot>();
        private readonly List<CampBattleSpot> _listCampBattleSpot = new List<CampBattleSpot>();
        private readonly List<CampBattleSpotLine> _listCampBattleSpotLine = new List<CampBattleSpotLine>();
        private readonly List<CampBattleTask> _listCampBattleTask = new List<CampBattleTask>();
        private readonly List<CampBattleTaskOpen> _listCampBattleTaskOpen = new List<CampBattleTaskOpen>();
        /// <summary>
        /// Constructing one instance allocates all 269 list objects up front, even when a caller
        /// needs only a few. A list that stays empty still exists and contributes zero bytes to the
        /// stream.
        /// </summary>
        private readonly List<CampGrain> _listCampGrain = new List<CampGrain>();
        private readonly List<CampMine> _listCampMine = new List<CampMine>();
        private readonly List<CampMineProduction> _listCampMineProduction = new List<CampMineProduction>();
        private readonly List<CampMineUnlock> _listCampMineUnlock = new List<CampMineUnlock>();
        private readonly List<CampMineUpgrade> _listCampMineUpgrade = new List<CampMineUpgrade>();
        private readonly List<CampOfficeRank> _listCampOfficeRank = new List<CampOfficeRank>();
        private readonly List<CampOfficeRight> _listCampOfficeRight = new List<CampOfficeRight>();
        private readonly List<CampReward> _listCampReward = new List<CampReward>();
       private readonly List<CampRoleReward> _listCampRoleReward = new List<CampRoleReward>();
        private readonly List<CampThrough> _listCampThrough = new List<CampThrough>();
        private readonly List<CampThroughItem> _listCampThroughItem = new List<CampThroughItem>();
        private readonly List<CampTurntable> _listCampTurntable = new List<CampTurntable>();
        /// <summary>
        /// Each field is assigned once, so two calls to the same getter return the same object, and
        /// ReferenceEquals on them is true for the lifetime of the instance.
        /// </summary>
        private readonly List<ChannelBase> _listChannelBase = new List<ChannelBase>();
        private readonly List<Chapter> _listChapter = new List<Chapter>();
        private readonly List<ChatBase> _listChatBase = new List<ChatBase>();
        private readonly List<ChatNotice> _listChatNotice = new List<ChatNotice>();
		private readonly List<Coin> _listCoin = new List<Coin>();
		private readonly List<CoinLevel> _listCoinLevel = new List<CoinLevel>();
		private readonly List<CoinPurchase> _listCoinPurchase = new List<CoinPurchase>();
        private readonly List<CommitLike> _listCommitLike = new List<CommitLike>();
        private readonly List<DailySumPayReward> _listDailySumPayReward = new List<DailySumPayReward>();
        private readonly List<DailyTask> _listDailyTask = new List<DailyTask>();
        private readonly List<DepreFactor> _listDepreFactor = new List<DepreFactor>();
        private readonly List<Drawing> _listDrawing = new List<Drawing>();
        private readonly List<Dropbox> _listDropbox = new List<Dropbox>();
        /// <summary>
        /// List&lt;T&gt; does not synchronise its own access. If one thread fills a list while
        /// another reads it or serializes this instance, the callers must coordinate, for example
        /// by finishing all loading before sharing the instance.
        /// </summary>
        private readonly List<Email> _listEmail = new List<Email>();
        private readonly List<Equip> _listEquip = new List<Equip>();
		private readonly List<EquipBase> _listEquipBase = new List<EquipBase>();
		private readonly List<EquipCoinCost> _listEquipCoinCost = new List<EquipCoinCost>();
		private readonly List<EquipMaterialGroup> _listEquipMaterialGroup = new List<EquipMaterialGroup>();
		private readonly List<EquipRecycle> _listEquipRecycle = new List<EquipRecycle>();
		private readonly List<Errorcode> _listErrorcode = new List<Errorcode>();
		private readonly List<EventRecruit> _listEventRecruit = new List<EventRecruit>();
		private readonly List<Exchange> _listExchange = new List<Exchange>();
		private readonly List<ExchangeBase> _listExchangeBase = new List<ExchangeBase>();
		private readonly List<FemaleFirstName> _listFemaleFirstName = new List<FemaleFirstName>();
		private readonly List<FightBorn> _listFightBorn = new List<FightBorn>();
		private readonly List<FightGuide> _listFightGuide = new List<FightGuide>();
		private readonly List<FightSet> _listFightSet = new List<FightSet>();
		private readonly List<Forge> _listForge = new List<Forge>();
		private readonly List<Form> _listForm = new List<Form>();
        private readonly List<FormRestrict> _listFormRestrict = new List<FormRestrict>();
        private readonly List<FragConvert> _listFragConvert = new List<FragConvert>();
        private readonly List<Function> _listFunction = new List<Function>();
        private readonly List<FunctionOpen> _listFunctionOpen = new List<FunctionOpen>();
        private readonly List<Fund> _listFund = new List<Fund>();
        private readonly List<Gem> _listGem = new List<Gem>();
        private readonly List<GemCellType> _listGemCellType = new List<GemCellType>();
		private readonly List<Growing> _listGrowing = new List<Growing>();
		private readonly List<GuideStep> _listGuideStep = new List<GuideStep>();
		private readonly List<GuideSubStep> _listGuideSubStep = new List<GuideSubStep>();
		/// <summary>
		/// The Guild lists run from GuildBase to GuildQualifiction, eighteen fields backing tags 94
		/// to 111. GuildBase comes before GuildBattleChat because 's' sorts before 't' at the
		/// fourth letter after Guild.
		/// </summary>
		private readonly List<GuildBase> _listGuildBase = new List<GuildBase>();
		private readonly List<GuildBattleChat> _listGuildBattleChat = new List<GuildBattleChat>();
		private readonly List<GuildBattleCity> _listGuildBattleCity = new List<GuildBattleCity>();
		private readonly List<GuildBattlePersonRank> _listGuildBattlePersonRank = new List<GuildBattlePersonRank>();
		private readonly List<GuildBattleRank> _listGuildBattleRank = new List<GuildBattleRank>();
		private readonly List<GuildBattleSeverPersonRank> _listGuildBattleSeverPersonRank = new List<GuildBattleSeverPersonRank>();
		private readonly List<GuildChapter> _listGuildChapter = new List<GuildChapter>();
		private readonly List<GuildChapterFight> _listGuildChapterFight = new List<GuildChapterFight>();
		private readonly List<GuildDungeon> _listGuildDungeon = new List<GuildDungeon>();
		private readonly List<GuildDungeonAward> _listGuildDungeonAward = new List<GuildDungeonAward>();
		private readonly List<GuildDungeonBoss> _listGuildDungeonBoss = new List<GuildDungeonBoss>();
		private readonly List<GuildDungeonSpot> _listGuildDungeonSpot = new List<GuildDungeonSpot>();
		private readonly List<GuildFlag> _listGuildFlag = new List<GuildFlag>();
		private readonly List<GuildFlagLv> _listGuildFlagLv = new List<GuildFlagLv>();
		private readonly List<GuildLog> _listGuildLog = new List<GuildLog>();
		private readonly List<GuildLv> _listGuildLv = new List<GuildLv>();
		private readonly List<GuildMember> _listGuildMember = new List<GuildMember>();
        private readonly List<GuildQualifiction> _listGuildQualifiction = new List<GuildQualifiction>();
        /// <summary>
        /// The Hero group, from Hero through HeroStarRecycle, is seventeen independent lists. Their
        /// positions here and their tags, 112 to 128, come from name order alone.
        /// </summary>
        private readonly List<Hero> _listHero = new List<Hero>();
        private readonly List<HeroBase> _listHeroBase = new List<HeroBase>();
        private readonly List<HeroEvolution> _listHeroEvolution = new List<HeroEvolution>();
        private readonly List<HeroEvolutionColor> _listHeroEvolutionColor = new List<HeroEvolutionColor>();
        private readonly List<HeroExp> _listHeroExp = new List<HeroExp>();
        private readonly List<HeroFetters> _listHeroFetters = new List<HeroFetters>();
        private readonly List<HeroGift> _listHeroGift = new List<HeroGift>();
        private readonly List<HeroGiftCost> _listHeroGiftCost = new List<HeroGiftCost>();
        private readonly List<HeroGiftProp> _listHeroGiftProp = new List<HeroGiftProp>();
        private readonly List<HeroGiftSkill> _listHeroGiftSkill = new List<HeroGiftSkill>();
        private readonly List<HeroLabel> _listHeroLabel = new List<HeroLabel>();
        private readonly List<HeroRecycle> _listHeroRecycle = new List<HeroRecycle>();
        private readonly List<HeroSkin> _listHeroSkin = new List<HeroSkin>();
        private readonly List<HeroSoul> _listHeroSoul = new List<HeroSoul>();
        private readonly List<HeroSoulSec> _listHeroSoulSec = new List<HeroSoulSec>();
        private readonly List<HeroStar> _listHeroStar = new List<HeroStar>();
        private readonly List<HeroStarRecycle> _listHeroStarRecycle = new List<HeroStarRecycle>();
        private readonly List<Introduce> _listIntroduce = new List<Introduce>();
        private readonly List<Item> _listItem = new List<Item>();
        private readonly List<KickOutReason> _listKickOutReason = new List<KickOutReason>();
        /// <summary>
        /// The Language lists are seven separate fields with tags 132 to 138. They share no
        /// storage, so a row added to one of them is not visible through any other.
        /// </summary>
        private readonly List<Language> _listLanguage = new List<Language>();
        private readonly List<LanguageCN> _listLanguageCN = new List<LanguageCN>();
        private readonly List<LanguageEN> _listLanguageEN = new List<LanguageEN>();
        private readonly List<LanguageJP> _listLanguageJP = new List<LanguageJP>();
        private readonly List<LanguageKR> _listLanguageKR = new List<LanguageKR>();
        private readonly List<LanguageTA> _listLanguageTA = new List<LanguageTA>();
        private readonly List<LanguageVT> _listLanguageVT = new List<LanguageVT>();
        private readonly List<LastName> _listLastName = new List<LastName>();
        private readonly List<LegendRecruitRank> _listLegendRecruitRank = new List<LegendRecruitRank>();
        private readonly List<LegendRecruitTimes> _listLegendRecruitTimes = new List<LegendRecruitTimes>();
        private readonly List<LevelUpReward> _listLevelUpReward = new List<LevelUpReward>();
        private readonly List<LoadingHero> _listLoadingHero = new List<LoadingHero>();
        private readonly List<LoadingTips> _listLoadingTips = new List<LoadingTips>();
		private readonly List<LoginActReward> _listLoginActReward = new List<LoginActReward>();
		private readonly List<LoginLottery> _listLoginLottery = new List<LoginLottery>();
		private readonly List<LoginLotteryBase> _listLoginLotteryBase = new List<LoginLotteryBase>();
		/// <summary>
		/// LoginLottery, LoginLotteryBase, Lottery and LotteryBase are four separate lists. The
		/// Login pair sorts ahead under the Lo names, so lists with similar names are not always
		/// next to each other.
		/// </summary>
		private readonly List<Lottery> _listLottery = new List<Lottery>();
		private readonly List<LotteryBase> _listLotteryBase = new List<LotteryBase>();
        private readonly List<LuckyTurntable> _listLuckyTurntable = new List<LuckyTurntable>();
        private readonly List<LuckyTurntableBase> _listLuckyTurntableBase = new List<LuckyTurntableBase>();
        private readonly List<MaleFirstName> _listMaleFirstName = new List<MaleFirstName>();
		private readonly List<MineBase> _listMineBase = new List<MineBase>();
		private readonly List<MineProduction> _listMineProduction = new List<MineProduction>();
        private readonly List<MineSpeed> _listMineSpeed = new List<MineSpeed>();
		private readonly List<MineUnlock> _listMineUnlock = new List<MineUnlock>();
		private readonly List<ModelSound> _listModelSound = new List<ModelSound>();
        private readonly List<MonsterBase> _listMonsterBase = new List<MonsterBase>();
        private readonly List<MonsterProperty> _listMonsterProperty = new List<MonsterProperty>();
        private readonly List<MonsterStrength> _listMonsterStrength = new List<MonsterStrength>();
        private readonly List<Mounts> _listMounts = new List<Mounts>();
        private readonly List<MountsEquip> _listMountsEquip = new List<MountsEquip>();
        private readonly List<MountsEquipment> _listMountsEquipment = new List<MountsEquipment>();
        private readonly List<MountsStar> _listMountsStar = new List<MountsStar>();
        private readonly List<MountsTrain> _listMountsTrain = new List<MountsTrain>();
        private readonly List<Mysticshop> _listMysticshop = new List<Mysticshop>();
        private readonly List<MysticshopRefreshCost> _listMysticshopRefreshCost = new List<MysticshopRefreshCost>();
        private readonly List<NPC> _listNPC = new List<NPC>();
        private readonly List<Office> _listOffice = new List<Office>();
        private readonly List<OfficeBase> _listOfficeBase = new List<OfficeBase>();
        private readonly List<OfficePrestigeLevel> _listOfficePrestigeLevel = new List<OfficePrestigeLevel>();
        private readonly List<OfficeType> _listOfficeType = new List<OfficeType>();
        private readonly List<Parameters> _listParameters = new List<Parameters>();
        private readonly List<Pay> _listPay = new List<Pay>();
        private readonly List<PeakArena> _listPeakArena = new List<PeakArena>();
        private readonly List<PeakArenaAddTimesCost> _listPeakArenaAddTimesCost = new List<PeakArenaAddTimesCost>();
        private readonly List<PeakArenaBase> _listPeakArenaBase = new List<PeakArenaBase>();
        private readonly List<PeakArenaFormat> _listPeakArenaFormat = new List<PeakArenaFormat>();
        private readonly List<PeakArenaMatch> _listPeakArenaMatch = new List<PeakArenaMatch>();
        private readonly List<PeakArenaReward> _listPeakArenaReward = new List<PeakArenaReward>();
        private readonly List<Plot> _listPlot = new List<Plot>();
        private readonly List<PlotRole> _listPlotRole = new List<PlotRole>();
		private readonly List<PowerSet> _listPowerSet = new List<PowerSet>();
		private readonly List<PrologueSubtitle> _listPrologueSubtitle = new List<PrologueSubtitle>();
		private readonly List<PromotionsBase> _listPromotionsBase = new List<PromotionsBase>();
		private readonly List<PropTransformation> _listPropTransformation = new List<PropTransformation>();
		private readonly List<PushMessages> _listPushMessages = new List<PushMessages>();
		private readonly List<QuenchProp> _listQuenchProp = new List<QuenchProp>();
		private readonly List<QuestionRank> _listQuestionRank = new List<QuestionRank>();
		private readonly List<Ranking> _listRanking = new List<Ranking>();
		private readonly List<RecruitBase> _listRecruitBase = new List<RecruitBase>();
		private readonly List<RecruitShowList> _listRecruitShowList = new List<RecruitShowList>();
		/// <summary>
		/// RelicsStrength, RelicsTask and RelicsUpgrade sort among the R names, while the lowercase
		/// relics list is declared at the very end. The two spellings are distinct types with
		/// distinct lists.
		/// </summary>
		private readonly List<RelicsStrength> _listRelicsStrength = new List<RelicsStrength>();
		private readonly List<RelicsTask> _listRelicsTask = new List<RelicsTask>();
		private readonly List<RelicsUpgrade> _listRelicsUpgrade = new List<RelicsUpgrade>();
        private readonly List<Rising> _listRising = new List<Rising>();
        private readonly List<RoleAvatar> _listRoleAvatar = new List<RoleAvatar>();
        private readonly List<RoleBase> _listRoleBase = new List<RoleBase>();
        private readonly List<RoleExp> _listRoleExp = new List<RoleExp>();
        private readonly List<RoleModel> _listRoleModel = new List<RoleModel>();
        private readonly List<RoleNameBase> _listRoleNameBase = new List<RoleNameBase>();
        private readonly List<Rules> _listRules = new List<Rules>();
        private readonly List<RulesAward> _listRulesAward = new List<RulesAward>();
        private readonly List<Scene> _listScene = new List<Scene>();
        private readonly List<SevenDayShop> _listSevenDayShop = new List<SevenDayShop>();
        private readonly List<SevenDayTask> _listSevenDayTask = new List<SevenDayTask>();
        private readonly List<ShareBase> _listShareBase = new List<ShareBase>();
        private readonly List<ShieldWord> _listShieldWord = new List<ShieldWord>();
        private readonly List<ShopReset> _listShopReset = new List<ShopReset>();
        private readonly List<Shopitem> _listShopitem = new List<Shopitem>();
        private readonly List<Shopturn> _listShopturn = new List<Shopturn>();
        private readonly List<SignPay> _listSignPay = new List<SignPay>();
		private readonly List<SignReward> _listSignReward = new List<SignReward>();
		private readonly List<Skill> _listSkill = new List<Skill>();
		private readonly List<SkillBase> _listSkillBase = new List<SkillBase>();
		private readonly List<SkillElement> _listSkillElement = new List<SkillElement>();
		private readonly List<SkillGift> _listSkillGift = new List<SkillGift>();
		private readonly List<SkillPoint> _listSkillPoint = new List<SkillPoint>();
		private readonly List<SkillSound> _listSkillSound = new List<SkillSound>();
		private readonly List<SkillTree> _listSkillTree = new List<SkillTree>();
		private readonly List<Skin> _listSkin = new List<Skin>();
		private readonly List<SnowmanBase> _listSnowmanBase = new List<SnowmanBase>();
		private readonly List<SnowmanQuestion> _listSnowmanQuestion = new List<SnowmanQuestion>();
		private readonly List<SoulCost> _listSoulCost = new List<SoulCost>();
		private readonly List<SoulSkill> _listSoulSkill = new List<SoulSkill>();
		private readonly List<Sound> _listSound = new List<Sound>();
		private readonly List<SoundGroup> _listSoundGroup = new List<SoundGroup>();
		private readonly List<SpeBase> _listSpeBase = new List<SpeBase>();
		private readonly List<SpeRefCost> _listSpeRefCost = new List<SpeRefCost>();
        private readonly List<SpiritPurchase> _listSpiritPurchase = new List<SpiritPurchase>();
        private readonly List<StaminaPurchase> _listStaminaPurchase = new List<StaminaPurchase>();
		private readonly List<StaminaReward> _listStaminaReward = new List<StaminaReward>();
		private readonly List<StarCondition> _listStarCondition = new List<StarCondition>();
		private readonly List<SysSwitch> _listSysSwitch = new List<SysSwitch>();
		private readonly List<Talent> _listTalent = new List<Talent>();
		private readonly List<TalentBase> _listTalentBase = new List<TalentBase>();
        private readonly List<TalentDrawChooseItem> _listTalentDrawChooseItem = new List<TalentDrawChooseItem>();
        private readonly List<TalentDrawFirst> _listTalentDrawFirst = new List<TalentDrawFirst>();
        private readonly List<TalentSkill> _listTalentSkill = new List<TalentSkill>();
        private readonly List<Task> _listTask = new List<Task>();
        private readonly List<TaskType> _listTaskType = new List<TaskType>();
        private readonly List<TeamChallengeLevel> _listTeamChallengeLevel = new List<TeamChallengeLevel>();
        private readonly List<TeamChallengeLevelSearch> _listTeamChallengeLevelSearch = new List<TeamChallengeLevelSearch>();
        private readonly List<TeamChallengeMonster> _listTeamChallengeMonster = new List<TeamChallengeMonster>();
        private readonly List<TeamChallengePrecious> _listTeamChallengePrecious = new List<TeamChallengePrecious>();
        private readonly List<TeamChallengeReward> _listTeamChallengeReward = new List<TeamChallengeReward>();
        private readonly List<ToolResult> _listToolResult = new List<ToolResult>();
        private readonly List<TopCupReward> _listTopCupReward = new List<TopCupReward>();
        private readonly List<Tower> _listTower = new List<Tower>();
        private readonly List<TowerAward> _listTowerAward = new List<TowerAward>();
        private readonly List<TowerNormalAward> _listTowerNormalAward = new List<TowerNormalAward>();
        private readonly List<TrialBase> _listTrialBase = new List<TrialBase>();
        private readonly List<TrialRebornCost> _listTrialRebornCost = new List<TrialRebornCost>();
        private readonly List<Trialmove> _listTrialmove = new List<Trialmove>();
		private readonly List<Upgrade> _listUpgrade = new List<Upgrade>();
		private readonly List<Vip> _listVip = new List<Vip>();
		private readonly List<VipBase> _listVipBase = new List<VipBase>();
		private readonly List<VipCount> _listVipCount = new List<VipCount>();
        private readonly List<VipGift> _listVipGift = new List<VipGift>();
        private readonly List<VipMounts> _listVipMounts = new List<VipMounts>();
        private readonly List<VipShow> _listVipShow = new List<VipShow>();
		private readonly List<Weather> _listWeather = new List<Weather>();
		private readonly List<WorldBoss> _listWorldBoss = new List<WorldBoss>();
        private readonly List<WorldBossBase> _listWorldBossBase = new List<WorldBossBase>();
        private readonly List<WorldBossCity> _listWorldBossCity = new List<WorldBossCity>();
        private readonly List<WorldBossLevel> _listWorldBossLevel = new List<WorldBossLevel>();
        private readonly List<WorldBossLevelRewardShow> _listWorldBossLevelRewardShow = new List<WorldBossLevelRewardShow>();
        private readonly List<WorldBossRankReward> _listWorldBossRankReward = new List<WorldBossRankReward>();
		/// <summary>
		/// Under ordinal comparison the lowercase relics sorts after every uppercase name. That is
		/// why its list is declared last and takes the highest tag, 269, rather than sitting next
		/// to RelicsStrength.
		/// </summary>
		private readonly List<relics> _listrelics = new List<relics>();

        /// <summary>
        /// protobuf-net reaches this list through the getter alone. When writing, it emits one
        /// field per element under tag 1; when reading, it calls the getter and Adds each decoded
        /// element, so no setter is needed. A tag-1 key is (1 &lt;&lt; 3) | wire type, so a
        /// length-delimited element begins with the single byte 10.
        /// </summary>
        [ProtoMember(1, Name = "listASevenDayScoreAward", DataFormat = DataFormat.Default)]
        public List<ASevenDayScoreAward> listASevenDayScoreAward
        {
            get { return _listASevenDayScoreAward; }
        }
        /// <summary>
        /// A tag-2 key is (2 &lt;&lt; 3) | wire type, which is 18 for a length-delimited element.
        /// Tags 1 to 15 all keep their key within one byte, because the largest such key, (15
        /// &lt;&lt; 3) | 5, is 125.
        /// </summary>
        [ProtoMember(2, Name = "listASevenDayTask", DataFormat = DataFormat.Default)]
        public List<ASevenDayTask> listASevenDayTask
        {
            get { return _listASevenDayTask; }
        }
        /// <summary>
        /// Name is used when protobuf-net describes the contract as schema text. The binary stream
        /// identifies this list only by tag 3, so changing Name leaves stored bytes readable, but
        /// changing 3 does not.
        /// </summary>
        [ProtoMember(3, Name = "listActiveReward", DataFormat = DataFormat.Default)]
        public List<ActiveReward> listActiveReward
        {
            get { return _listActiveReward; }
        }
        /// <summary>
        /// Repeated fields with DataFormat.Default are not packed, so every element repeats the
        /// key. Four Activity rows therefore cost four key bytes here, one per element, on top of
        /// each element's own encoding.
        /// </summary>
        [ProtoMember(4, Name = "listActivity", DataFormat = DataFormat.Default)]
        public List<Activity> listActivity
        {
            get { return _listActivity; }
        }         [ProtoMember(5, Name = "listActivityBase", DataFormat = DataFormat.Default)]
        public List<ActivityBase> listActivityBase
        {
            // Tag 5 follows tag 4 with no gap. ActivityBase sorts directly after Activity, so the
            // two lists occupy neighbouring tags but share nothing else.
            get { return _listActivityBase; }
        }
        /// <summary>
        /// Reading a stream into an instance that already holds rows appends to them. Merging the
        /// same bytes twice leaves each ActivityFight element in this list twice, so to reload from
        /// scratch, use a new instance or clear the list first.
        /// </summary>
        [ProtoMember(6, Name = "listActivityFight", DataFormat = DataFormat.Default)]
        public List<ActivityFight> listActivityFight
        {
            get { return _listActivityFight; }
        }         [ProtoMember(7, Name = "listActivityOpen", DataFormat = DataFormat.Default)]
        public List<ActivityOpen> listActivityOpen
        {
            // When the stream has no element under tag 7, reading leaves this list as the
            // constructor made it: empty and not null. Callers can enumerate it without a null
            // check.
            get { return _listActivityOpen; }
        }
        /// <summary>
        /// Every tag is written out explicitly, so deleting this property would not shift any other
        /// tag. Data already stored under tag 8 would then be kept in extensionObject on read
        /// instead of landing in a list.
        /// </summary>
        [ProtoMember(8, Name = "listAllRank", DataFormat = DataFormat.Default)]
        public List<AllRank> listAllRank
        {
            get { return _listAllRank; }
        }         [ProtoMember(9, Name = "listArena", DataFormat = DataFormat.Default)]
        public List<Arena> listArena
        {
            // The getter hands out the live list, not a copy. Sorting or filtering it in place
            // changes what the next serialization writes under tag 9.
            get { return _listArena; }
        }
        /// <summary>
        /// For a length-delimited element, tag 10 gives key (10 &lt;&lt; 3) | 2 = 82, still a
        /// single byte.
        /// </summary>
        [ProtoMember(10, Name = "listArenaBase", DataFormat = DataFormat.Default)]
        public List<ArenaBase> listArenaBase
        {
            get { return _listArenaBase; }
        }
        /// <summary>
        /// Elements are written in list order. A length-delimited element whose body is 200 bytes
        /// gets the two-byte length prefix 0xC8 0x01, because any length above 127 needs a second
        /// varint byte.
        /// </summary>
        [ProtoMember(11, Name = "listArenaReward", DataFormat = DataFormat.Default)]
        public List<ArenaReward> listArenaReward
        {
            get { return _listArenaReward; }
        }
        /// <summary>
        /// The tag, not the element content, decides which list a decoded value joins. An
        /// ArenaTopReward written under tag 12 therefore comes back in this list even if an equal
        /// value exists elsewhere.
        /// </summary>
        [ProtoMember(12, Name = "listArenaTopReward", DataFormat = DataFormat.Default)]
        public List<ArenaTopReward> listArenaTopReward
        {
            get { return _listArenaTopReward; }
        }
        /// <summary>
        /// A new type whose name sorts into this range would tempt renumbering Arms and every list
        /// after it. Stored streams would then decode into the wrong lists, so a new list belongs
        /// on an unused tag such as 270, even though that breaks the alphabetical pattern.
        /// </summary>
        [ProtoMember(13, Name = "listArms", DataFormat = DataFormat.Default)]
        public List<Arms> listArms
        {
            get { return _listArms; }
        }         [ProtoMember(14, Name = "listArmsProp", DataFormat = DataFormat.Default)]
        public List<ArmsProp> listArmsProp
        {
            // Tag 14 is among the last with a single-byte key: (14 << 3) | 2 = 114.
            get { return _listArmsProp; }
        }         [ProtoMember(15, Name = "listArmsSkill", DataFormat = DataFormat.Default)]
        public List<ArmsSkill> listArmsSkill
        {
            // Tag 15 is the highest tag with a one-byte key. (15 << 3) | 2 = 122 fits under 128,
            // while the next tag's key does not.
            get { return _listArmsSkill; }
        }         [ProtoMember(16, Name = "listArtifact", DataFormat = DataFormat.Default)]
        public List<Artifact> listArtifact
        {
            // From tag 16 on, keys take two varint bytes. (16 << 3) | 2 = 130 is written as 0x82
            // 0x01, so each Artifact element costs one more key byte than an element of the lists
            // above. This tag opens the six Artifact lists, tags 16 to 21.
            get { return _listArtifact; }
        }
        /// <summary>
        /// (17 &lt;&lt; 3) | 2 = 138 is written as 0x8A 0x01. The low seven bits, 10, go in the
        /// first byte with the continuation bit set, and the remaining 1 goes in the second byte.
        /// </summary>
        [ProtoMember(17, Name = "listArtifactSlot", DataFormat = DataFormat.Default)]
        public List<ArtifactSlot> listArtifactSlot
        {
            get { return _listArtifactSlot; }
        }         [ProtoMember(18, Name = "listArtifactStar", DataFormat = DataFormat.Default)]
        public List<ArtifactStar> listArtifactStar
        {
            get { return _listArtifactStar; }
        }         [ProtoMember(19, Name = "listArtifactStrengthen", DataFormat = DataFormat.Default)]
        public List<ArtifactStrengthen> listArtifactStrengthen
        {
            get { return _listArtifactStrengthen; }
        }         [ProtoMember(20, Name = "listArtifactUpgrade", DataFormat = DataFormat.Default)]
        public List<ArtifactUpgrade> listArtifactUpgrade
        {
            // Tag 20 gives key 162, written as 0xA2 0x01, so five ArtifactUpgrade elements spend
            // ten bytes on keys alone.
            get { return _listArtifactUpgrade; }
        }
        /// <summary>
        /// The property type is the concrete List&lt;T&gt;, so callers get Add, Sort and RemoveAll
        /// directly. Whatever those leave in the list at write time is what goes out under tag 21.
        /// </summary>
        [ProtoMember(21, Name = "listArtifactWash", DataFormat = DataFormat.Default)]
        public List<ArtifactWash> listArtifactWash
        {
            get { return _listArtifactWash; }
        }
        /// <summary>
        /// Serialization does not inspect rows. Whatever Awake elements the list holds at write
        /// time, duplicates included, are written in order under tag 22.
        /// </summary>
        [ProtoMember(22, Name = "listAwake", DataFormat = DataFormat.Default)]
        public List<Awake> listAwake
        {
            get { return _listAwake; }
        }
        /// <summary>
        /// Each tag must stay unique within this contract. If another property also used tag 23, an
        /// incoming field could not be assigned to a single list.
        /// </summary>
        [ProtoMember(23, Name = "listBackGift", DataFormat = DataFormat.Default)]
        public List<BackGift> listBackGift
        {
            get { return _listBackGift; }
        }
        [ProtoMember(24, Name = "listBackLogin", DataFormat = DataFormat.Default)]
        public List<BackLogin> listBackLogin
        {
            get { return _listBackLogin; }
        }
        /// <summary>
        /// Adjacent tags imply no dependency between lists. Each of the Back lists, tags 23 to 25,
        /// is decoded on its own, whatever order the others arrive in.
        /// </summary>
        [ProtoMember(25, Name = "listBackPay", DataFormat = DataFormat.Default)]
        public List<BackPay> listBackPay
        {
            get { return _listBackPay; }
        }         [ProtoMember(26, Name = "listBarbarian", DataFormat = DataFormat.Default)]
        public List<Barbarian> listBarbarian
        {
            // Barbarian opens six lists, tags 26 to 31. Like every group here, their tags come
            // from name order, not from any tie between the lists.
            get { return _listBarbarian; }
        }         [ProtoMember(27, Name = "listBarbarianBase", DataFormat = DataFormat.Default)]
        public List<BarbarianBase> listBarbarianBase
        {
            get { return _listBarbarianBase; }
        }
        /// <summary>
        /// Protobuf readers accept fields in any order. A writer that emits tag 28 before tag 27
        /// still fills both lists correctly.
        /// </summary>
        [ProtoMember(28, Name = "listBarbarianEvent", DataFormat = DataFormat.Default)]
        public List<BarbarianEvent> listBarbarianEvent
        {
            get { return _listBarbarianEvent; }
        }
        /// <summary>
        /// If elements for tag 29 appear at several places in one stream, interleaved with other
        /// fields, all of them are appended here in the order they are met.
        /// </summary>
        [ProtoMember(29, Name = "listBarbarianMonster", DataFormat = DataFormat.Default)]
        public List<BarbarianMonster> listBarbarianMonster
        {
            get { return _listBarbarianMonster; }
        }         [ProtoMember(30, Name = "listBarbarianRank", DataFormat = DataFormat.Default)]
        public List<BarbarianRank> listBarbarianRank
        {
            get { return _listBarbarianRank; }
        }         [ProtoMember(31, Name = "listBarbarianTimesAward", DataFormat = DataFormat.Default)]
        public List<BarbarianTimesAward> listBarbarianTimesAward
        {
            // Tag 31 gives key 250 for a length-delimited element, written as 0xFA 0x01.
            get { return _listBarbarianTimesAward; }
        }
        /// <summary>
        /// Tag 32 gives key 258, written as 0x82 0x02. The second key byte equals the tag shifted
        /// right by four, so it grows by one every 16 tags, and every tag from 16 to 2047 fits in
        /// two bytes.
        /// </summary>
        [ProtoMember(32, Name = "listBossDrop", DataFormat = DataFormat.Default)]
        public List<BossDrop> listBossDrop
        {
            get { return _listBossDrop; }
        }
        /// <summary>
        /// A length-delimited element that encodes no fields still takes a slot. It is written as a
        /// two-byte key plus a length of 0, three bytes in all under tag 33, and it reads back as a
        /// new element with default values.
        /// </summary>
        [ProtoMember(33, Name = "listBoxN", DataFormat = DataFormat.Default)]
        public List<BoxN> listBoxN
        {
            get { return _listBoxN; }
        }
        [ProtoMember(34, Name = "listBuffList", DataFormat = DataFormat.Default)]
        public List<BuffList> listBuffList
        {
            get { return _listBuffList; }
        }         [ProtoMember(35, Name = "listCampActOpen", DataFormat = DataFormat.Default)]
        public List<CampActOpen> listCampActOpen
        {
            // The Camp lists run from tag 35 to 54: twenty independent fields, with CampActOpen
            // first because 'A' sorts before 'B'.
            get { return _listCampActOpen; }
        }         [ProtoMember(36, Name = "listCampBase", DataFormat = DataFormat.Default)]
        public List<CampBase> listCampBase
        {
            get { return _listCampBase; }
        }
        /// <summary>
        /// Removing an element before writing simply leaves it out of the stream. A reader cannot
        /// tell a removed CampBattlePersonalTask from one that was never added.
        /// </summary>
        [ProtoMember(37, Name = "listCampBattlePersonalTask", DataFormat = DataFormat.Default)]
        public List<CampBattlePersonalTask> listCampBattlePersonalTask
        {
            get { return _listCampBattlePersonalTask; }
        }
        [ProtoMember(38, Name = "listCampBattleSlot", DataFormat = DataFormat.Default)]
        public List<CampBattleSlot> listCampBattleSlot
        {
            get { return _listCampBattleSlot; }
        }
        /// <summary>
        /// Tag 39 gives key 314 for a length-delimited element, written as 0xBA 0x02.
        /// </summary>
        [ProtoMember(39, Name = "listCampBattleSpot", DataFormat = DataFormat.Default)]
        public List<CampBattleSpot> listCampBattleSpot
        {
            get { return _listCampBattleSpot; }
        }
        [ProtoMember(40, Name = "listCampBattleSpotLine", DataFormat = DataFormat.Default)]
        public List<CampBattleSpotLine> listCampBattleSpotLine
        {
            get { return _listCampBattleSpotLine; }
        }
        [ProtoMember(41, Name = "listCampBattleTask", DataFormat = DataFormat.Default)]
        public List<CampBattleTask> listCampBattleTask
        {
            get { return _listCampBattleTask; }
        }
        [ProtoMember(42, Name = "listCampBattleTaskOpen", DataFormat = DataFormat.Default)]
        public List<CampBattleTaskOpen> listCampBattleTaskOpen
        {
            get { return _listCampBattleTaskOpen; }
        }
        /// <summary>
        /// Clearing this list before reading a second stream keeps its contents equal to that
        /// stream's CampGrain rows. Without the Clear, rows from both streams are mixed.
        /// </summary>
        [ProtoMember(43, Name = "listCampGrain", DataFormat = DataFormat.Default)]
        public List<CampGrain> listCampGrain
        {
            get { return _listCampGrain; }
        }
        [ProtoMember(44, Name = "listCampMine", DataFormat = DataFormat.Default)]
        public List<CampMine> listCampMine
        {
            get { return _listCampMine; }
        }
        [ProtoMember(45, Name = "listCampMineProduction", DataFormat = DataFormat.Default)]
        public List<CampMineProduction> listCampMineProduction
        {
            get { return _listCampMineProduction; }
        }
        [ProtoMember(46, Name = "listCampMineUnlock", DataFormat = DataFormat.Default)]
        public List<CampMineUnlock> listCampMineUnlock
        {
            get { return _listCampMineUnlock; }
        }
        [ProtoMember(47, Name = "listCampMineUpgrade", DataFormat = DataFormat.Default)]
        public List<CampMineUpgrade> listCampMineUpgrade
        {
            get { return _listCampMineUpgrade; }
        }
        /// <summary>
        /// Tag 48 gives key 386, written as 0x82 0x03.
        /// </summary>
        [ProtoMember(48, Name = "listCampOfficeRank", DataFormat = DataFormat.Default)]
        public List<CampOfficeRank> listCampOfficeRank
        {
            get { return _listCampOfficeRank; }
        }
        [ProtoMember(49, Name = "listCampOfficeRight", DataFormat = DataFormat.Default)]
        public List<CampOfficeRight> listCampOfficeRight
        {
            get { return _listCampOfficeRight; }
        }
        /// <summary>
        /// Tag 50 gives key 402, written as 0x92 0x03. A list of ten CampReward elements spends
        /// twenty bytes on keys alone.
        /// </summary>
        [ProtoMember(50, Name = "listCampReward", DataFormat = DataFormat.Default)]
        public List<CampReward> listCampReward
        {
            get { return _listCampReward; }
        }
        [ProtoMember(51, Name = "listCampRoleReward", DataFormat = DataFormat.Default)]
        public List<CampRoleReward> listCampRoleReward
        {
            get { return _listCampRoleReward; }
        }        [ProtoMember(52, Name = "listCampThrough", DataFormat = DataFormat.Default)]
        public List<CampThrough> listCampThrough
        {
            // The getter body is identical across all the properties. Only the attribute's tag
            // ties this list to its place in the stream.
            get { return _listCampThrough; }
        }
        [ProtoMember(53, Name = "listCampThroughItem", DataFormat = DataFormat.Default)]
        public List<CampThroughItem> listCampThroughItem
        {
            get { return _listCampThroughItem; }
        }
        [ProtoMember(54, Name = "listCampTurntable", DataFormat = DataFormat.Default)]
        public List<CampTurntable> listCampTurntable
        {
            get { return _listCampTurntable; }
        }
        /// <summary>
        /// ChannelBase begins the four Ch lists, tags 55 to 58. Like every list here, it
        /// contributes bytes only when it is non-empty.
        /// </summary>
        [ProtoMember(55, Name = "listChannelBase", DataFormat = DataFormat.Default)]
        public List<ChannelBase> listChannelBase
        {
            get { return _listChannelBase; }
        }
        [ProtoMember(56, Name = "listChapter", DataFormat = DataFormat.Default)]
        public List<Chapter> listChapter
        {
            get { return _listChapter; }
        }
        [ProtoMember(57, Name = "listChatBase", DataFormat = DataFormat.Default)]
        public List<ChatBase> listChatBase
        {
            get { return _listChatBase; }
        }
        [ProtoMember(58, Name = "listChatNotice", DataFormat = DataFormat.Default)]
        public List<ChatNotice> listChatNotice
        {
            get { return _listChatNotice; }
        }
		/// <summary>
		/// The three Coin lists, tags 59 to 61, have separate element types. List&lt;Coin&gt; makes
		/// the compiler reject a CoinLevel added here, so rows cannot drift between them.
		/// </summary>
		[ProtoMember(59, Name = "listCoin", DataFormat = DataFormat.Default)]
		public List<Coin> listCoin
		{
			get { return _listCoin; }
		}
		[ProtoMember(60, Name = "listCoinLevel", DataFormat = DataFormat.Default)]
		public List<CoinLevel> listCoinLevel
		{
			get { return _listCoinLevel; }
		}
		[ProtoMember(61, Name = "listCoinPurchase", DataFormat = DataFormat.Default)]
		public List<CoinPurchase> listCoinPurchase
		{
			get { return _listCoinPurchase; }
		}
        [ProtoMember(62, Name = "listCommitLike", DataFormat = DataFormat.Default)]
        public List<CommitLike> listCommitLike
        {
            // Because the field is readonly, code inside this class cannot reassign it after
            // construction either. Any later change to this list goes through the list's own
            // methods.
            get { return _listCommitLike; }
        }         [ProtoMember(63, Name = "listDailySumPayReward", DataFormat = DataFormat.Default)]
        public List<DailySumPayReward> listDailySumPayReward
        {
            get { return _listDailySumPayReward; }
        }         [ProtoMember(64, Name = "listDailyTask", DataFormat = DataFormat.Default)]
        public List<DailyTask> listDailyTask
        {
            // Tag 64 gives key 514, written as 0x82 0x04.
            get { return _listDailyTask; }
        }         [ProtoMember(65, Name = "listDepreFactor", DataFormat = DataFormat.Default)]
        public List<DepreFactor> listDepreFactor
        {
            get { return _listDepreFactor; }
        }         [ProtoMember(66, Name = "listDrawing", DataFormat = DataFormat.Default)]
        public List<Drawing> listDrawing
        {
            // Changing the element type of this list while keeping tag 66 would make stored
            // Drawing data decode under the new type's rules. A changed element type needs a fresh
            // tag.
            get { return _listDrawing; }
        }         [ProtoMember(67, Name = "listDropbox", DataFormat = DataFormat.Default)]
        public List<Dropbox> listDropbox
        {
            get { return _listDropbox; }
        }         [ProtoMember(68, Name = "listEmail", DataFormat = DataFormat.Default)]
        public List<Email> listEmail
        {
            // Reading never removes elements. A stream with no Email rows leaves any rows already
            // in this list untouched.
            get { return _listEmail; }
        }
        /// <summary>
        /// Equip through EquipRecycle form five lists, tags 69 to 73. Equip comes first because a
        /// shorter name sorts before any longer name it prefixes.
        /// </summary>
        [ProtoMember(69, Name = "listEquip", DataFormat = DataFormat.Default)]
        public List<Equip> listEquip
        {
            get { return _listEquip; }
        }
		[ProtoMember(70, Name = "listEquipBase", DataFormat = DataFormat.Default)]
		public List<EquipBase> listEquipBase
		{
			get { return _listEquipBase; }
		}
		[ProtoMember(71, Name = "listEquipCoinCost", DataFormat = DataFormat.Default)]
		public List<EquipCoinCost> listEquipCoinCost
		{
			get { return _listEquipCoinCost; }
		}
		/// <summary>
		/// Each EquipMaterialGroup element is decoded on its own. A failure partway through a
		/// stream can leave this and earlier lists partly filled, so a failed read should not be
		/// reused as a complete set.
		/// </summary>
		[ProtoMember(72, Name = "listEquipMaterialGroup", DataFormat = DataFormat.Default)]
		public List<EquipMaterialGroup> listEquipMaterialGroup
		{
			get { return _listEquipMaterialGroup; }
		}
		[ProtoMember(73, Name = "listEquipRecycle", DataFormat = DataFormat.Default)]
		public List<EquipRecycle> listEquipRecycle
		{
			get { return _listEquipRecycle; }
		}
		/// <summary>
		/// Tag 74 gives key 594, written as 0xD2 0x04.
		/// </summary>
		[ProtoMember(74, Name = "listErrorcode", DataFormat = DataFormat.Default)]
		public List<Errorcode> listErrorcode
		{
			get { return _listErrorcode; }
		}
		[ProtoMember(75, Name = "listEventRecruit", DataFormat = DataFormat.Default)]
		public List<EventRecruit> listEventRecruit
		{
			get { return _listEventRecruit; }
		}
		/// <summary>
		/// Exchange and ExchangeBase, tags 76 and 77, are separate lists. Adding to one never
		/// changes the Count of the other.
		/// </summary>
		[ProtoMember(76, Name = "listExchange", DataFormat = DataFormat.Default)]
		public List<Exchange> listExchange
		{
			get { return _listExchange; }
		}
		[ProtoMember(77, Name = "listExchangeBase", DataFormat = DataFormat.Default)]
		public List<ExchangeBase> listExchangeBase
		{
			get { return _listExchangeBase; }
		}
		[ProtoMember(78, Name = "listFemaleFirstName", DataFormat = DataFormat.Default)]
		public List<FemaleFirstName> listFemaleFirstName
		{
			get { return _listFemaleFirstName; }
		}
		[ProtoMember(79, Name = "listFightBorn", DataFormat = DataFormat.Default)]
		public List<FightBorn> listFightBorn
		{
			get { return _listFightBorn; }
		}
		/// <summary>
		/// Field numbers 19000 to 19999 are reserved by protobuf, so no tag here may be placed in
		/// that range. Tags 1 to 269 sit far below it.
		/// </summary>
		[ProtoMember(80, Name = "listFightGuide", DataFormat = DataFormat.Default)]
		public List<FightGuide> listFightGuide
		{
			get { return _listFightGuide; }
		}
		[ProtoMember(81, Name = "listFightSet", DataFormat = DataFormat.Default)]
		public List<FightSet> listFightSet
		{
			get { return _listFightSet; }
		}
		[ProtoMember(82, Name = "listForge", DataFormat = DataFormat.Default)]
		public List<Forge> listForge
		{
			get { return _listForge; }
		}
		/// <summary>
		/// The Form list keeps its elements in the order they were added or read. Callers that need
		/// a lookup build their own index from it.
		/// </summary>
		[ProtoMember(83, Name = "listForm", DataFormat = DataFormat.Default)]
		public List<Form> listForm
		{
			get { return _listForm; }
		}
        [ProtoMember(84, Name = "listFormRestrict", DataFormat = DataFormat.Default)]
        public List<FormRestrict> listFormRestrict
        {
            get { return _listFormRestrict; }
        }
        [ProtoMember(85, Name = "listFragConvert", DataFormat = DataFormat.Default)]
        public List<FragConvert> listFragConvert
        {
            get { return _listFragConvert; }
        }
        /// <summary>
        /// Function and FunctionOpen are adjacent because the shorter name sorts first. Their tags,
        /// 86 and 87, are otherwise unrelated.
        /// </summary>
        [ProtoMember(86, Name = "listFunction", DataFormat = DataFormat.Default)]
        public List<Function> listFunction
        {
            get { return _listFunction; }
        }
        [ProtoMember(87, Name = "listFunctionOpen", DataFormat = DataFormat.Default)]
        public List<FunctionOpen> listFunctionOpen
        {
            get { return _listFunctionOpen; }
        }
        [ProtoMember(88, Name = "listFund", DataFormat = DataFormat.Default)]
        public List<Fund> listFund
        {
            get { return _listFund; }
        }
        /// <summary>
        /// Tag 89 gives key 714, written as 0xCA 0x05.
        /// </summary>
        [ProtoMember(89, Name = "listGem", DataFormat = DataFormat.Default)]
        public List<Gem> listGem
        {
            get { return _listGem; }
        }
        [ProtoMember(90, Name = "listGemCellType", DataFormat = DataFormat.Default)]
        public List<GemCellType> listGemCellType
        {
            get { return _listGemCellType; }
        }
		[ProtoMember(91, Name = "listGrowing", DataFormat = DataFormat.Default)]
		public List<Growing> listGrowing
		{
			get { return _listGrowing; }
		}
		/// <summary>
		/// GuideStep and GuideSubStep take tags 92 and 93. They are independent lists, so any
		/// parent-child link between steps lives in the elements, not in this class.
		/// </summary>
		[ProtoMember(92, Name = "listGuideStep", DataFormat = DataFormat.Default)]
		public List<GuideStep> listGuideStep
		{
			get { return _listGuideStep; }
		}
		[ProtoMember(93, Name = "listGuideSubStep", DataFormat = DataFormat.Default)]
		public List<GuideSubStep> listGuideSubStep
		{
			get { return _listGuideSubStep; }
		}
		[ProtoMember(94, Name = "listGuildBase", DataFormat = DataFormat.Default)]
		public List<GuildBase> listGuildBase
		{
			get { return _listGuildBase; }
		}
		/// <summary>
		/// GuildBattleChat precedes GuildBattleCity because "Cha" sorts before "Cit". Tags 95 and
		/// 96 follow from that.
		/// </summary>
		[ProtoMember(95, Name = "listGuildBattleChat", DataFormat = DataFormat.Default)]
		public List<GuildBattleChat> listGuildBattleChat
		{
			get { return _listGuildBattleChat; }
		}
		[ProtoMember(96, Name = "listGuildBattleCity", DataFormat = DataFormat.Default)]
		public List<GuildBattleCity> listGuildBattleCity
		{
			get { return _listGuildBattleCity; }
		}
		[ProtoMember(97, Name = "listGuildBattlePersonRank", DataFormat = DataFormat.Default)]
		public List<GuildBattlePersonRank> listGuildBattlePersonRank
		{
			get { return _listGuildBattlePersonRank; }
		}
		[ProtoMember(98, Name = "listGuildBattleRank", DataFormat = DataFormat.Default)]
		public List<GuildBattleRank> listGuildBattleRank
		{
			get { return _listGuildBattleRank; }
		}
		[ProtoMember(99, Name = "listGuildBattleSeverPersonRank", DataFormat = DataFormat.Default)]
		public List<GuildBattleSeverPersonRank> listGuildBattleSeverPersonRank
		{
			get { return _listGuildBattleSeverPersonRank; }
		}
		/// <summary>
		/// Tag 100 gives key 802, written as 0xA2 0x06, still two bytes.
		/// </summary>
		[ProtoMember(100, Name = "listGuildChapter", DataFormat = DataFormat.Default)]
		public List<GuildChapter> listGuildChapter
		{
			get { return _listGuildChapter; }
		}
		[ProtoMember(101, Name = "listGuildChapterFight", DataFormat = DataFormat.Default)]
		public List<GuildChapterFight> listGuildChapterFight
		{
			get { return _listGuildChapterFight; }
		}
		[ProtoMember(102, Name = "listGuildDungeon", DataFormat = DataFormat.Default)]
		public List<GuildDungeon> listGuildDungeon
		{
			get { return _listGuildDungeon; }
		}
		/// <summary>
		/// A GuildDungeonAward element read under tag 103 is appended here, even if an element with
		/// equal content already exists. Nothing deduplicates.
		/// </summary>
		[ProtoMember(103, Name = "listGuildDungeonAward", DataFormat = DataFormat.Default)]
		public List<GuildDungeonAward> listGuildDungeonAward
		{
			get { return _listGuildDungeonAward; }
		}
		[ProtoMember(104, Name = "listGuildDungeonBoss", DataFormat = DataFormat.Default)]
		public List<GuildDungeonBoss> listGuildDungeonBoss
		{
			get { return _listGuildDungeonBoss; }
		}
		[ProtoMember(105, Name = "listGuildDungeonSpot", DataFormat = DataFormat.Default)]
		public List<GuildDungeonSpot> listGuildDungeonSpot
		{
			get { return _listGuildDungeonSpot; }
		}
		[ProtoMember(106, Name = "listGuildFlag", DataFormat = DataFormat.Default)]
		public List<GuildFlag> listGuildFlag
		{
			get { return _listGuildFlag; }
		}
		/// <summary>
		/// GuildFlagLv sorts after GuildFlag, and GuildLog sorts before GuildLv because 'o'
		/// precedes 'v'. That gives tags 107 to 109 their order.
		/// </summary>
		[ProtoMember(107, Name = "listGuildFlagLv", DataFormat = DataFormat.Default)]
		public List<GuildFlagLv> listGuildFlagLv
		{
			get { return _listGuildFlagLv; }
		}
		[ProtoMember(108, Name = "listGuildLog", DataFormat = DataFormat.Default)]
		public List<GuildLog> listGuildLog
		{
			get { return _listGuildLog; }
		}
		[ProtoMember(109, Name = "listGuildLv", DataFormat = DataFormat.Default)]
		public List<GuildLv> listGuildLv
		{
			get { return _listGuildLv; }
		}
		[ProtoMember(110, Name = "listGuildMember", DataFormat = DataFormat.Default)]
		public List<GuildMember> listGuildMember
		{
			get { return _listGuildMember; }
		}
        /// <summary>
        /// Tag 111 closes the Guild range. The next tag, 112, opens the Hero lists.
        /// </summary>
        [ProtoMember(111, Name = "listGuildQualifiction", DataFormat = DataFormat.Default)]
        public List<GuildQualifiction> listGuildQualifiction
        {
            get { return _listGuildQualifiction; }
        }         [ProtoMember(112, Name = "listHero", DataFormat = DataFormat.Default)]
        public List<Hero> listHero
        {
            // Tag 112 gives key 898, written as 0x82 0x07.
            get { return _listHero; }
        }         [ProtoMember(113, Name = "listHeroBase", DataFormat = DataFormat.Default)]
        public List<HeroBase> listHeroBase
        {
            get { return _listHeroBase; }
        }         [ProtoMember(114, Name = "listHeroEvolution", DataFormat = DataFormat.Default)]
        public List<HeroEvolution> listHeroEvolution
        {
            // HeroEvolution and HeroEvolutionColor, tags 114 and 115, are separate lists. A caller
            // that fills one must fill the other itself if both are needed.
            get { return _listHeroEvolution; }
        }         [ProtoMember(115, Name = "listHeroEvolutionColor", DataFormat = DataFormat.Default)]
        public List<HeroEvolutionColor> listHeroEvolutionColor
        {
            get { return _listHeroEvolutionColor; }
        }         [ProtoMember(116, Name = "listHeroExp", DataFormat = DataFormat.Default)]
        public List<HeroExp> listHeroExp
        {
            get { return _listHeroExp; }
        }         [ProtoMember(117, Name = "listHeroFetters", DataFormat = DataFormat.Default)]
        public List<HeroFetters> listHeroFetters
        {
            get { return _listHeroFetters; }
        }         [ProtoMember(118, Name = "listHeroGift", DataFormat = DataFormat.Default)]
        public List<HeroGift> listHeroGift
        {
            // HeroGift through HeroGiftSkill, tags 118 to 121, follow the same rule as every list:
            // the getter returns the stored list, and reading appends to it.
            get { return _listHeroGift; }
        }         [ProtoMember(119, Name = "listHeroGiftCost", DataFormat = DataFormat.Default)]
        public List<HeroGiftCost> listHeroGiftCost
        {
            get { return _listHeroGiftCost; }
        }         [ProtoMember(120, Name = "listHeroGiftProp", DataFormat = DataFormat.Default)]
        public List<HeroGiftProp> listHeroGiftProp
        {
            get { return _listHeroGiftProp; }
        }         [ProtoMember(121, Name = "listHeroGiftSkill", DataFormat = DataFormat.Default)]
        public List<HeroGiftSkill> listHeroGiftSkill
        {
            get { return _listHeroGiftSkill; }
        }         [ProtoMember(122, Name = "listHeroLabel", DataFormat = DataFormat.Default)]
        public List<HeroLabel> listHeroLabel
        {
            get { return _listHeroLabel; }
        }         [ProtoMember(123, Name = "listHeroRecycle", DataFormat = DataFormat.Default)]
        public List<HeroRecycle> listHeroRecycle
        {
            get { return _listHeroRecycle; }
        }         [ProtoMember(124, Name = "listHeroSkin", DataFormat = DataFormat.Default)]
        public List<HeroSkin> listHeroSkin
        {
            // HeroSkin precedes HeroSoul because 'k' sorts before 'o'.
            get { return _listHeroSkin; }
        }         [ProtoMember(125, Name = "listHeroSoul", DataFormat = DataFormat.Default)]
        public List<HeroSoul> listHeroSoul
        {
            get { return _listHeroSoul; }
        }         [ProtoMember(126, Name = "listHeroSoulSec", DataFormat = DataFormat.Default)]
        public List<HeroSoulSec> listHeroSoulSec
        {
            get { return _listHeroSoulSec; }
        }         [ProtoMember(127, Name = "listHeroStar", DataFormat = DataFormat.Default)]
        public List<HeroStar> listHeroStar
        {
            // Tag 127 gives key 1018, written as 0xFA 0x07, the last key with 7 in its second
            // byte.
            get { return _listHeroStar; }
        }         [ProtoMember(128, Name = "listHeroStarRecycle", DataFormat = DataFormat.Default)]
        public List<HeroStarRecycle> listHeroStarRecycle
        {
            // Tag 128 gives key 1026, written as 0x82 0x08. The second byte rises to 8 exactly at
            // this tag, because 128 divided by 16 is 8.
            get { return _listHeroStarRecycle; }
        }         [ProtoMember(129, Name = "listIntroduce", DataFormat = DataFormat.Default)]
        public List<Introduce> listIntroduce
        {
            get { return _listIntroduce; }
        }         [ProtoMember(130, Name = "listItem", DataFormat = DataFormat.Default)]
        public List<Item> listItem
        {
            // Tag 130 gives key 1042, written as 0x92 0x08. A list of 300 Item elements therefore
            // spends 600 bytes on keys.
            get { return _listItem; }
        }         [ProtoMember(131, Name = "listKickOutReason", DataFormat = DataFormat.Default)]
        public List<KickOutReason> listKickOutReason
        {
            get { return _listKickOutReason; }
        }         [ProtoMember(132, Name = "listLanguage", DataFormat = DataFormat.Default)]
        public List<Language> listLanguage
        {
            // Language sorts before LanguageCN because it is a prefix of it. The seven Language
            // lists take tags 132 to 138 in that order.
            get { return _listLanguage; }
        }         [ProtoMember(133, Name = "listLanguageCN", DataFormat = DataFormat.Default)]
        public List<LanguageCN> listLanguageCN
        {
            get { return _listLanguageCN; }
        }         [ProtoMember(134, Name = "listLanguageEN", DataFormat = DataFormat.Default)]
        public List<LanguageEN> listLanguageEN
        {
            get { return _listLanguageEN; }
        }         [ProtoMember(135, Name = "listLanguageJP", DataFormat = DataFormat.Default)]
        public List<LanguageJP> listLanguageJP
        {
            get { return _listLanguageJP; }
        }         [ProtoMember(136, Name = "listLanguageKR", DataFormat = DataFormat.Default)]
        public List<LanguageKR> listLanguageKR
        {
            get { return _listLanguageKR; }
        }         [ProtoMember(137, Name = "listLanguageTA", DataFormat = DataFormat.Default)]
        public List<LanguageTA> listLanguageTA
        {
            get { return _listLanguageTA; }
        }         [ProtoMember(138, Name = "listLanguageVT", DataFormat = DataFormat.Default)]
        public List<LanguageVT> listLanguageVT
        {
            get { return _listLanguageVT; }
        }         [ProtoMember(139, Name = "listLastName", DataFormat = DataFormat.Default)]
        public List<LastName> listLastName
        {
            // LastName sorts after the Language lists because "Las" follows "Lan".
            get { return _listLastName; }
        }         [ProtoMember(140, Name = "listLegendRecruitRank", DataFormat = DataFormat.Default)]
        public List<LegendRecruitRank> listLegendRecruitRank
        {
            get { return _listLegendRecruitRank; }
        }         [ProtoMember(141, Name = "listLegendRecruitTimes", DataFormat = DataFormat.Default)]
        public List<LegendRecruitTimes> listLegendRecruitTimes
        {
            get { return _listLegendRecruitTimes; }
        }         [ProtoMember(142, Name = "listLevelUpReward", DataFormat = DataFormat.Default)]
        public List<LevelUpReward> listLevelUpReward
        {
            // A length-delimited LevelUpReward element of 300 bytes is written with the length
            // prefix 0xAC 0x02, since 300 needs two varint bytes.
            get { return _listLevelUpReward; }
        }         [ProtoMember(143, Name = "listLoadingHero", DataFormat = DataFormat.Default)]
        public List<LoadingHero> listLoadingHero
        {
            get { return _listLoadingHero; }
        }         [ProtoMember(144, Name = "listLoadingTips", DataFormat = DataFormat.Default)]
        public List<LoadingTips> listLoadingTips
        {
            // LoadingTips, tag 144, ends the run of properties whose attributes share a line with
            // the previous closing brace. The layout has no effect on the contract.
            get { return _listLoadingTips; }
        }
		[ProtoMember(145, Name = "listLoginActReward", DataFormat = DataFormat.Default)]
		public List<LoginActReward> listLoginActReward
		{
			get { return _listLoginActReward; }
		}
		/// <summary>
		/// The two LoginLottery lists sort before Lottery because "Log" precedes "Lot". Tags 146 to
		/// 149 follow that order.
		/// </summary>
		[ProtoMember(146, Name = "listLoginLottery", DataFormat = DataFormat.Default)]
		public List<LoginLottery> listLoginLottery
		{
			get { return _listLoginLottery; }
		}
		[ProtoMember(147, Name = "listLoginLotteryBase", DataFormat = DataFormat.Default)]
		public List<LoginLotteryBase> listLoginLotteryBase
		{
			get { return _listLoginLotteryBase; }
		}
		[ProtoMember(148, Name = "listLottery", DataFormat = DataFormat.Default)]
		public List<Lottery> listLottery
		{
			get { return _listLottery; }
		}
		[ProtoMember(149, Name = "listLotteryBase", DataFormat = DataFormat.Default)]
		public List<LotteryBase> listLotteryBase
		{
			get { return _listLotteryBase; }
		}
        /// <summary>
        /// Tag 150 gives key 1202, written as 0xB2 0x09.
        /// </summary>
        [ProtoMember(150, Name = "listLuckyTurntable", DataFormat = DataFormat.Default)]
        public List<LuckyTurntable> listLuckyTurntable
        {
            get { return _listLuckyTurntable; }
        }
        [ProtoMember(151, Name = "listLuckyTurntableBase", DataFormat = DataFormat.Default)]
        public List<LuckyTurntableBase> listLuckyTurntableBase
        {
            get { return _listLuckyTurntableBase; }
        }
        [ProtoMember(152, Name = "listMaleFirstName", DataFormat = DataFormat.Default)]
        public List<MaleFirstName> listMaleFirstName
        {
            get { return _listMaleFirstName; }
        }
		/// <summary>
		/// The four Mine lists, tags 153 to 156, are independent of the Camp mine lists at tags 44
		/// to 47. The element types differ, and nothing here copies between them.
		/// </summary>
		[ProtoMember(153, Name = "listMineBase", DataFormat = DataFormat.Default)]
		public List<MineBase> listMineBase
		{
			get { return _listMineBase; }
		}
		[ProtoMember(154, Name = "listMineProduction", DataFormat = DataFormat.Default)]
		public List<MineProduction> listMineProduction
		{
			get { return _listMineProduction; }
		}
        [ProtoMember(155, Name = "listMineSpeed", DataFormat = DataFormat.Default)]
        public List<MineSpeed> listMineSpeed
        {
            get { return _listMineSpeed; }
        }
		[ProtoMember(156, Name = "listMineUnlock", DataFormat = DataFormat.Default)]
		public List<MineUnlock> listMineUnlock
		{
			get { return _listMineUnlock; }
		}
		[ProtoMember(157, Name = "listModelSound", DataFormat = DataFormat.Default)]
		public List<ModelSound> listModelSound
		{
			get { return _listModelSound; }
		}
        /// <summary>
        /// MonsterBase, MonsterProperty and MonsterStrength take tags 158 to 160. Tag 160 gives key
        /// 1282, written as 0x82 0x0A.
        /// </summary>
        [ProtoMember(158, Name = "listMonsterBase", DataFormat = DataFormat.Default)]
        public List<MonsterBase> listMonsterBase
        {
            get { return _listMonsterBase; }
        }
        [ProtoMember(159, Name = "listMonsterProperty", DataFormat = DataFormat.Default)]
        public List<MonsterProperty> listMonsterProperty
        {
            get { return _listMonsterProperty; }
        }
        [ProtoMember(160, Name = "listMonsterStrength", DataFormat = DataFormat.Default)]
        public List<MonsterStrength> listMonsterStrength
        {
            get { return _listMonsterStrength; }
        }
        /// <summary>
        /// Mounts through MountsTrain are five lists, tags 161 to 165. Mounts sorts after
        /// MonsterStrength because 'u' follows 'n'.
        /// </summary>
        [ProtoMember(161, Name = "listMounts", DataFormat = DataFormat.Default)]
        public List<Mounts> listMounts
        {
            get { return _listMounts; }
        }
        [ProtoMember(162, Name = "listMountsEquip", DataFormat = DataFormat.Default)]
        public List<MountsEquip> listMountsEquip
        {
            get { return _listMountsEquip; }
        }
        [ProtoMember(163, Name = "listMountsEquipment", DataFormat = DataFormat.Default)]
        public List<MountsEquipment> listMountsEquipment
        {
            get { return _listMountsEquipment; }
        }
        [ProtoMember(164, Name = "listMountsStar", DataFormat = DataFormat.Default)]
        public List<MountsStar> listMountsStar
        {
            get { return _listMountsStar; }
        }
        [ProtoMember(165, Name = "listMountsTrain", DataFormat = DataFormat.Default)]
        public List<MountsTrain> listMountsTrain
        {
            get { return _listMountsTrain; }
        }
        /// <summary>
        /// Mysticshop and MysticshopRefreshCost, tags 166 and 167, are written and read
        /// independently. A reader sees one without the other if only one has rows.
        /// </summary>
        [ProtoMember(166, Name = "listMysticshop", DataFormat = DataFormat.Default)]
        public List<Mysticshop> listMysticshop
        {
            get { return _listMysticshop; }
        }
        [ProtoMember(167, Name = "listMysticshopRefreshCost", DataFormat = DataFormat.Default)]
        public List<MysticshopRefreshCost> listMysticshopRefreshCost
        {
            get { return _listMysticshopRefreshCost; }
        }
        /// <summary>
        /// NPC sorts before Office because 'N' precedes 'O'.
        /// </summary>
        [ProtoMember(168, Name = "listNPC", DataFormat = DataFormat.Default)]
        public List<NPC> listNPC
        {
            get { return _listNPC; }
        }
        /// <summary>
        /// Office through OfficeType are four lists, tags 169 to 172.
        /// </summary>
        [ProtoMember(169, Name = "listOffice", DataFormat = DataFormat.Default)]
        public List<Office> listOffice
        {
            get { return _listOffice; }
        }
        [ProtoMember(170, Name = "listOfficeBase", DataFormat = DataFormat.Default)]
        public List<OfficeBase> listOfficeBase
        {
            get { return _listOfficeBase; }
        }
        [ProtoMember(171, Name = "listOfficePrestigeLevel", DataFormat = DataFormat.Default)]
        public List<OfficePrestigeLevel> listOfficePrestigeLevel
        {
            get { return _listOfficePrestigeLevel; }
        }
        [ProtoMember(172, Name = "listOfficeType", DataFormat = DataFormat.Default)]
        public List<OfficeType> listOfficeType
        {
            get { return _listOfficeType; }
        }
        /// <summary>
        /// Tag 173 gives key 1386, written as 0xEA 0x0A.
        /// </summary>
        [ProtoMember(173, Name = "listParameters", DataFormat = DataFormat.Default)]
        public List<Parameters> listParameters
        {
            get { return _listParameters; }
        }
        [ProtoMember(174, Name = "listPay", DataFormat = DataFormat.Default)]
        public List<Pay> listPay
        {
            get { return _listPay; }
        }
        /// <summary>
        /// PeakArena through PeakArenaReward are six lists, tags 175 to 180. Each takes its own
        /// tag, so a stream may carry any subset of them.
        /// </summary>
        [ProtoMember(175, Name = "listPeakArena", DataFormat = DataFormat.Default)]
        public List<PeakArena> listPeakArena
        {
            get { return _listPeakArena; }
        }
        [ProtoMember(176, Name = "listPeakArenaAddTimesCost", DataFormat = DataFormat.Default)]
        public List<PeakArenaAddTimesCost> listPeakArenaAddTimesCost
        {
            get { return _listPeakArenaAddTimesCost; }
        }
        [ProtoMember(177, Name = "listPeakArenaBase", DataFormat = DataFormat.Default)]
        public List<PeakArenaBase> listPeakArenaBase
        {
            get { return _listPeakArenaBase; }
        }
        [ProtoMember(178, Name = "listPeakArenaFormat", DataFormat = DataFormat.Default)]
        public List<PeakArenaFormat> listPeakArenaFormat
        {
            get { return _listPeakArenaFormat; }
        }
        [ProtoMember(179, Name = "listPeakArenaMatch", DataFormat = DataFormat.Default)]
        public List<PeakArenaMatch> listPeakArenaMatch
        {
            get { return _listPeakArenaMatch; }
        }
        [ProtoMember(180, Name = "listPeakArenaReward", DataFormat = DataFormat.Default)]
        public List<PeakArenaReward> listPeakArenaReward
        {
            get { return _listPeakArenaReward; }
        }
        [ProtoMember(181, Name = "listPlot", DataFormat = DataFormat.Default)]
        public List<Plot> listPlot
        {
            get { return _listPlot; }
        }
        [ProtoMember(182, Name = "listPlotRole", DataFormat = DataFormat.Default)]
        public List<PlotRole> listPlotRole
        {
            get { return _listPlotRole; }
        }
		/// <summary>
		/// PowerSet sorts before PrologueSubtitle because 'o' precedes 'r' at the second letter.
		/// </summary>
		[ProtoMember(183, Name = "listPowerSet", DataFormat = DataFormat.Default)]
		public List<PowerSet> listPowerSet
		{
			get { return _listPowerSet; }
		}
		[ProtoMember(184, Name = "listPrologueSubtitle", DataFormat = DataFormat.Default)]
		public List<PrologueSubtitle> listPrologueSubtitle
		{
			get { return _listPrologueSubtitle; }
		}
		/// <summary>
		/// PromotionsBase sorts after PrologueSubtitle because "Prom" follows "Prol", and
		/// PropTransformation follows both.
		/// </summary>
		[ProtoMember(185, Name = "listPromotionsBase", DataFormat = DataFormat.Default)]
		public List<PromotionsBase> listPromotionsBase
		{
			get { return _listPromotionsBase; }
		}
		/// <summary>
		/// Tag 186 gives key 1490, written as 0xD2 0x0B.
		/// </summary>
		[ProtoMember(186, Name = "listPropTransformation", DataFormat = DataFormat.Default)]
		public List<PropTransformation> listPropTransformation
		{
			get { return _listPropTransformation; }
		}
		[ProtoMember(187, Name = "listPushMessages", DataFormat = DataFormat.Default)]
		public List<PushMessages> listPushMessages
		{
			get { return _listPushMessages; }
		}
		/// <summary>
		/// QuenchProp precedes QuestionRank because "Quen" sorts before "Ques".
		/// </summary>
		[ProtoMember(188, Name = "listQuenchProp", DataFormat = DataFormat.Default)]
		public List<QuenchProp> listQuenchProp
		{
			get { return _listQuenchProp; }
		}
		[ProtoMember(189, Name = "listQuestionRank", DataFormat = DataFormat.Default)]
		public List<QuestionRank> listQuestionRank
		{
			get { return _listQuestionRank; }
		}
		[ProtoMember(190, Name = "listRanking", DataFormat = DataFormat.Default)]
		public List<Ranking> listRanking
		{
			get { return _listRanking; }
		}
		/// <summary>
		/// RecruitBase and RecruitShowList, tags 191 and 192, hold separate element types. The
		/// compiler keeps rows of one out of the other.
		/// </summary>
		[ProtoMember(191, Name = "listRecruitBase", DataFormat = DataFormat.Default)]
		public List<RecruitBase> listRecruitBase
		{
			get { return _listRecruitBase; }
		}
		[ProtoMember(192, Name = "listRecruitShowList", DataFormat = DataFormat.Default)]
		public List<RecruitShowList> listRecruitShowList
		{
			get { return _listRecruitShowList; }
		}
		/// <summary>
		/// The three capitalised Relics lists take tags 193 to 195. The lowercase relics list is
		/// far away at tag 269.
		/// </summary>
		[ProtoMember(193, Name = "listRelicsStrength", DataFormat = DataFormat.Default)]
		public List<RelicsStrength> listRelicsStrength
		{
			get { return _listRelicsStrength; }
		}
		[ProtoMember(194, Name = "listRelicsTask", DataFormat = DataFormat.Default)]
		public List<RelicsTask> listRelicsTask
		{
			get { return _listRelicsTask; }
		}
		[ProtoMember(195, Name = "listRelicsUpgrade", DataFormat = DataFormat.Default)]
		public List<RelicsUpgrade> listRelicsUpgrade
		{
			get { return _listRelicsUpgrade; }
		}
        [ProtoMember(196, Name = "listRising", DataFormat = DataFormat.Default)]
        public List<Rising> listRising
        {
            get { return _listRising; }
        }
        /// <summary>
        /// RoleAvatar through RoleNameBase are five lists, tags 197 to 201.
        /// </summary>
        [ProtoMember(197, Name = "listRoleAvatar", DataFormat = DataFormat.Default)]
        public List<RoleAvatar> listRoleAvatar
        {
            get { return _listRoleAvatar; }
        }
        [ProtoMember(198, Name = "listRoleBase", DataFormat = DataFormat.Default)]
        public List<RoleBase> listRoleBase
        {
            get { return _listRoleBase; }
        }
        [ProtoMember(199, Name = "listRoleExp", DataFormat = DataFormat.Default)]
        public List<RoleExp> listRoleExp
        {
            get { return _listRoleExp; }
        }
        /// <summary>
        /// Tag 200 gives key 1602, written as 0xC2 0x0C.
        /// </summary>
        [ProtoMember(200, Name = "listRoleModel", DataFormat = DataFormat.Default)]
        public List<RoleModel> listRoleModel
        {
            get { return _listRoleModel; }
        }
        [ProtoMember(201, Name = "listRoleNameBase", DataFormat = DataFormat.Default)]
        public List<RoleNameBase> listRoleNameBase
        {
            get { return _listRoleNameBase; }
        }
        /// <summary>
        /// Rules and RulesAward, tags 202 and 203, are independent lists. Adding award rows does
        /// not require or create matching Rules rows.
        /// </summary>
        [ProtoMember(202, Name = "listRules", DataFormat = DataFormat.Default)]
        public List<Rules> listRules
        {
            get { return _listRules; }
        }
        [ProtoMember(203, Name = "listRulesAward", DataFormat = DataFormat.Default)]
        public List<RulesAward> listRulesAward
        {
            get { return _listRulesAward; }
        }
        [ProtoMember(204, Name = "listScene", DataFormat = DataFormat.Default)]
        public List<Scene> listScene
        {
            get { return _listScene; }
        }
        [ProtoMember(205, Name = "listSevenDayShop", DataFormat = DataFormat.Default)]
        public List<SevenDayShop> listSevenDayShop
        {
            get { return _listSevenDayShop; }
        }
        [ProtoMember(206, Name = "listSevenDayTask", DataFormat = DataFormat.Default)]
        public List<SevenDayTask> listSevenDayTask
        {
            get { return _listSevenDayTask; }
        }
        [ProtoMember(207, Name = "listShareBase", DataFormat = DataFormat.Default)]
        public List<ShareBase> listShareBase
        {
            get { return _listShareBase; }
        }
        /// <summary>
        /// Tag 208 gives key 1666, written as 0x82 0x0D.
        /// </summary>
        [ProtoMember(208, Name = "listShieldWord", DataFormat = DataFormat.Default)]
        public List<ShieldWord> listShieldWord
        {
            get { return _listShieldWord; }
        }
        /// <summary>
        /// ShopReset precedes Shopitem under ordinal comparison because uppercase 'R' sorts before
        /// lowercase 'i'. A case-insensitive sort would reverse them.
        /// </summary>
        [ProtoMember(209, Name = "listShopReset", DataFormat = DataFormat.Default)]
        public List<ShopReset> listShopReset
        {
            get { return _listShopReset; }
        }
        [ProtoMember(210, Name = "listShopitem", DataFormat = DataFormat.Default)]
        public List<Shopitem> listShopitem
        {
            get { return _listShopitem; }
        }
        /// <summary>
        /// Shopturn follows Shopitem because 'u' sorts after 'i'.
        /// </summary>
        [ProtoMember(211, Name = "listShopturn", DataFormat = DataFormat.Default)]
        public List<Shopturn> listShopturn
        {
            get { return _listShopturn; }
        }
        [ProtoMember(212, Name = "listSignPay", DataFormat = DataFormat.Default)]
        public List<SignPay> listSignPay
        {
            get { return _listSignPay; }
        }
		[ProtoMember(213, Name = "listSignReward", DataFormat = DataFormat.Default)]
		public List<SignReward> listSignReward
		{
			get { return _listSignReward; }
		}
		/// <summary>
		/// Skill through SkillTree are seven lists, tags 214 to 220.
		/// </summary>
		[ProtoMember(214, Name = "listSkill", DataFormat = DataFormat.Default)]
		public List<Skill> listSkill
		{
			get { return _listSkill; }
		}
		[ProtoMember(215, Name = "listSkillBase", DataFormat = DataFormat.Default)]
		public List<SkillBase> listSkillBase
		{
			get { return _listSkillBase; }
		}
		[ProtoMember(216, Name = "listSkillElement", DataFormat = DataFormat.Default)]
		public List<SkillElement> listSkillElement
		{
			get { return _listSkillElement; }
		}
		[ProtoMember(217, Name = "listSkillGift", DataFormat = DataFormat.Default)]
		public List<SkillGift> listSkillGift
		{
			get { return _listSkillGift; }
		}
		[ProtoMember(218, Name = "listSkillPoint", DataFormat = DataFormat.Default)]
		public List<SkillPoint> listSkillPoint
		{
			get { return _listSkillPoint; }
		}
		[ProtoMember(219, Name = "listSkillSound", DataFormat = DataFormat.Default)]
		public List<SkillSound> listSkillSound
		{
			get { return _listSkillSound; }
		}
		/// <summary>
		/// Tag 220 gives key 1762, written as 0xE2 0x0D.
		/// </summary>
		[ProtoMember(220, Name = "listSkillTree", DataFormat = DataFormat.Default)]
		public List<SkillTree> listSkillTree
		{
			get { return _listSkillTree; }
		}
		/// <summary>
		/// Skin follows SkillTree because "Skin" sorts after "Skil".
		/// </summary>
		[ProtoMember(221, Name = "listSkin", DataFormat = DataFormat.Default)]
		public List<Skin> listSkin
		{
			get { return _listSkin; }
		}
		[ProtoMember(222, Name = "listSnowmanBase", DataFormat = DataFormat.Default)]
		public List<SnowmanBase> listSnowmanBase
		{
			get { return _listSnowmanBase; }
		}
        [ProtoMember(223, Name = "listSnowmanQuestion", DataFormat = DataFormat.Default)]
        public List<SnowmanQuestion> listSnowmanQuestion
        {
            get { return _listSnowmanQuestion; }
        }
		[ProtoMember(224, Name = "listSoulCost", DataFormat = DataFormat.Default)]
		public List<SoulCost> listSoulCost
		{
			get { return _listSoulCost; }
		}
		/// <summary>
		/// SoulSkill precedes Sound because "Soul" sorts before "Soun".
		/// </summary>
		[ProtoMember(225, Name = "listSoulSkill", DataFormat = DataFormat.Default)]
		public List<SoulSkill> listSoulSkill
		{
			get { return _listSoulSkill; }
		}
		[ProtoMember(226, Name = "listSound", DataFormat = DataFormat.Default)]
		public List<Sound> listSound
		{
			get { return _listSound; }
		}
		[ProtoMember(227, Name = "listSoundGroup", DataFormat = DataFormat.Default)]
		public List<SoundGroup> listSoundGroup
		{
			get { return _listSoundGroup; }
		}
		/// <summary>
		/// SpeBase and SpeRefCost sort before SpiritPurchase because 'e' precedes 'i'.
		/// </summary>
		[ProtoMember(228, Name = "listSpeBase", DataFormat = DataFormat.Default)]
		public List<SpeBase> listSpeBase
		{
			get { return _listSpeBase; }
		}
		[ProtoMember(229, Name = "listSpeRefCost", DataFormat = DataFormat.Default)]
		public List<SpeRefCost> listSpeRefCost
		{
			get { return _listSpeRefCost; }
		}
        [ProtoMember(230, Name = "listSpiritPurchase", DataFormat = DataFormat.Default)]
        public List<SpiritPurchase> listSpiritPurchase
        {
            get { return _listSpiritPurchase; }
        }
        [ProtoMember(231, Name = "listStaminaPurchase", DataFormat = DataFormat.Default)]
        public List<StaminaPurchase> listStaminaPurchase
        {
            get { return _listStaminaPurchase; }
        }
		/// <summary>
		/// StaminaReward precedes StarCondition because "Stam" sorts before "Star".
		/// </summary>
		[ProtoMember(232, Name = "listStaminaReward", DataFormat = DataFormat.Default)]
		public List<StaminaReward> listStaminaReward
		{
			get { return _listStaminaReward; }
		}
		[ProtoMember(233, Name = "listStarCondition", DataFormat = DataFormat.Default)]
		public List<StarCondition> listStarCondition
		{
			get { return _listStarCondition; }
		}
		[ProtoMember(234, Name = "listSysSwitch", DataFormat = DataFormat.Default)]
		public List<SysSwitch> listSysSwitch
		{
			get { return _listSysSwitch; }
		}
		/// <summary>
		/// Talent through TalentSkill are five lists, tags 235 to 239.
		/// </summary>
		[ProtoMember(235, Name = "listTalent", DataFormat = DataFormat.Default)]
		public List<Talent> listTalent
		{
			get { return _listTalent; }
		}
		[ProtoMember(236, Name = "listTalentBase", DataFormat = DataFormat.Default)]
		public List<TalentBase> listTalentBase
		{
			get { return _listTalentBase; }
		}
        [ProtoMember(237, Name = "listTalentDrawChooseItem", DataFormat = DataFormat.Default)]
        public List<TalentDrawChooseItem> listTalentDrawChooseItem
        {
            get { return _listTalentDrawChooseItem; }
        }
        [ProtoMember(238, Name = "listTalentDrawFirst", DataFormat = DataFormat.Default)]
        public List<TalentDrawFirst> listTalentDrawFirst
        {
            get { return _listTalentDrawFirst; }
        }
        [ProtoMember(239, Name = "listTalentSkill", DataFormat = DataFormat.Default)]
        public List<TalentSkill> listTalentSkill
        {
            get { return _listTalentSkill; }
        }
        /// <summary>
        /// Tag 240 gives key 1922, written as 0x82 0x0F.
        /// </summary>
        [ProtoMember(240, Name = "listTask", DataFormat = DataFormat.Default)]
        public List<Task> listTask
        {
            get { return _listTask; }
        }
        [ProtoMember(241, Name = "listTaskType", DataFormat = DataFormat.Default)]
        public List<TaskType> listTaskType
        {
            get { return _listTaskType; }
        }
        /// <summary>
        /// TeamChallengeLevel through TeamChallengeReward are five lists, tags 242 to 246.
        /// TeamChallengeLevel sorts before TeamChallengeLevelSearch because a prefix comes first.
        /// </summary>
        [ProtoMember(242, Name = "listTeamChallengeLevel", DataFormat = DataFormat.Default)]
        public List<TeamChallengeLevel> listTeamChallengeLevel
        {
            get { return _listTeamChallengeLevel; }
        }
        [ProtoMember(243, Name = "listTeamChallengeLevelSearch", DataFormat = DataFormat.Default)]
        public List<TeamChallengeLevelSearch> listTeamChallengeLevelSearch
        {
            get { return _listTeamChallengeLevelSearch; }
        }
        [ProtoMember(244, Name = "listTeamChallengeMonster", DataFormat = DataFormat.Default)]
        public List<TeamChallengeMonster> listTeamChallengeMonster
        {
            get { return _listTeamChallengeMonster; }
        }
        [ProtoMember(245, Name = "listTeamChallengePrecious", DataFormat = DataFormat.Default)]
        public List<TeamChallengePrecious> listTeamChallengePrecious
        {
            get { return _listTeamChallengePrecious; }
        }
        [ProtoMember(246, Name = "listTeamChallengeReward", DataFormat = DataFormat.Default)]
        public List<TeamChallengeReward> listTeamChallengeReward
        {
            get { return _listTeamChallengeReward; }
        }
        /// <summary>
        /// ToolResult precedes TopCupReward because "Too" sorts before "Top".
        /// </summary>
        [ProtoMember(247, Name = "listToolResult", DataFormat = DataFormat.Default)]
        public List<ToolResult> listToolResult
        {
            get { return _listToolResult; }
        }
        [ProtoMember(248, Name = "listTopCupReward", DataFormat = DataFormat.Default)]
        public List<TopCupReward> listTopCupReward
        {
            get { return _listTopCupReward; }
        }
        /// <summary>
        /// Tower, TowerAward and TowerNormalAward take tags 249 to 251.
        /// </summary>
        [ProtoMember(249, Name = "listTower", DataFormat = DataFormat.Default)]
        public List<Tower> listTower
        {
            get { return _listTower; }
        }
        [ProtoMember(250, Name = "listTowerAward", DataFormat = DataFormat.Default)]
        public List<TowerAward> listTowerAward
        {
            get { return _listTowerAward; }
        }
        [ProtoMember(251, Name = "listTowerNormalAward", DataFormat = DataFormat.Default)]
        public List<TowerNormalAward> listTowerNormalAward
        {
            get { return _listTowerNormalAward; }
        }
        [ProtoMember(252, Name = "listTrialBase", DataFormat = DataFormat.Default)]
        public List<TrialBase> listTrialBase
        {
            get { return _listTrialBase; }
        }
        [ProtoMember(253, Name = "listTrialRebornCost", DataFormat = DataFormat.Default)]
        public List<TrialRebornCost> listTrialRebornCost
        {
            get { return _listTrialRebornCost; }
        }
        /// <summary>
        /// Trialmove follows TrialRebornCost because lowercase 'm' sorts after uppercase 'R'.
        /// </summary>
        [ProtoMember(254, Name = "listTrialmove", DataFormat = DataFormat.Default)]
        public List<Trialmove> listTrialmove
        {
            get { return _listTrialmove; }
        }
		/// <summary>
		/// Tag 255 gives key 2042, written as 0xFA 0x0F, the largest key whose second byte is still
		/// below 16.
		/// </summary>
		[ProtoMember(255, Name = "listUpgrade", DataFormat = DataFormat.Default)]
		public List<Upgrade> listUpgrade
		{
			get { return _listUpgrade; }
		}
		/// <summary>
		/// Tag 256 gives key 2050, written as 0x82 0x10. The Vip lists run from here to tag 261.
		/// </summary>
		[ProtoMember(256, Name = "listVip", DataFormat = DataFormat.Default)]
		public List<Vip> listVip
		{
			get { return _listVip; }
		}
		[ProtoMember(257, Name = "listVipBase", DataFormat = DataFormat.Default)]
		public List<VipBase> listVipBase
		{
			get { return _listVipBase; }
		}
		[ProtoMember(258, Name = "listVipCount", DataFormat = DataFormat.Default)]
		public List<VipCount> listVipCount
		{
			get { return _listVipCount; }
		}
        [ProtoMember(259, Name = "listVipGift", DataFormat = DataFormat.Default)]
        public List<VipGift> listVipGift
        {
            get { return _listVipGift; }
        }
        [ProtoMember(260, Name = "listVipMounts", DataFormat = DataFormat.Default)]
        public List<VipMounts> listVipMounts
        {
            get { return _listVipMounts; }
        }
        [ProtoMember(261, Name = "listVipShow", DataFormat = DataFormat.Default)]
        public List<VipShow> listVipShow
        {
            get { return _listVipShow; }
        }
		/// <summary>
		/// Weather precedes WorldBoss because 'e' sorts before 'o'.
		/// </summary>
		[ProtoMember(262, Name = "listWeather", DataFormat = DataFormat.Default)]
		public List<Weather> listWeather
		{
			get { return _listWeather; }
		}
		/// <summary>
		/// WorldBoss through WorldBossRankReward are six lists, tags 263 to 268.
		/// </summary>
		[ProtoMember(263, Name = "listWorldBoss", DataFormat = DataFormat.Default)]
		public List<WorldBoss> listWorldBoss
		{
			get { return _listWorldBoss; }
		}
        [ProtoMember(264, Name = "listWorldBossBase", DataFormat = DataFormat.Default)]
        public List<WorldBossBase> listWorldBossBase
        {
            get { return _listWorldBossBase; }
        }
        [ProtoMember(265, Name = "listWorldBossCity", DataFormat = DataFormat.Default)]
        public List<WorldBossCity> listWorldBossCity
        {
            get { return _listWorldBossCity; }
        }
        [ProtoMember(266, Name = "listWorldBossLevel", DataFormat = DataFormat.Default)]
        public List<WorldBossLevel> listWorldBossLevel
        {
            get { return _listWorldBossLevel; }
        }
        [ProtoMember(267, Name = "listWorldBossLevelRewardShow", DataFormat = DataFormat.Default)]
        public List<WorldBossLevelRewardShow> listWorldBossLevelRewardShow
        {
            get { return _listWorldBossLevelRewardShow; }
        }
        [ProtoMember(268, Name = "listWorldBossRankReward", DataFormat = DataFormat.Default)]
        public List<WorldBossRankReward> listWorldBossRankReward
        {
            get { return _listWorldBossRankReward; }
        }
		/// <summary>
		/// Tag 269 is the highest in use and gives key 2154, written as 0xEA 0x10. Any new list can
		/// take a tag up to 2047 and still keep a two-byte key; from tag 2048 on, keys need three
		/// bytes.
		/// </summary>
		[ProtoMember(269, Name = "listrelics", DataFormat = DataFormat.Default)]
		public List<relics> listrelics
		{
			get { return _listrelics; }
		}
        /// <summary>
        /// Explicit interface implementation, so the method is reached only through an IExtensible
        /// reference. It passes extensionObject by ref, which lets the library helper store a newly
        /// created extension in the field when createIfMissing is true. With false, the helper
        /// returns whatever the field already holds, which stays null until some field has needed
        /// it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
