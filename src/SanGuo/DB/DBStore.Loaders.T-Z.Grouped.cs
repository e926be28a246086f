/*
 * Loads configuration tables into int-keyed dictionaries, builds two-level groupings over some of
 * them, and serves lookups from those groupings. Each Load method empties its dictionary and then
 * takes one of two paths. When loadFromXML is set, it hands the file path to LoadCommon. Otherwise
 * it passes the matching dbStoreList list to LoadXMLData if that list is null or empty, and then
 * builds the dictionary from the list with GenDicFromList. Each Init…DicDic method passes a flat
 * dictionary and two field names to InitDicDic, which fills a dictionary indexed first by an outer
 * key and then by an inner one. The get…Dic accessors index those groupings directly, while the
 * get…by…And… lookups and getTeamChallengeRewardDicByLevelId load and group their table on first
 * use.
 */
using System;
using System.Collections.Generic;
namespace SanGuo.DB
{
    public partial class DBStore
    {
    /// <summary>
    /// Reads the TeamChallengeLevel table into mTeamChallengeLevelDic and returns the bool from
    /// whichever loader ran; every Load method in this class follows these same steps with its own
    /// name, dictionary and list.
    /// </summary>
    public bool LoadTeamChallengeLevel()
    {
        // Only the loadFromXML branch uses the full path; the other branch looks the table up by
        // its bare name.
        string fileName = dbPath + "TeamChallengeLevel";
        // Clear runs before either branch, so rows from an earlier call never mix with this load's
        // rows.
        mTeamChallengeLevelDic.Clear();
		// LoadCommon gets the path, the target dictionary and the shared list, and its result is
		// returned as is, so the list-based steps below are skipped.
		if(loadFromXML)
		{
			return LoadCommon<int, TeamChallengeLevel>(fileName, mTeamChallengeLevelDic, dbStoreList.listTeamChallengeLevel, typeof(TeamChallengeLevel));
		}
		
		// Both a null list and an empty one go to LoadXMLData. A list that already holds rows is
		// reused without being read again, so a second call rebuilds the dictionary from the same
		// rows, and new data reaches it only after that list is emptied or replaced.
		if(dbStoreList.listTeamChallengeLevel == null || dbStoreList.listTeamChallengeLevel.Count == 0)
		{
			LoadXMLData<TeamChallengeLevel>("TeamChallengeLevel", dbStoreList.listTeamChallengeLevel);
		}
        // The typeof argument passes the row type at run time alongside the generic arguments; the
        // method's result is whatever GenDicFromList returns.
        return GenDicFromList<int, TeamChallengeLevel>(mTeamChallengeLevelDic, dbStoreList.listTeamChallengeLevel, typeof(TeamChallengeLevel));
    }
    
    
    
    public bool LoadTeamChallengeLevelSearch()
    {
        string fileName = dbPath + "TeamChallengeLevelSearch";
        mTeamChallengeLevelSearchDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TeamChallengeLevelSearch>(fileName, mTeamChallengeLevelSearchDic, dbStoreList.listTeamChallengeLevelSearch, typeof(TeamChallengeLevelSearch));
		}
		
		if(dbStoreList.listTeamChallengeLevelSearch == null || dbStoreList.listTeamChallengeLevelSearch.Count == 0)
		{
			LoadXMLData<TeamChallengeLevelSearch>("TeamChallengeLevelSearch", dbStoreList.listTeamChallengeLevelSearch);
		}
        return GenDicFromList<int, TeamChallengeLevelSearch>(mTeamChallengeLevelSearchDic, dbStoreList.listTeamChallengeLevelSearch, typeof(TeamChallengeLevelSearch));
    }
    
    
    
    /// <summary>
    /// Each table keeps its own dictionary and list, so reloading this one leaves every other
    /// table's dictionary untouched.
    /// </summary>
    public bool LoadTeamChallengeMonster()
    {
        string fileName = dbPath + "TeamChallengeMonster";
        mTeamChallengeMonsterDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TeamChallengeMonster>(fileName, mTeamChallengeMonsterDic, dbStoreList.listTeamChallengeMonster, typeof(TeamChallengeMonster));
		}
		
		if(dbStoreList.listTeamChallengeMonster == null || dbStoreList.listTeamChallengeMonster.Count == 0)
		{
			LoadXMLData<TeamChallengeMonster>("TeamChallengeMonster", dbStoreList.listTeamChallengeMonster);
		}
        return GenDicFromList<int, TeamChallengeMonster>(mTeamChallengeMonsterDic, dbStoreList.listTeamChallengeMonster, typeof(TeamChallengeMonster));
    }
    
    
    
    public bool LoadTeamChallengePrecious()
    {
        string fileName = dbPath + "TeamChallengePrecious";
        mTeamChallengePreciousDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TeamChallengePrecious>(fileName, mTeamChallengePreciousDic, dbStoreList.listTeamChallengePrecious, typeof(TeamChallengePrecious));
		}
		
		if(dbStoreList.listTeamChallengePrecious == null || dbStoreList.listTeamChallengePrecious.Count == 0)
		{
			LoadXMLData<TeamChallengePrecious>("TeamChallengePrecious", dbStoreList.listTeamChallengePrecious);
		}
        return GenDicFromList<int, TeamChallengePrecious>(mTeamChallengePreciousDic, dbStoreList.listTeamChallengePrecious, typeof(TeamChallengePrecious));
    }
    
    
    
    /// <summary>
    /// mTeamChallengeRewardDic, filled here, is the input that InitTeamChallengeRewardDicDic groups
    /// by LevelId and PlayerNum. Running this method again does not regroup it; the grouping
    /// changes only when InitTeamChallengeRewardDicDic runs.
    /// </summary>
    public bool LoadTeamChallengeReward()
    {
        string fileName = dbPath + "TeamChallengeReward";
        mTeamChallengeRewardDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TeamChallengeReward>(fileName, mTeamChallengeRewardDic, dbStoreList.listTeamChallengeReward, typeof(TeamChallengeReward));
		}
		
		if(dbStoreList.listTeamChallengeReward == null || dbStoreList.listTeamChallengeReward.Count == 0)
		{
			LoadXMLData<TeamChallengeReward>("TeamChallengeReward", dbStoreList.listTeamChallengeReward);
		}
        return GenDicFromList<int, TeamChallengeReward>(mTeamChallengeRewardDic, dbStoreList.listTeamChallengeReward, typeof(TeamChallengeReward));
    }
    
    
    
    public bool LoadToolResult()
    {
        string fileName = dbPath + "ToolResult";
        mToolResultDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, ToolResult>(fileName, mToolResultDic, dbStoreList.listToolResult, typeof(ToolResult));
		}
		
		if(dbStoreList.listToolResult == null || dbStoreList.listToolResult.Count == 0)
		{
			LoadXMLData<ToolResult>("ToolResult", dbStoreList.listToolResult);
		}
        return GenDicFromList<int, ToolResult>(mToolResultDic, dbStoreList.listToolResult, typeof(ToolResult));
    }
    
    
    
    public bool LoadTopCupReward()
    {
        string fileName = dbPath + "TopCupReward";
        mTopCupRewardDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TopCupReward>(fileName, mTopCupRewardDic, dbStoreList.listTopCupReward, typeof(TopCupReward));
		}
		
		if(dbStoreList.listTopCupReward == null || dbStoreList.listTopCupReward.Count == 0)
		{
			LoadXMLData<TopCupReward>("TopCupReward", dbStoreList.listTopCupReward);
		}
        return GenDicFromList<int, TopCupReward>(mTopCupRewardDic, dbStoreList.listTopCupReward, typeof(TopCupReward));
    }
    
    
    
    public bool LoadTower()
    {
        string fileName = dbPath + "Tower";
        mTowerDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, Tower>(fileName, mTowerDic, dbStoreList.listTower, typeof(Tower));
		}
		
		if(dbStoreList.listTower == null || dbStoreList.listTower.Count == 0)
		{
			LoadXMLData<Tower>("Tower", dbStoreList.listTower);
		}
        return GenDicFromList<int, Tower>(mTowerDic, dbStoreList.listTower, typeof(Tower));
    }
    
    
    
    public bool LoadTowerAward()
    {
        string fileName = dbPath + "TowerAward";
        mTowerAwardDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TowerAward>(fileName, mTowerAwardDic, dbStoreList.listTowerAward, typeof(TowerAward));
		}
		
		if(dbStoreList.listTowerAward == null || dbStoreList.listTowerAward.Count == 0)
		{
			LoadXMLData<TowerAward>("TowerAward", dbStoreList.listTowerAward);
		}
        return GenDicFromList<int, TowerAward>(mTowerAwardDic, dbStoreList.listTowerAward, typeof(TowerAward));
    }
    
    
    
    public bool LoadTowerNormalAward()
    {
        string fileName = dbPath + "TowerNormalAward";
        mTowerNormalAwardDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TowerNormalAward>(fileName, mTowerNormalAwardDic, dbStoreList.listTowerNormalAward, typeof(TowerNormalAward));
		}
		
		if(dbStoreList.listTowerNormalAward == null || dbStoreList.listTowerNormalAward.Count == 0)
		{
			LoadXMLData<TowerNormalAward>("TowerNormalAward", dbStoreList.listTowerNormalAward);
		}
        return GenDicFromList<int, TowerNormalAward>(mTowerNormalAwardDic, dbStoreList.listTowerNormalAward, typeof(TowerNormalAward));
    }
    
    
    
    public bool LoadTrialBase()
    {
        string fileName = dbPath + "TrialBase";
        mTrialBaseDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TrialBase>(fileName, mTrialBaseDic, dbStoreList.listTrialBase, typeof(TrialBase));
		}
		
		if(dbStoreList.listTrialBase == null || dbStoreList.listTrialBase.Count == 0)
		{
			LoadXMLData<TrialBase>("TrialBase", dbStoreList.listTrialBase);
		}
        return GenDicFromList<int, TrialBase>(mTrialBaseDic, dbStoreList.listTrialBase, typeof(TrialBase));
    }
    
    
    
    public bool LoadTrialRebornCost()
    {
        string fileName = dbPath + "TrialRebornCost";
        mTrialRebornCostDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, TrialRebornCost>(fileName, mTrialRebornCostDic, dbStoreList.listTrialRebornCost, typeof(TrialRebornCost));
		}
		
		if(dbStoreList.listTrialRebornCost == null || dbStoreList.listTrialRebornCost.Count == 0)
		{
			LoadXMLData<TrialRebornCost>("TrialRebornCost", dbStoreList.listTrialRebornCost);
		}
        return GenDicFromList<int, TrialRebornCost>(mTrialRebornCostDic, dbStoreList.listTrialRebornCost, typeof(TrialRebornCost));
    }
    
    
    
    /// <summary>
    /// The name "Trialmove" keeps its lowercase m in the path, the XML table name, the list and the
    /// dictionary.
    /// </summary>
    public bool LoadTrialmove()
    {
        string fileName = dbPath + "Trialmove";
        mTrialmoveDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, Trialmove>(fileName, mTrialmoveDic, dbStoreList.listTrialmove, typeof(Trialmove));
		}
		
		if(dbStoreList.listTrialmove == null || dbStoreList.listTrialmove.Count == 0)
		{
			LoadXMLData<Trialmove>("Trialmove", dbStoreList.listTrialmove);
		}
        return GenDicFromList<int, Trialmove>(mTrialmoveDic, dbStoreList.listTrialmove, typeof(Trialmove));
    }
    
    
    
    public bool LoadUpgrade()
    {
        string fileName = dbPath + "Upgrade";
        mUpgradeDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, Upgrade>(fileName, mUpgradeDic, dbStoreList.listUpgrade, typeof(Upgrade));
		}
		
		if(dbStoreList.listUpgrade == null || dbStoreList.listUpgrade.Count == 0)
		{
			LoadXMLData<Upgrade>("Upgrade", dbStoreList.listUpgrade);
		}
        return GenDicFromList<int, Upgrade>(mUpgradeDic, dbStoreList.listUpgrade, typeof(Upgrade));
    }
    
    
    
    /// <summary>
    /// Vip and VipBase below have separate dictionaries and lists, so loading one does not fill the
    /// other.
    /// </summary>
    public bool LoadVip()
    {
        string fileName = dbPath + "Vip";
        mVipDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, Vip>(fileName, mVipDic, dbStoreList.listVip, typeof(Vip));
		}
		
		if(dbStoreList.listVip == null || dbStoreList.listVip.Count == 0)
		{
			LoadXMLData<Vip>("Vip", dbStoreList.listVip);
		}
        return GenDicFromList<int, Vip>(mVipDic, dbStoreList.listVip, typeof(Vip));
    }
    
    
    
    public bool LoadVipBase()
    {
        string fileName = dbPath + "VipBase";
        mVipBaseDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, VipBase>(fileName, mVipBaseDic, dbStoreList.listVipBase, typeof(VipBase));
		}
		
		if(dbStoreList.listVipBase == null || dbStoreList.listVipBase.Count == 0)
		{
			LoadXMLData<VipBase>("VipBase", dbStoreList.listVipBase);
		}
        return GenDicFromList<int, VipBase>(mVipBaseDic, dbStoreList.listVipBase, typeof(VipBase));
    }
    
    
    
    public bool LoadVipCount()
    {
        string fileName = dbPath + "VipCount";
        mVipCountDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, VipCount>(fileName, mVipCountDic, dbStoreList.listVipCount, typeof(VipCount));
		}
		
		if(dbStoreList.listVipCount == null || dbStoreList.listVipCount.Count == 0)
		{
			LoadXMLData<VipCount>("VipCount", dbStoreList.listVipCount);
		}
        return GenDicFromList<int, VipCount>(mVipCountDic, dbStoreList.listVipCount, typeof(VipCount));
    }
    
    
    
    public bool LoadVipGift()
    {
        string fileName = dbPath + "VipGift";
        mVipGiftDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, VipGift>(fileName, mVipGiftDic, dbStoreList.listVipGift, typeof(VipGift));
		}
		
		if(dbStoreList.listVipGift == null || dbStoreList.listVipGift.Count == 0)
		{
			LoadXMLData<VipGift>("VipGift", dbStoreList.listVipGift);
		}
        return GenDicFromList<int, VipGift>(mVipGiftDic, dbStoreList.listVipGift, typeof(VipGift));
    }
    
    
    
    public bool LoadVipMounts()
    {
        string fileName = dbPath + "VipMounts";
        mVipMountsDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, VipMounts>(fileName, mVipMountsDic, dbStoreList.listVipMounts, typeof(VipMounts));
		}
		
		if(dbStoreList.listVipMounts == null || dbStoreList.listVipMounts.Count == 0)
		{
			LoadXMLData<VipMounts>("VipMounts", dbStoreList.listVipMounts);
		}
        return GenDicFromList<int, VipMounts>(mVipMountsDic, dbStoreList.listVipMounts, typeof(VipMounts));
    }
    
    
    
    public bool LoadVipShow()
    {
        string fileName = dbPath + "VipShow";
        mVipShowDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, VipShow>(fileName, mVipShowDic, dbStoreList.listVipShow, typeof(VipShow));
		}
		
		if(dbStoreList.listVipShow == null || dbStoreList.listVipShow.Count == 0)
		{
			LoadXMLData<VipShow>("VipShow", dbStoreList.listVipShow);
		}
        return GenDicFromList<int, VipShow>(mVipShowDic, dbStoreList.listVipShow, typeof(VipShow));
    }
    
    
    
    public bool LoadWeather()
    {
        string fileName = dbPath + "Weather";
        mWeatherDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, Weather>(fileName, mWeatherDic, dbStoreList.listWeather, typeof(Weather));
		}
		
		if(dbStoreList.listWeather == null || dbStoreList.listWeather.Count == 0)
		{
			LoadXMLData<Weather>("Weather", dbStoreList.listWeather);
		}
        return GenDicFromList<int, Weather>(mWeatherDic, dbStoreList.listWeather, typeof(Weather));
    }
    
    
    
    public bool LoadWorldBoss()
    {
        string fileName = dbPath + "WorldBoss";
        mWorldBossDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, WorldBoss>(fileName, mWorldBossDic, dbStoreList.listWorldBoss, typeof(WorldBoss));
		}
		
		if(dbStoreList.listWorldBoss == null || dbStoreList.listWorldBoss.Count == 0)
		{
			LoadXMLData<WorldBoss>("WorldBoss", dbStoreList.listWorldBoss);
		}
        return GenDicFromList<int, WorldBoss>(mWorldBossDic, dbStoreList.listWorldBoss, typeof(WorldBoss));
    }
    
    
    
    public bool LoadWorldBossBase()
    {
        string fileName = dbPath + "WorldBossBase";
        mWorldBossBaseDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, WorldBossBase>(fileName, mWorldBossBaseDic, dbStoreList.listWorldBossBase, typeof(WorldBossBase));
		}
		
		if(dbStoreList.listWorldBossBase == null || dbStoreList.listWorldBossBase.Count == 0)
		{
			LoadXMLData<WorldBossBase>("WorldBossBase", dbStoreList.listWorldBossBase);
		}
        return GenDicFromList<int, WorldBossBase>(mWorldBossBaseDic, dbStoreList.listWorldBossBase, typeof(WorldBossBase));
    }
    
    
    
    public bool LoadWorldBossCity()
    {
        string fileName = dbPath + "WorldBossCity";
        mWorldBossCityDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, WorldBossCity>(fileName, mWorldBossCityDic, dbStoreList.listWorldBossCity, typeof(WorldBossCity));
		}
		
		if(dbStoreList.listWorldBossCity == null || dbStoreList.listWorldBossCity.Count == 0)
		{
			LoadXMLData<WorldBossCity>("WorldBossCity", dbStoreList.listWorldBossCity);
		}
        return GenDicFromList<int, WorldBossCity>(mWorldBossCityDic, dbStoreList.listWorldBossCity, typeof(WorldBossCity));
    }
    
    
    
    public bool LoadWorldBossLevel()
    {
        string fileName = dbPath + "WorldBossLevel";
        mWorldBossLevelDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, WorldBossLevel>(fileName, mWorldBossLevelDic, dbStoreList.listWorldBossLevel, typeof(WorldBossLevel));
		}
		
		if(dbStoreList.listWorldBossLevel == null || dbStoreList.listWorldBossLevel.Count == 0)
		{
			LoadXMLData<WorldBossLevel>("WorldBossLevel", dbStoreList.listWorldBossLevel);
		}
        return GenDicFromList<int, WorldBossLevel>(mWorldBossLevelDic, dbStoreList.listWorldBossLevel, typeof(WorldBossLevel));
    }
    
    
    
    public bool LoadWorldBossLevelRewardShow()
    {
        string fileName = dbPath + "WorldBossLevelRewardShow";
        mWorldBossLevelRewardShowDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, WorldBossLevelRewardShow>(fileName, mWorldBossLevelRewardShowDic, dbStoreList.listWorldBossLevelRewardShow, typeof(WorldBossLevelRewardShow));
		}
		
		if(dbStoreList.listWorldBossLevelRewardShow == null || dbStoreList.listWorldBossLevelRewardShow.Count == 0)
		{
			LoadXMLData<WorldBossLevelRewardShow>("WorldBossLevelRewardShow", dbStoreList.listWorldBossLevelRewardShow);
		}
        return GenDicFromList<int, WorldBossLevelRewardShow>(mWorldBossLevelRewardShowDic, dbStoreList.listWorldBossLevelRewardShow, typeof(WorldBossLevelRewardShow));
    }
    
    
    
    public bool LoadWorldBossRankReward()
    {
        string fileName = dbPath + "WorldBossRankReward";
        mWorldBossRankRewardDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, WorldBossRankReward>(fileName, mWorldBossRankRewardDic, dbStoreList.listWorldBossRankReward, typeof(WorldBossRankReward));
		}
		
		if(dbStoreList.listWorldBossRankReward == null || dbStoreList.listWorldBossRankReward.Count == 0)
		{
			LoadXMLData<WorldBossRankReward>("WorldBossRankReward", dbStoreList.listWorldBossRankReward);
		}
        return GenDicFromList<int, WorldBossRankReward>(mWorldBossRankRewardDic, dbStoreList.listWorldBossRankReward, typeof(WorldBossRankReward));
    }
    
    
    
    /// <summary>
    /// The lowercase name "relics" is used as it stands for the path, the XML table name, the list
    /// and the dictionary. These rows are kept apart from mRelicsStrengthDic and mRelicsUpgradeDic,
    /// which are grouped below.
    /// </summary>
    public bool Loadrelics()
    {
        string fileName = dbPath + "relics";
        mrelicsDic.Clear();
		if(loadFromXML)
		{
			return LoadCommon<int, relics>(fileName, mrelicsDic, dbStoreList.listrelics, typeof(relics));
		}
		
		if(dbStoreList.listrelics == null || dbStoreList.listrelics.Count == 0)
		{
			LoadXMLData<relics>("relics", dbStoreList.listrelics);
		}
        return GenDicFromList<int, relics>(mrelicsDic, dbStoreList.listrelics, typeof(relics));
    }
    
    
    
    /// <summary>
    /// The first field name matches the outer key that the Arms lookups index by, and the second
    /// matches the inner key: getArmsbyTypeAndLevel(3, 5) reads mArmsDicDic[3][5]. mArmsDic must
    /// hold rows before this runs, which getArmsbyTypeAndLevel ensures by calling LoadArms when
    /// that dictionary is empty.
    /// </summary>
    public bool InitArmsDicDic()
    {
        return InitDicDic<int, Arms>("Type", "Level", mArmsDic, mArmsDicDic);
    }
    
    
    
    public bool InitArmsPropDicDic()
    {
        return InitDicDic<int, ArmsProp>("PropID", "Level", mArmsPropDic, mArmsPropDicDic);
    }
    
    
    
    public bool InitArtifactStarDicDic()
    {
        return InitDicDic<int, ArtifactStar>("Type", "Star", mArtifactStarDic, mArtifactStarDicDic);
    }
    
    
    
    public bool InitArtifactStrengthenDicDic()
    {
        return InitDicDic<int, ArtifactStrengthen>("Type", "Level", mArtifactStrengthenDic, mArtifactStrengthenDicDic);
    }
    
    
    
    /// <summary>
    /// The outer key is AwakeID and the inner key is AwakeLv, the order in which
    /// getAwakebyAwakeIDAndAwakeLv indexes the grouping.
    /// </summary>
    public bool InitAwakeDicDic()
    {
        return InitDicDic<int, Awake>("AwakeID", "AwakeLv", mAwakeDic, mAwakeDicDic);
    }
    
    
    
    public bool InitCampThroughItemDicDic()
    {
        return InitDicDic<int, CampThroughItem>("Level", "Through", mCampThroughItemDic, mCampThroughItemDicDic);
    }
    
    
    
    public bool InitHeroExpDicDic()
    {
        return InitDicDic<int, HeroExp>("ExpIndex", "Level", mHeroExpDic, mHeroExpDicDic);
    }
    
    
    
    public bool InitHeroFettersDicDic()
    {
        return InitDicDic<int, HeroFetters>("FettersID", "FettersStar", mHeroFettersDic, mHeroFettersDicDic);
    }
    
    
    
    public bool InitHeroGiftCostDicDic()
    {
        return InitDicDic<int, HeroGiftCost>("CostType", "SkillLv", mHeroGiftCostDic, mHeroGiftCostDicDic);
    }
    
    
    
    public bool InitHeroGiftSkillDicDic()
    {
        return InitDicDic<int, HeroGiftSkill>("GiftSkillID", "SkillLevel", mHeroGiftSkillDic, mHeroGiftSkillDicDic);
    }
    
    
    
    public bool InitHeroSoulSecDicDic()
    {
        return InitDicDic<int, HeroSoulSec>("SoulType", "SoulLv", mHeroSoulSecDic, mHeroSoulSecDicDic);
    }
    
    
    
    public bool InitHeroStarDicDic()
    {
        return InitDicDic<int, HeroStar>("HeroID", "Star", mHeroStarDic, mHeroStarDicDic);
    }
    
    
    
    /// <summary>
    /// Star is the outer key here, not the inner one as in the HeroStar grouping above, so
    /// getHeroStarRecycleDicByStar returns every Quality entry for one Star.
    /// </summary>
    public bool InitHeroStarRecycleDicDic()
    {
        return InitDicDic<int, HeroStarRecycle>("Star", "Quality", mHeroStarRecycleDic, mHeroStarRecycleDicDic);
    }
    
    
    
    public bool InitIntroduceDicDic()
    {
        return InitDicDic<int, Introduce>("GuideID", "Index", mIntroduceDic, mIntroduceDicDic);
    }
    
    
    
    public bool InitMineProductionDicDic()
    {
        return InitDicDic<int, MineProduction>("MineType", "Level", mMineProductionDic, mMineProductionDicDic);
    }
    
    
    
    public bool InitOfficeDicDic()
    {
        return InitDicDic<int, Office>("OfficeID", "Level", mOfficeDic, mOfficeDicDic);
    }
    
    
    
    /// <summary>
    /// Type1 groups the rows and Type2 picks one within a group; only Type1 has a direct accessor,
    /// getOfficeTypeDicByType1.
    /// </summary>
    public bool InitOfficeTypeDicDic()
    {
        return InitDicDic<int, OfficeType>("Type1", "Type2", mOfficeTypeDic, mOfficeTypeDicDic);
    }
    
    
    
    public bool InitRelicsStrengthDicDic()
    {
        return InitDicDic<int, RelicsStrength>("Type", "Level", mRelicsStrengthDic, mRelicsStrengthDicDic);
    }
    
    
    
    public bool InitRelicsUpgradeDicDic()
    {
        return InitDicDic<int, RelicsUpgrade>("RelicsId", "RelicsLevel", mRelicsUpgradeDic, mRelicsUpgradeDicDic);
    }
    
    
    
    public bool InitSevenDayShopDicDic()
    {
        return InitDicDic<int, SevenDayShop>("Day", "Index", mSevenDayShopDic, mSevenDayShopDicDic);
    }
    
    
    
    /// <summary>
    /// The grouping is keyed by ShopID and then ShopItemID, so getShopitemDicByShopID returns one
    /// shop's items keyed by item id.
    /// </summary>
    public bool InitShopitemDicDic()
    {
        return InitDicDic<int, Shopitem>("ShopID", "ShopItemID", mShopitemDic, mShopitemDicDic);
    }
    
    
    
    public bool InitSoulCostDicDic()
    {
        return InitDicDic<int, SoulCost>("CostType", "SkillLv", mSoulCostDic, mSoulCostDicDic);
    }
    
    
    
    public bool InitSoulSkillDicDic()
    {
        return InitDicDic<int, SoulSkill>("SkillID", "SkillLv", mSoulSkillDic, mSoulSkillDicDic);
    }
    
    
    
    public bool InitTalentDicDic()
    {
        return InitDicDic<int, Talent>("TalentType", "TalentLv", mTalentDic, mTalentDicDic);
    }
    
    
    
    /// <summary>
    /// Groups the rows loaded by LoadTeamChallengeReward into LevelId and then PlayerNum.
    /// getTeamChallengeRewardDicByLevelId calls this only while mTeamChallengeRewardDicDic is
    /// empty.
    /// </summary>
    public bool InitTeamChallengeRewardDicDic()
    {
        return InitDicDic<int, TeamChallengeReward>("LevelId", "PlayerNum", mTeamChallengeRewardDic, mTeamChallengeRewardDicDic);
    }
    
    
    
    /// <summary>
    /// Indexes without a check, so a Type that is not present throws KeyNotFoundException. Unlike
    /// getArmsbyTypeAndLevel, this accessor does not build the grouping, so InitArmsDicDic must
    /// have run first or every key is missing.
    /// </summary>
    public Dictionary<int, Arms> getArmsDicByType(int Type)
    {
        return mArmsDicDic[Type];
    }
    
    
    
    /// <summary>
    /// Same contract as getArmsDicByType: the key must be present in mArmsPropDicDic, which only
    /// InitArmsPropDicDic or getArmsPropbyPropIDAndLevel fills.
    /// </summary>
    public Dictionary<int, ArmsProp> getArmsPropDicByPropID(int PropID)
    {
        return mArmsPropDicDic[PropID];
    }
    
    
    
    public Dictionary<int, ArtifactStar> getArtifactStarDicByType(int Type)
    {
        return mArtifactStarDicDic[Type];
    }
    
    
    
    public Dictionary<int, ArtifactStrengthen> getArtifactStrengthenDicByType(int Type)
    {
        return mArtifactStrengthenDicDic[Type];
    }
    
    
    
    public Dictionary<int, Awake> getAwakeDicByAwakeID(int AwakeID)
    {
        return mAwakeDicDic[AwakeID];
    }
    
    
    
    public Dictionary<int, CampThroughItem> getCampThroughItemDicByLevel(int Level)
    {
        return mCampThroughItemDicDic[Level];
    }
    
    
    
    public Dictionary<int, HeroExp> getHeroExpDicByExpIndex(int ExpIndex)
    {
        return mHeroExpDicDic[ExpIndex];
    }
    
    
    
    public Dictionary<int, HeroFetters> getHeroFettersDicByFettersID(int FettersID)
    {
        return mHeroFettersDicDic[FettersID];
    }
    
    
    
    public Dictionary<int, HeroGiftCost> getHeroGiftCostDicByCostType(int CostType)
    {
        return mHeroGiftCostDicDic[CostType];
    }
    
    
    
    public Dictionary<int, HeroGiftSkill> getHeroGiftSkillDicByGiftSkillID(int GiftSkillID)
    {
        return mHeroGiftSkillDicDic[GiftSkillID];
    }
    
    
    
    public Dictionary<int, HeroSoulSec> getHeroSoulSecDicBySoulType(int SoulType)
    {
        return mHeroSoulSecDicDic[SoulType];
    }
    
    
    
    /// <summary>
    /// Returns all Star entries for one HeroID. As in the other accessors, an unknown HeroID throws
    /// rather than returning null or an empty dictionary.
    /// </summary>
    public Dictionary<int, HeroStar> getHeroStarDicByHeroID(int HeroID)
    {
        return mHeroStarDicDic[HeroID];
    }
    
    
    
    public Dictionary<int, HeroStarRecycle> getHeroStarRecycleDicByStar(int Star)
    {
        return mHeroStarRecycleDicDic[Star];
    }
    
    
    
    public Dictionary<int, Introduce> getIntroduceDicByGuideID(int GuideID)
    {
        return mIntroduceDicDic[GuideID];
    }
    
    
    
    public Dictionary<int, MineProduction> getMineProductionDicByMineType(int MineType)
    {
        return mMineProductionDicDic[MineType];
    }
    
    
    
    public Dictionary<int, Office> getOfficeDicByOfficeID(int OfficeID)
    {
        return mOfficeDicDic[OfficeID];
    }
    
    
    
    /// <summary>
    /// Only Type1 selects the group; the returned dictionary is keyed by Type2.
    /// </summary>
    public Dictionary<int, OfficeType> getOfficeTypeDicByType1(int Type1)
    {
        return mOfficeTypeDicDic[Type1];
    }
    
    
    
    public Dictionary<int, RelicsStrength> getRelicsStrengthDicByType(int Type)
    {
        return mRelicsStrengthDicDic[Type];
    }
    
    
    
    public Dictionary<int, RelicsUpgrade> getRelicsUpgradeDicByRelicsId(int RelicsId)
    {
        return mRelicsUpgradeDicDic[RelicsId];
    }
    
    
    
    /// <summary>
    /// Returns one Day's entries keyed by Index. This accessor never triggers a load, so the caller
    /// must build the grouping first.
    /// </summary>
    public Dictionary<int, SevenDayShop> getSevenDayShopDicByDay(int Day)
    {
        return mSevenDayShopDicDic[Day];
    }
    
    
    
    public Dictionary<int, Shopitem> getShopitemDicByShopID(int ShopID)
    {
        return mShopitemDicDic[ShopID];
    }
    
    
    
    public Dictionary<int, SoulCost> getSoulCostDicByCostType(int CostType)
    {
        return mSoulCostDicDic[CostType];
    }
    
    
    
    public Dictionary<int, SoulSkill> getSoulSkillDicBySkillID(int SkillID)
    {
        return mSoulSkillDicDic[SkillID];
    }
    
    
    
    /// <summary>
    /// getTalentDicByTalentType throws KeyNotFoundException for a TalentType that InitTalentDicDic
    /// did not add.
    /// </summary>
    public Dictionary<int, Talent> getTalentDicByTalentType(int TalentType)
    {
        return mTalentDicDic[TalentType];
    }
    
    
    
    public Dictionary<int, TeamChallengeReward> getTeamChallengeRewardDicByLevelId(int LevelId)
    {
        // Built on first use, as getTeamChallengeRewardbyLevelIdAndPlayerNum builds it, when the
        // tables are read one by one from XML.
        if (mTeamChallengeRewardDicDic.Count == 0)
        {
            // LoadTeamChallengeReward runs only when the flat dictionary is empty, so rows that
            // were already loaded are grouped without being read again.
            if (mTeamChallengeRewardDic.Count == 0)
            {
                LoadTeamChallengeReward();
            }
            // After this build, the grouping is not rebuilt while it holds entries, even if
            // LoadTeamChallengeReward later refills mTeamChallengeRewardDic;
            // InitTeamChallengeRewardDicDic must be called to pick up such a reload.
            InitTeamChallengeRewardDicDic();
        }
        // Unlike the two-key lookups below, a LevelId missing from the grouping throws
        // KeyNotFoundException instead of returning null.
        return mTeamChallengeRewardDicDic[LevelId];
    }
    
    
    
    /// <summary>
    /// Returns the Arms row for a Type and Level pair, or null when either key is absent. It builds
    /// the grouping on the first call, so a caller needs no setup.
    /// </summary>
    public Arms getArmsbyTypeAndLevel(int Type, int Level)
    {
        // An empty grouping is the signal to build. If the table yields no rows and the grouping
        // stays empty, the next call tries the load and the build again.
        if (mArmsDicDic.Count == 0) {
            // LoadArms is skipped when mArmsDic already has rows, so in that case only the
            // grouping is built from them.
            if (mArmsDic.Count == 0) {
                LoadArms();
            }
            InitArmsDicDic();
        }
        // The null check treats an outer key stored with no inner dictionary the same as an absent
        // key: both give null.
        if (mArmsDicDic.ContainsKey(Type) && mArmsDicDic[Type] != null) {
            // Example: getArmsbyTypeAndLevel(2, 10) returns mArmsDicDic[2][10] when Type 2 holds
            // Level 10, and returns null when Type 2 exists but Level 10 does not.
            if (mArmsDicDic[Type].ContainsKey(Level)) {
                return mArmsDicDic[Type][Level];
            }
            else { return null; }
        }
        else { return null; }
    }
    
    
    
    /// <summary>
    /// Same build-on-first-use and null-on-miss rules as getArmsbyTypeAndLevel, applied to
    /// mArmsPropDicDic with PropID as the outer key and Level as the inner key.
    /// </summary>
    public ArmsProp getArmsPropbyPropIDAndLevel(int PropID, int Level)
    {
        // The build is decided by the grouping's count, not the flat dictionary's, so a grouping
        // built once is kept even if mArmsPropDic is reloaded later.
        if (mArmsPropDicDic.Count == 0) {
            if (mArmsPropDic.Count == 0) {
                LoadArmsProp();
            }
            InitArmsPropDicDic();
        }
        if (mArmsPropDicDic.ContainsKey(PropID) && mArmsPropDicDic[PropID] != null) {
            if (mArmsPropDicDic[PropID].ContainsKey(Level)) {
                return mArmsPropDicDic[PropID][Level];
            }
            else { return null; }
        }
        else { return null; }
    }
    
    
    
    /// <summary>
    /// getArtifactStarbyTypeAndStar(4, 2) reads mArtifactStarDicDic[4][2]; it returns null when
    /// Type 4 is absent or has no Star 2.
    /// </summary>
    public ArtifactStar getArtifactStarbyTypeAndStar(int Type, int Star)
    {
        if (mArtifactStarDicDic.Count == 0) {
            if (mArtifactStarDic.Count == 0) {
                LoadArtifactStar();
            }
            InitArtifactStarDicDic();
        }
        if (mArtifactStarDicDic.ContainsKey(Type) && mArtifactStarDicDic[Type] != null) {
            if (mArtifactStarDicDic[Type].ContainsKey(Star)) {
                return mArtifactStarDicDic[Type][Star];
            }
            else { return null; }
        }
        else { return null; }
    }
    
    
    
    /// <summary>
    /// Uses the same Type outer key as getArtifactStarbyTypeAndStar but reads a separate grouping,
    /// mArtifactStrengthenDicDic, built from its own table.
    /// </summary>
    public ArtifactStrengthen getArtifactStrengthenbyTypeAndLevel(int Type, int Level)
    {
        if (mArtifactStrengthenDicDic.Count == 0) {
            if (mArtifactStrengthenDic.Count == 0) {
                LoadArtifactStrengthen();
            }
            InitArtifactStrengthenDicDic();
        }
        if (mArtifactStrengthenDicDic.ContainsKey(Type) && mArtifactStrengthenDicDic[Type] != null) {
            if (mArtifactStrengthenDicDic[Type].ContainsKey(Level)) {
                return mArtifactStrengthenDicDic[Type][Level];
            }
            else { return null; }
        }
        else { return null; }
    }
    
    
    
    /// <summary>
    /// Returns the Awake row for an AwakeID and AwakeLv pair, or null when either key is missing.
    /// </summary>
    public Awake getAwakebyAwakeIDAndAwakeLv(int AwakeID, int AwakeLv)
    {
        // As in the lookups above, once mAwakeDicDic has entries, LoadAwake and InitAwakeDicDic
        // are not called again by this method.
        if (mAwakeDicDic.Count == 0) {
            if (mAwakeDic.Count == 0) {
                LoadAwake();
            }
            InitAwakeDicDic();
        }
        if (mAwakeDicDic.ContainsKey(AwakeID) && mAwakeDicDic[AwakeID] != null) {
            if (mAwakeDicDic[AwakeID].ContainsKey(AwakeLv)) {
                return mAwakeDicDic[AwakeID][AwakeLv];
            }
            else { return null; }
        }
        else { return null; }
    }
    
    
    
    /// <summary>
    /// Level is the outer key and Through the inner one, so getCampThroughItembyLevelAndThrough(1,
    /// 3) reads mCampThroughItemDicDic[1][3]. A missing Level or Through gives null.
    /// </summary>
    public CampThroughItem getCampThroughItembyLevelAndThrough(int Level, int Through)
    {
        // The first call may load CampThroughItem and group it; later calls only index the
        // existing grouping.
        if (mCampThroughItemDicDic.Count == 0) {
            if (mCampThroughItemDic.Count == 0) {
                LoadCampThroughItem();
            }
            InitCampThroughItemDicDic();
        }
        if (mCampThroughItemDicDic.ContainsKey(Level) && mCampThroughItemDicDic[Level] != null) {
            if (mCampThroughItemDicDic[Level].ContainsKey(Through)) {
                return mCampThroughItemDicDic[Level][Through];
            }
            else { return null; }
        }
        else { return null; }
    }
    }
}
