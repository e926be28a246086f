/*
 * Gives callers each configuration table as a dictionary, filling it on first request. Each public
 * getter checks whether its backing field is empty and, if so, runs the matching Load method
 * before returning the field itself, so the first call pays the load cost and later calls are a
 * plain field read. The Load methods at the end clear their dictionary and then fill it from one
 * of two sources chosen by the shared loadFromXML flag. One source is a path under dbPath handed
 * to LoadCommon; the other is a list on dbStoreList that LoadXMLData fills once and GenDicFromList
 * turns into the dictionary. The dictionaries, dbPath, loadFromXML and dbStoreList are state
 * shared across the DBStore partial class.
 */
using System.Collections.Generic;
//==========================================================================
namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// Returns the live dictionary held in mLoginActRewardDic, not a copy, so entries a caller
        /// adds or removes stay in the store and are seen by every later caller of this getter.
        /// </summary>
        public Dictionary<int, LoginActReward> LoginActRewardDic()
        {
            // Emptiness is the only sign of "not loaded", since there is no separate flag. A table
            // whose load leaves zero rows is loaded again on every call, and a caller that clears
            // the returned dictionary forces a fresh load on the next call.
            if (mLoginActRewardDic.Count == 0) {
                // The loader's bool result is dropped here. Whatever the field holds afterwards is
                // returned, whether or not the load reported success.
                LoadLoginActReward();
            }

            return mLoginActRewardDic;
        }

        /// <summary>
        /// mLoginLotteryDic must already refer to a dictionary before the first call, because its
        /// Count is read before any load happens.
        /// </summary>
        public Dictionary<int, LoginLottery> LoginLotteryDic()
        {
            // Example: the first call finds Count 0, runs LoadLoginLottery and returns the filled
            // field. A second call finds Count above 0 and returns the same instance without
            // running the loader.
            if (mLoginLotteryDic.Count == 0) {
                LoadLoginLottery();
            }

            return mLoginLotteryDic;
        }

        /// <summary>
        /// Loading this table does not load LoginLottery or any other table. Each getter only runs
        /// its own loader, so related tables are filled separately, each on its own first request.
        /// </summary>
        public Dictionary<int, LoginLotteryBase> LoginLotteryBaseDic()
        {
            if (mLoginLotteryBaseDic.Count == 0) {
                LoadLoginLotteryBase();
            }

            return mLoginLotteryBaseDic;
        }

        public Dictionary<int, Lottery> LotteryDic()
        {
            // The field is read again after LoadLottery returns, so the caller gets whatever
            // instance the field holds at that point, not a reference captured before the load.
            if (mLotteryDic.Count == 0) {
                LoadLottery();
            }

            return mLotteryDic;
        }

        public Dictionary<int, LotteryBase> LotteryBaseDic()
        {
            if (mLotteryBaseDic.Count == 0) {
                LoadLotteryBase();
            }

            return mLotteryBaseDic;
        }

        public Dictionary<int, LuckyTurntable> LuckyTurntableDic()
        {
            // The test is Count == 0 only, so a dictionary holding even one entry counts as loaded
            // and is returned as is.
            if (mLuckyTurntableDic.Count == 0) {
                LoadLuckyTurntable();
            }

            return mLuckyTurntableDic;
        }

        public Dictionary<int, LuckyTurntableBase> LuckyTurntableBaseDic()
        {
            if (mLuckyTurntableBaseDic.Count == 0) {
                LoadLuckyTurntableBase();
            }

            return mLuckyTurntableBaseDic;
        }

        public Dictionary<int, MaleFirstName> MaleFirstNameDic()
        {
            if (mMaleFirstNameDic.Count == 0) {
                LoadMaleFirstName();
            }

            return mMaleFirstNameDic;
        }

        /// <summary>
        /// Each of the Mine getters (base, production, speed, unlock) keeps its own field and
        /// loader, so asking for one leaves the others empty until they are requested.
        /// </summary>
        public Dictionary<int, MineBase> MineBaseDic()
        {
            // The first call runs LoadMineBase synchronously inside this getter, so that caller
            // waits for the whole table load before getting a result.
            if (mMineBaseDic.Count == 0) {
                LoadMineBase();
            }

            return mMineBaseDic;
        }

        public Dictionary<int, MineProduction> MineProductionDic()
        {
            if (mMineProductionDic.Count == 0) {
                LoadMineProduction();
            }

            return mMineProductionDic;
        }

        public Dictionary<int, MineSpeed> MineSpeedDic()
        {
            if (mMineSpeedDic.Count == 0) {
                LoadMineSpeed();
            }

            return mMineSpeedDic;
        }

        public Dictionary<int, MineUnlock> MineUnlockDic()
        {
            if (mMineUnlockDic.Count == 0) {
                LoadMineUnlock();
            }

            return mMineUnlockDic;
        }

        /// <summary>
        /// One of two getters in this file keyed by string rather than int, so lookups into this
        /// table take a string key; the load-on-empty rule is the same.
        /// </summary>
        public Dictionary<string, ModelSound> ModelSoundDic()
        {
            // An empty string-keyed table is treated exactly like an empty int-keyed one: the
            // loader runs again.
            if (mModelSoundDic.Count == 0) {
                LoadModelSound();
            }

            return mModelSoundDic;
        }

        public Dictionary<int, MonsterBase> MonsterBaseDic()
        {
            if (mMonsterBaseDic.Count == 0) {
                LoadMonsterBase();
            }

            return mMonsterBaseDic;
        }

        public Dictionary<int, MonsterProperty> MonsterPropertyDic()
        {
            if (mMonsterPropertyDic.Count == 0) {
                LoadMonsterProperty();
            }

            return mMonsterPropertyDic;
        }

        public Dictionary<int, MonsterStrength> MonsterStrengthDic()
        {
            if (mMonsterStrengthDic.Count == 0) {
                LoadMonsterStrength();
            }

            return mMonsterStrengthDic;
        }

        /// <summary>
        /// Returns the shared mMountsDic instance, so code that iterates it must not add or remove
        /// entries during the loop, as Dictionary enumeration does not allow that.
        /// </summary>
        public Dictionary<int, Mounts> MountsDic()
        {
            if (mMountsDic.Count == 0) {
                LoadMounts();
            }

            return mMountsDic;
        }

        public Dictionary<int, MountsEquip> MountsEquipDic()
        {
            if (mMountsEquipDic.Count == 0) {
                LoadMountsEquip();
            }

            return mMountsEquipDic;
        }

        public Dictionary<int, MountsEquipment> MountsEquipmentDic()
        {
            if (mMountsEquipmentDic.Count == 0) {
                LoadMountsEquipment();
            }

            return mMountsEquipmentDic;
        }

        public Dictionary<int, MountsStar> MountsStarDic()
        {
            if (mMountsStarDic.Count == 0) {
                LoadMountsStar();
            }

            return mMountsStarDic;
        }

        public Dictionary<int, MountsTrain> MountsTrainDic()
        {
            if (mMountsTrainDic.Count == 0) {
                LoadMountsTrain();
            }

            return mMountsTrainDic;
        }

        public Dictionary<int, Mysticshop> MysticshopDic()
        {
            if (mMysticshopDic.Count == 0) {
                LoadMysticshop();
            }

            return mMysticshopDic;
        }

        public Dictionary<int, MysticshopRefreshCost> MysticshopRefreshCostDic()
        {
            if (mMysticshopRefreshCostDic.Count == 0) {
                LoadMysticshopRefreshCost();
            }

            return mMysticshopRefreshCostDic;
        }

        /// <summary>
        /// Unlike the loaders below, this getter never clears the dictionary; it only fills it when
        /// it is already empty.
        /// </summary>
        public Dictionary<int, NPC> NPCDic()
        {
            if (mNPCDic.Count == 0) {
                LoadNPC();
            }

            return mNPCDic;
        }

        public Dictionary<int, Office> OfficeDic()
        {
            if (mOfficeDic.Count == 0) {
                LoadOffice();
            }

            return mOfficeDic;
        }

        public Dictionary<int, OfficeBase> OfficeBaseDic()
        {
            if (mOfficeBaseDic.Count == 0) {
                LoadOfficeBase();
            }

            return mOfficeBaseDic;
        }

        public Dictionary<int, OfficePrestigeLevel> OfficePrestigeLevelDic()
        {
            if (mOfficePrestigeLevelDic.Count == 0) {
                LoadOfficePrestigeLevel();
            }

            return mOfficePrestigeLevelDic;
        }

        public Dictionary<int, OfficeType> OfficeTypeDic()
        {
            if (mOfficeTypeDic.Count == 0) {
                LoadOfficeType();
            }

            return mOfficeTypeDic;
        }

        /// <summary>
        /// Callers that read this table on every frame or request only pay the load once, because
        /// after the first fill the check falls straight through to the return.
        /// </summary>
        public Dictionary<int, Parameters> ParametersDic()
        {
            // If LoadParameters fails and leaves the dictionary empty, every later call runs it
            // again rather than caching the failure.
            if (mParametersDic.Count == 0) {
                LoadParameters();
            }

            return mParametersDic;
        }

        public Dictionary<int, Pay> PayDic()
        {
            if (mPayDic.Count == 0) {
                LoadPay();
            }

            return mPayDic;
        }

        public Dictionary<int, PeakArena> PeakArenaDic()
        {
            if (mPeakArenaDic.Count == 0) {
                LoadPeakArena();
            }

            return mPeakArenaDic;
        }

        public Dictionary<int, PeakArenaAddTimesCost> PeakArenaAddTimesCostDic()
        {
            if (mPeakArenaAddTimesCostDic.Count == 0) {
                LoadPeakArenaAddTimesCost();
            }

            return mPeakArenaAddTimesCostDic;
        }

        public Dictionary<int, PeakArenaBase> PeakArenaBaseDic()
        {
            if (mPeakArenaBaseDic.Count == 0) {
                LoadPeakArenaBase();
            }

            return mPeakArenaBaseDic;
        }

        public Dictionary<int, PeakArenaFormat> PeakArenaFormatDic()
        {
            if (mPeakArenaFormatDic.Count == 0) {
                LoadPeakArenaFormat();
            }

            return mPeakArenaFormatDic;
        }

        public Dictionary<int, PeakArenaMatch> PeakArenaMatchDic()
        {
            if (mPeakArenaMatchDic.Count == 0) {
                LoadPeakArenaMatch();
            }

            return mPeakArenaMatchDic;
        }

        public Dictionary<int, PeakArenaReward> PeakArenaRewardDic()
        {
            if (mPeakArenaRewardDic.Count == 0) {
                LoadPeakArenaReward();
            }

            return mPeakArenaRewardDic;
        }

        /// <summary>
        /// mPlotDic and mPlotRoleDic are checked and filled independently, so one can be loaded
        /// while the other is still empty.
        /// </summary>
        public Dictionary<int, Plot> PlotDic()
        {
            if (mPlotDic.Count == 0) {
                LoadPlot();
            }

            return mPlotDic;
        }

        public Dictionary<int, PlotRole> PlotRoleDic()
        {
            if (mPlotRoleDic.Count == 0) {
                LoadPlotRole();
            }

            return mPlotRoleDic;
        }

        public Dictionary<int, PowerSet> PowerSetDic()
        {
            if (mPowerSetDic.Count == 0) {
                LoadPowerSet();
            }

            return mPowerSetDic;
        }

        public Dictionary<int, PrologueSubtitle> PrologueSubtitleDic()
        {
            if (mPrologueSubtitleDic.Count == 0) {
                LoadPrologueSubtitle();
            }

            return mPrologueSubtitleDic;
        }

        public Dictionary<int, PromotionsBase> PromotionsBaseDic()
        {
            if (mPromotionsBaseDic.Count == 0) {
                LoadPromotionsBase();
            }

            return mPromotionsBaseDic;
        }

        public Dictionary<int, PropTransformation> PropTransformationDic()
        {
            if (mPropTransformationDic.Count == 0) {
                LoadPropTransformation();
            }

            return mPropTransformationDic;
        }

        public Dictionary<int, PushMessages> PushMessagesDic()
        {
            if (mPushMessagesDic.Count == 0) {
                LoadPushMessages();
            }

            return mPushMessagesDic;
        }

        public Dictionary<int, QuenchProp> QuenchPropDic()
        {
            if (mQuenchPropDic.Count == 0) {
                LoadQuenchProp();
            }

            return mQuenchPropDic;
        }

        public Dictionary<int, QuestionRank> QuestionRankDic()
        {
            if (mQuestionRankDic.Count == 0) {
                LoadQuestionRank();
            }

            return mQuestionRankDic;
        }

        /// <summary>
        /// Example: if another part of DBStore empties mRankingDic, the next call here sees Count 0
        /// and reloads; nothing else marks the table as stale.
        /// </summary>
        public Dictionary<int, Ranking> RankingDic()
        {
            if (mRankingDic.Count == 0) {
                LoadRanking();
            }

            return mRankingDic;
        }

        public Dictionary<int, RecruitBase> RecruitBaseDic()
        {
            if (mRecruitBaseDic.Count == 0) {
                LoadRecruitBase();
            }

            return mRecruitBaseDic;
        }

        public Dictionary<int, RecruitShowList> RecruitShowListDic()
        {
            if (mRecruitShowListDic.Count == 0) {
                LoadRecruitShowList();
            }

            return mRecruitShowListDic;
        }

        public Dictionary<int, RelicsStrength> RelicsStrengthDic()
        {
            if (mRelicsStrengthDic.Count == 0) {
                LoadRelicsStrength();
            }

            return mRelicsStrengthDic;
        }

        public Dictionary<int, RelicsTask> RelicsTaskDic()
        {
            if (mRelicsTaskDic.Count == 0) {
                LoadRelicsTask();
            }

            return mRelicsTaskDic;
        }

        public Dictionary<int, RelicsUpgrade> RelicsUpgradeDic()
        {
            if (mRelicsUpgradeDic.Count == 0) {
                LoadRelicsUpgrade();
            }

            return mRelicsUpgradeDic;
        }

        public Dictionary<int, Rising> RisingDic()
        {
            if (mRisingDic.Count == 0) {
                LoadRising();
            }

            return mRisingDic;
        }

        public Dictionary<int, RoleAvatar> RoleAvatarDic()
        {
            if (mRoleAvatarDic.Count == 0) {
                LoadRoleAvatar();
            }

            return mRoleAvatarDic;
        }

        /// <summary>
        /// The key type is int, as for most tables here; the getter adds no lookup of its own and
        /// leaves key handling to the caller.
        /// </summary>
        public Dictionary<int, RoleBase> RoleBaseDic()
        {
            if (mRoleBaseDic.Count == 0) {
                LoadRoleBase();
            }

            return mRoleBaseDic;
        }

        public Dictionary<int, RoleExp> RoleExpDic()
        {
            if (mRoleExpDic.Count == 0) {
                LoadRoleExp();
            }

            return mRoleExpDic;
        }

        public Dictionary<int, RoleModel> RoleModelDic()
        {
            if (mRoleModelDic.Count == 0) {
                LoadRoleModel();
            }

            return mRoleModelDic;
        }

        public Dictionary<int, RoleNameBase> RoleNameBaseDic()
        {
            if (mRoleNameBaseDic.Count == 0) {
                LoadRoleNameBase();
            }

            return mRoleNameBaseDic;
        }

        public Dictionary<int, Rules> RulesDic()
        {
            if (mRulesDic.Count == 0) {
                LoadRules();
            }

            return mRulesDic;
        }

        public Dictionary<int, RulesAward> RulesAwardDic()
        {
            if (mRulesAwardDic.Count == 0) {
                LoadRulesAward();
            }

            return mRulesAwardDic;
        }

        public Dictionary<int, Scene> SceneDic()
        {
            if (mSceneDic.Count == 0) {
                LoadScene();
            }

            return mSceneDic;
        }

        /// <summary>
        /// Reading Count and loading are not guarded against concurrent callers, so the first-call
        /// behaviour described above holds for calls made one after another.
        /// </summary>
        public Dictionary<int, SevenDayShop> SevenDayShopDic()
        {
            if (mSevenDayShopDic.Count == 0) {
                LoadSevenDayShop();
            }

            return mSevenDayShopDic;
        }

        public Dictionary<int, SevenDayTask> SevenDayTaskDic()
        {
            if (mSevenDayTaskDic.Count == 0) {
                LoadSevenDayTask();
            }

            return mSevenDayTaskDic;
        }

        public Dictionary<int, ShareBase> ShareBaseDic()
        {
            if (mShareBaseDic.Count == 0) {
                LoadShareBase();
            }

            return mShareBaseDic;
        }

        public Dictionary<int, ShieldWord> ShieldWordDic()
        {
            if (mShieldWordDic.Count == 0) {
                LoadShieldWord();
            }

            return mShieldWordDic;
        }

        public Dictionary<int, ShopReset> ShopResetDic()
        {
            if (mShopResetDic.Count == 0) {
                LoadShopReset();
            }

            return mShopResetDic;
        }

        public Dictionary<int, Shopitem> ShopitemDic()
        {
            if (mShopitemDic.Count == 0) {
                LoadShopitem();
            }

            return mShopitemDic;
        }

        public Dictionary<int, Shopturn> ShopturnDic()
        {
            if (mShopturnDic.Count == 0) {
                LoadShopturn();
            }

            return mShopturnDic;
        }

        public Dictionary<int, SignPay> SignPayDic()
        {
            if (mSignPayDic.Count == 0) {
                LoadSignPay();
            }

            return mSignPayDic;
        }

        public Dictionary<int, SignReward> SignRewardDic()
        {
            if (mSignRewardDic.Count == 0) {
                LoadSignReward();
            }

            return mSignRewardDic;
        }

        /// <summary>
        /// The same check-then-load-then-return sequence applies to SkillBase, SkillElement,
        /// SkillGift, SkillPoint and SkillTree, each with its own field.
        /// </summary>
        public Dictionary<int, Skill> SkillDic()
        {
            if (mSkillDic.Count == 0) {
                LoadSkill();
            }

            return mSkillDic;
        }

        public Dictionary<int, SkillBase> SkillBaseDic()
        {
            if (mSkillBaseDic.Count == 0) {
                LoadSkillBase();
            }

            return mSkillBaseDic;
        }

        public Dictionary<int, SkillElement> SkillElementDic()
        {
            if (mSkillElementDic.Count == 0) {
                LoadSkillElement();
            }

            return mSkillElementDic;
        }

        public Dictionary<int, SkillGift> SkillGiftDic()
        {
            if (mSkillGiftDic.Count == 0) {
                LoadSkillGift();
            }

            return mSkillGiftDic;
        }

        public Dictionary<int, SkillPoint> SkillPointDic()
        {
            if (mSkillPointDic.Count == 0) {
                LoadSkillPoint();
            }

            return mSkillPointDic;
        }

        /// <summary>
        /// Keyed by string like ModelSoundDic, so callers index it with a string; it follows the
        /// same reload-when-empty rule as the int-keyed getters.
        /// </summary>
        public Dictionary<string, SkillSound> SkillSoundDic()
        {
            if (mSkillSoundDic.Count == 0) {
                LoadSkillSound();
            }

            return mSkillSoundDic;
        }

        public Dictionary<int, SkillTree> SkillTreeDic()
        {
            if (mSkillTreeDic.Count == 0) {
                LoadSkillTree();
            }

            return mSkillTreeDic;
        }

        public Dictionary<int, Skin> SkinDic()
        {
            if (mSkinDic.Count == 0) {
                LoadSkin();
            }

            return mSkinDic;
        }

        public Dictionary<int, SnowmanBase> SnowmanBaseDic()
        {
            if (mSnowmanBaseDic.Count == 0) {
                LoadSnowmanBase();
            }

            return mSnowmanBaseDic;
        }

        public Dictionary<int, SnowmanQuestion> SnowmanQuestionDic()
        {
            if (mSnowmanQuestionDic.Count == 0) {
                LoadSnowmanQuestion();
            }

            return mSnowmanQuestionDic;
        }

        public Dictionary<int, SoulCost> SoulCostDic()
        {
            if (mSoulCostDic.Count == 0) {
                LoadSoulCost();
            }

            return mSoulCostDic;
        }

        public Dictionary<int, SoulSkill> SoulSkillDic()
        {
            if (mSoulSkillDic.Count == 0) {
                LoadSoulSkill();
            }

            return mSoulSkillDic;
        }

        /// <summary>
        /// mSoundDic and mSoundGroupDic are filled by separate loaders, so having one populated
        /// tells nothing about the other.
        /// </summary>
        public Dictionary<int, Sound> SoundDic()
        {
            if (mSoundDic.Count == 0) {
                LoadSound();
            }

            return mSoundDic;
        }

        public Dictionary<int, SoundGroup> SoundGroupDic()
        {
            if (mSoundGroupDic.Count == 0) {
                LoadSoundGroup();
            }

            return mSoundGroupDic;
        }

        public Dictionary<int, SpeBase> SpeBaseDic()
        {
            if (mSpeBaseDic.Count == 0) {
                LoadSpeBase();
            }

            return mSpeBaseDic;
        }

        public Dictionary<int, SpeRefCost> SpeRefCostDic()
        {
            if (mSpeRefCostDic.Count == 0) {
                LoadSpeRefCost();
            }

            return mSpeRefCostDic;
        }

        public Dictionary<int, SpiritPurchase> SpiritPurchaseDic()
        {
            if (mSpiritPurchaseDic.Count == 0) {
                LoadSpiritPurchase();
            }

            return mSpiritPurchaseDic;
        }

        public Dictionary<int, StaminaPurchase> StaminaPurchaseDic()
        {
            if (mStaminaPurchaseDic.Count == 0) {
                LoadStaminaPurchase();
            }

            return mStaminaPurchaseDic;
        }

        public Dictionary<int, StaminaReward> StaminaRewardDic()
        {
            if (mStaminaRewardDic.Count == 0) {
                LoadStaminaReward();
            }

            return mStaminaRewardDic;
        }

        public Dictionary<int, StarCondition> StarConditionDic()
        {
            if (mStarConditionDic.Count == 0) {
                LoadStarCondition();
            }

            return mStarConditionDic;
        }

        public Dictionary<int, SysSwitch> SysSwitchDic()
        {
            if (mSysSwitchDic.Count == 0) {
                LoadSysSwitch();
            }

            return mSysSwitchDic;
        }

        /// <summary>
        /// The returned dictionary is the one stored in mTalentDic, so replacing entries through it
        /// changes what TalentDic returns to everyone afterwards.
        /// </summary>
        public Dictionary<int, Talent> TalentDic()
        {
            if (mTalentDic.Count == 0) {
                LoadTalent();
            }

            return mTalentDic;
        }

        public Dictionary<int, TalentBase> TalentBaseDic()
        {
            if (mTalentBaseDic.Count == 0) {
                LoadTalentBase();
            }

            return mTalentBaseDic;
        }

        public Dictionary<int, TalentDrawChooseItem> TalentDrawChooseItemDic()
        {
            if (mTalentDrawChooseItemDic.Count == 0) {
                LoadTalentDrawChooseItem();
            }

            return mTalentDrawChooseItemDic;
        }

        public Dictionary<int, TalentDrawFirst> TalentDrawFirstDic()
        {
            if (mTalentDrawFirstDic.Count == 0) {
                LoadTalentDrawFirst();
            }

            return mTalentDrawFirstDic;
        }

        public Dictionary<int, TalentSkill> TalentSkillDic()
        {
            if (mTalentSkillDic.Count == 0) {
                LoadTalentSkill();
            }

            return mTalentSkillDic;
        }

        /// <summary>
        /// The value type here is the table row type named Task as declared in this codebase; the
        /// getter's logic is unchanged.
        /// </summary>
        public Dictionary<int, Task> TaskDic()
        {
            if (mTaskDic.Count == 0) {
                LoadTask();
            }

            return mTaskDic;
        }

        public Dictionary<int, TaskType> TaskTypeDic()
        {
            if (mTaskTypeDic.Count == 0) {
                LoadTaskType();
            }

            return mTaskTypeDic;
        }

        public Dictionary<int, TeamChallengeLevel> TeamChallengeLevelDic()
        {
            if (mTeamChallengeLevelDic.Count == 0) {
                LoadTeamChallengeLevel();
            }

            return mTeamChallengeLevelDic;
        }

        public Dictionary<int, TeamChallengeLevelSearch> TeamChallengeLevelSearchDic()
        {
            if (mTeamChallengeLevelSearchDic.Count == 0) {
                LoadTeamChallengeLevelSearch();
            }

            return mTeamChallengeLevelSearchDic;
        }

        public Dictionary<int, TeamChallengeMonster> TeamChallengeMonsterDic()
        {
            if (mTeamChallengeMonsterDic.Count == 0) {
                LoadTeamChallengeMonster();
            }

            return mTeamChallengeMonsterDic;
        }

        public Dictionary<int, TeamChallengePrecious> TeamChallengePreciousDic()
        {
            if (mTeamChallengePreciousDic.Count == 0) {
                LoadTeamChallengePrecious();
            }

            return mTeamChallengePreciousDic;
        }

        public Dictionary<int, TeamChallengeReward> TeamChallengeRewardDic()
        {
            if (mTeamChallengeRewardDic.Count == 0) {
                LoadTeamChallengeReward();
            }

            return mTeamChallengeRewardDic;
        }

        public Dictionary<int, ToolResult> ToolResultDic()
        {
            if (mToolResultDic.Count == 0) {
                LoadToolResult();
            }

            return mToolResultDic;
        }

        public Dictionary<int, TopCupReward> TopCupRewardDic()
        {
            if (mTopCupRewardDic.Count == 0) {
                LoadTopCupReward();
            }

            return mTopCupRewardDic;
        }

        /// <summary>
        /// Each Tower getter (Tower, TowerAward, TowerNormalAward) checks only its own field before
        /// deciding whether to load.
        /// </summary>
        public Dictionary<int, Tower> TowerDic()
        {
            if (mTowerDic.Count == 0) {
                LoadTower();
            }

            return mTowerDic;
        }

        public Dictionary<int, TowerAward> TowerAwardDic()
        {
            if (mTowerAwardDic.Count == 0) {
                LoadTowerAward();
            }

            return mTowerAwardDic;
        }

        public Dictionary<int, TowerNormalAward> TowerNormalAwardDic()
        {
            if (mTowerNormalAwardDic.Count == 0) {
                LoadTowerNormalAward();
            }

            return mTowerNormalAwardDic;
        }

        public Dictionary<int, TrialBase> TrialBaseDic()
        {
            if (mTrialBaseDic.Count == 0) {
                LoadTrialBase();
            }

            return mTrialBaseDic;
        }

        public Dictionary<int, TrialRebornCost> TrialRebornCostDic()
        {
            if (mTrialRebornCostDic.Count == 0) {
                LoadTrialRebornCost();
            }

            return mTrialRebornCostDic;
        }

        public Dictionary<int, Trialmove> TrialmoveDic()
        {
            if (mTrialmoveDic.Count == 0) {
                LoadTrialmove();
            }

            return mTrialmoveDic;
        }

        public Dictionary<int, Upgrade> UpgradeDic()
        {
            if (mUpgradeDic.Count == 0) {
                LoadUpgrade();
            }

            return mUpgradeDic;
        }

        /// <summary>
        /// Emptying mVipDic elsewhere is enough to make the next call reload it; no other reset
        /// step is needed.
        /// </summary>
        public Dictionary<int, Vip> VipDic()
        {
            if (mVipDic.Count == 0) {
                LoadVip();
            }

            return mVipDic;
        }

        public Dictionary<int, VipBase> VipBaseDic()
        {
            if (mVipBaseDic.Count == 0) {
                LoadVipBase();
            }

            return mVipBaseDic;
        }

        public Dictionary<int, VipCount> VipCountDic()
        {
            if (mVipCountDic.Count == 0) {
                LoadVipCount();
            }

            return mVipCountDic;
        }

        public Dictionary<int, VipGift> VipGiftDic()
        {
            if (mVipGiftDic.Count == 0) {
                LoadVipGift();
            }

            return mVipGiftDic;
        }

        public Dictionary<int, VipMounts> VipMountsDic()
        {
            if (mVipMountsDic.Count == 0) {
                LoadVipMounts();
            }

            return mVipMountsDic;
        }

        public Dictionary<int, VipShow> VipShowDic()
        {
            if (mVipShowDic.Count == 0) {
                LoadVipShow();
            }

            return mVipShowDic;
        }

        public Dictionary<int, Weather> WeatherDic()
        {
            if (mWeatherDic.Count == 0) {
                LoadWeather();
            }

            return mWeatherDic;
        }

        /// <summary>
        /// The first request for any WorldBoss table runs only that table's loader; the five other
        /// WorldBoss getters below load theirs on their own first calls.
        /// </summary>
        public Dictionary<int, WorldBoss> WorldBossDic()
        {
            if (mWorldBossDic.Count == 0) {
                LoadWorldBoss();
            }

            return mWorldBossDic;
        }

        public Dictionary<int, WorldBossBase> WorldBossBaseDic()
        {
            if (mWorldBossBaseDic.Count == 0) {
                LoadWorldBossBase();
            }

            return mWorldBossBaseDic;
        }

        public Dictionary<int, WorldBossCity> WorldBossCityDic()
        {
            if (mWorldBossCityDic.Count == 0) {
                LoadWorldBossCity();
            }

            return mWorldBossCityDic;
        }

        public Dictionary<int, WorldBossLevel> WorldBossLevelDic()
        {
            if (mWorldBossLevelDic.Count == 0) {
                LoadWorldBossLevel();
            }

            return mWorldBossLevelDic;
        }

        public Dictionary<int, WorldBossLevelRewardShow> WorldBossLevelRewardShowDic()
        {
            if (mWorldBossLevelRewardShowDic.Count == 0) {
                LoadWorldBossLevelRewardShow();
            }

            return mWorldBossLevelRewardShowDic;
        }

        /// <summary>
        /// Returns after at most one loader call; if that load adds no rows, the caller gets an
        /// empty dictionary and the next call loads again.
        /// </summary>
        public Dictionary<int, WorldBossRankReward> WorldBossRankRewardDic()
        {
            if (mWorldBossRankRewardDic.Count == 0) {
                LoadWorldBossRankReward();
            }

            return mWorldBossRankRewardDic;
        }

        /// <summary>
        /// The type, field, getter and loader are all spelled with a lowercase relics, as written.
        /// This table is separate from the Relics-prefixed tables above such as RelicsStrength,
        /// RelicsTask and RelicsUpgrade.
        /// </summary>
        public Dictionary<int, relics> relicsDic()
        {
            if (mrelicsDic.Count == 0) {
                Loadrelics();
            }

            return mrelicsDic;
        }


    	/// <summary>
    	/// Rebuilds mASevenDayScoreAwardDic and returns the bool from whichever helper does the
    	/// work. Unlike the getters it runs unconditionally, so calling it directly reloads the
    	/// table even when the dictionary already holds rows.
    	/// </summary>
    	public bool LoadASevenDayScoreAward() {
    		// The full path is used only in the loadFromXML branch; the other branch passes the
    		// bare table name to LoadXMLData instead.
    		string xmlPath = dbPath + "ASevenDayScoreAward";
    
    		// Clearing first gives the helper an empty dictionary instead of the previous load's
    		// contents. If the helper then adds nothing, the getters see Count 0 and call this
    		// method again.
    		mASevenDayScoreAwardDic.Clear ();
    		// Each loader here reads the same loadFromXML field, so that one flag decides the
    		// source for all of them at once.
    		if (loadFromXML) {
    			// LoadCommon receives the path, the target dictionary, the dbStoreList list and
    			// the row type together, and its bool result is returned unchanged.
    			return LoadCommon<int, ASevenDayScoreAward> (xmlPath, mASevenDayScoreAwardDic, dbStoreList.listASevenDayScoreAward,  typeof(ASevenDayScoreAward));
    		} else {
    			// The dbStoreList list works as a cache. It is passed to LoadXMLData only when
    			// null or empty, so a call after the list already holds rows skips straight to
    			// building the dictionary from them.
    			if (dbStoreList.listASevenDayScoreAward == null || dbStoreList.listASevenDayScoreAward.Count == 0) {
    				// The table name alone identifies the data here, without dbPath. The same list
    				// is then read by GenDicFromList below, so the rows it holds after this call
    				// are what the dictionary is built from.
    				LoadXMLData<ASevenDayScoreAward> ("ASevenDayScoreAward", dbStoreList.listASevenDayScoreAward);
    			}
    			// Worked case: on the first call the list is empty, LoadXMLData runs, then this
    			// line converts the list into the dictionary. On a later call the list already has
    			// rows, so only this line runs, and its bool becomes the method's result.
    			return GenDicFromList<int, ASevenDayScoreAward> (mASevenDayScoreAwardDic, dbStoreList.listASevenDayScoreAward, typeof(ASevenDayScoreAward));
    		}
    	}

    	/// <summary>
    	/// Same two-source flow as LoadASevenDayScoreAward, applied to ASevenDayTask. The literal
    	/// "ASevenDayTask" appears twice and must stay in step with the field and list names, since
    	/// only this code pairs them.
    	/// </summary>
    	public bool LoadASevenDayTask() {
    		string xmlPath = dbPath + "ASevenDayTask";
    
    		// Cleared on both branches, so a direct call always rebuilds mASevenDayTaskDic rather
    		// than keeping earlier rows.
    		mASevenDayTaskDic.Clear ();
    		if (loadFromXML) {
    			return LoadCommon<int, ASevenDayTask> (xmlPath, mASevenDayTaskDic, dbStoreList.listASevenDayTask,  typeof(ASevenDayTask));
    		} else {
    			if (dbStoreList.listASevenDayTask == null || dbStoreList.listASevenDayTask.Count == 0) {
    				LoadXMLData<ASevenDayTask> ("ASevenDayTask", dbStoreList.listASevenDayTask);
    			}
    			return GenDicFromList<int, ASevenDayTask> (mASevenDayTaskDic, dbStoreList.listASevenDayTask, typeof(ASevenDayTask));
    		}
    	}

    	/// <summary>
    	/// The key type int, the row type ActiveReward and typeof(ActiveReward) are passed together
    	/// to each helper. Changing the row type means changing all three on both branches.
    	/// </summary>
    	public bool LoadActiveReward() {
    		string xmlPath = dbPath + "ActiveReward";
    
    		mActiveRewardDic.Clear ();
    		if (loadFromXML) {
    			return LoadCommon<int, ActiveReward> (xmlPath, mActiveRewardDic, dbStoreList.listActiveReward,  typeof(ActiveReward));
    		} else {
    			// Once listActiveReward has rows, this block is skipped on later calls and the
    			// dictionary is rebuilt from the rows already in memory.
    			if (dbStoreList.listActiveReward == null || dbStoreList.listActiveReward.Count == 0) {
    				LoadXMLData<ActiveReward> ("ActiveReward", dbStoreList.listActiveReward);
    			}
    			return GenDicFromList<int, ActiveReward> (mActiveRewardDic, dbStoreList.listActiveReward, typeof(ActiveReward));
    		}
    	}

    	/// <summary>
    	/// The dictionary is cleared even when the cached list is reused, so every call rebuilds
    	/// mActivityDic from the list rather than returning early.
    	/// </summary>
    	public bool LoadActivity() {
    		string xmlPath = dbPath + "Activity";
    
    		mActivityDic.Clear ();
    		if (loadFromXML) {
    			return LoadCommon<int, Activity> (xmlPath, mActivityDic, dbStoreList.listActivity,  typeof(Activity));
    		} else {
    			// A null list and an empty list both lead to the LoadXMLData call; a list with any
    			// rows is used as it stands.
    			if (dbStoreList.listActivity == null || dbStoreList.listActivity.Count == 0) {
    				LoadXMLData<Activity> ("Activity", dbStoreList.listActivity);
    			}
    			return GenDicFromList<int, Activity> (mActivityDic, dbStoreList.listActivity, typeof(Activity));
    		}
    	}

    	/// <summary>
    	/// Follows the same order as the loaders above: build the path, clear the dictionary, then
    	/// pick the source by loadFromXML. The clear must come before either helper runs.
    	/// </summary>
    	public bool LoadActivityBase() {
    		string xmlPath = dbPath + "ActivityBase";
    
    		mActivityBaseDic.Clear ();
    		if (loadFromXML) {
    			return LoadCommon<int, ActivityBase> (xmlPath, mActivityBaseDic, dbStoreList.listActivityBase,  typeof(ActivityBase));
    		} else {
    			// The cached rows in listActivityBase are kept across calls to this method, so
    			// after the first parse only the dictionary is rebuilt.
    			if (dbStoreList.listActivityBase == null || dbStoreList.listActivityBase.Count == 0) {
    				LoadXMLData<ActivityBase> ("ActivityBase", dbStoreList.listActivityBase);
    			}
    			return GenDicFromList<int, ActivityBase> (mActivityBaseDic, dbStoreList.listActivityBase, typeof(ActivityBase));
    		}
    	}

    	/// <summary>
    	/// Returns the bool of whichever helper it called. A getter that triggers a loader, as
    	/// above, drops that value, so a failure shows up only as an empty table.
    	/// </summary>
    	public bool LoadActivityFight() {
    		string xmlPath = dbPath + "ActivityFight";
    
    		mActivityFightDic.Clear ();
    		if (loadFromXML) {
    			return LoadCommon<int, ActivityFight> (xmlPath, mActivityFightDic, dbStoreList.listActivityFight,  typeof(ActivityFight));
    		} else {
    			// The emptiness check reads dbStoreList.listActivityFight directly, so dbStoreList
    			// itself must be set before this branch runs.
    			if (dbStoreList.listActivityFight == null || dbStoreList.listActivityFight.Count == 0) {
    				LoadXMLData<ActivityFight> ("ActivityFight", dbStoreList.listActivityFight);
    			}
    			return GenDicFromList<int, ActivityFight> (mActivityFightDic, dbStoreList.listActivityFight, typeof(ActivityFight));
    		}
    	}
    }
}
