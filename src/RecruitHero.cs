/*
 * Holds the client-side state of one recruited hero, built from a server hero card: skills,
 * equipment, talent and awake data, arms, fetters, artifacts and evolution, plus a combined
 * property table derived from them. Each card constructor fills these parts in a fixed order and
 * ends with CalculateAllHeroProperty, which merges one property dictionary per source into
 * allProperty; MaxFight and MaxSpeed read from that table. Upgrade handlers (level, star,
 * evolution, talent, awake, arms, soul) change one part and then recompute the total. Red-dot
 * checks combine module and player-level gates with per-part upgrade flags, and AllRecycleItem
 * sums what recycling the hero returns into one dictionary keyed by item id. The fetter methods
 * also reach other recruited heroes through HeroProxy and change their fetter entries.
 */
using UnityEngine;
using System.Collections.Generic;
using static CommonDefine;
using Assets.Scripts.View.UI.Hero;
using SanGuo.DB;
using SanGuo.Protocol;
using static Assets.Scripts.View.UI.Hero.CalculateProperty;
using CALNEREN.Patterns;


/// <summary>
/// Extends HeroData with the cultivation parts of a hero the player owns; both card constructors
/// set IsRecruit to true.
/// </summary>
[System.Serializable]
public class RecruitHero:HeroData
{
    /// <summary>
    /// Written by the MaxFight and MaxSpeed setters; the MaxFight getter does not read it and takes
    /// the Fight entry of allProperty instead.
    /// </summary>
    private int maxFight = 0;
    /// <summary>
    /// Starts as the card's tid and is replaced by the fashion id whenever InitHeroSkin applies a
    /// skin.
    /// </summary>
    private uint skinID = 0;
    /// <summary>
    /// One entry per gift id in the current HeroDB row, in DB order; InitHeroSkill clears and
    /// rebuilds it.
    /// </summary>
    private List<HeroSkill> heroSkillList = new List<HeroSkill>();
    /// <summary>
    /// One HeroEquip per entry of the card's equips list, in the same order; InitEquip clears and
    /// rebuilds it.
    /// </summary>
    private List<HeroEquip> heroEquipList = new List<HeroEquip>();
    private TalentData talentData = new TalentData();
    private HeroArms heroArms = new HeroArms();
    /// <summary>
    /// Fetter entries keyed by FettersID. Besides this hero's own code, other heroes' fetter
    /// methods write into it through HeroFettersDic when this hero is a main hero of a shared
    /// fetter.
    /// </summary>
    private Dictionary<int, HeroFetters> heroFettersDic = new Dictionary<int, HeroFetters>();
    /// <summary>
    /// Artifacts worn by this hero; set from outside through ArtifactBaseDic and read for artifact
    /// properties, red dots and the consume refresh.
    /// </summary>
    private Dictionary<ulong, ArtifactProxy.EquipBase> artifactBaseDic = new Dictionary<ulong, ArtifactProxy.EquipBase>();
    /// <summary>
    /// Per artifact slot type, whether the bag holds a fitting artifact for a slot this hero has
    /// not filled; rewritten by IsArtifactEquip.
    /// </summary>
    private Dictionary<int, bool> artifactSlotDic = new Dictionary<int, bool>();


    /// <summary>
    /// Final merged property table. CalculateAllHeroProperty replaces it with a new dictionary, and
    /// leaves it as it was whenever that method returns early or the hero system is locked.
    /// </summary>
    private Dictionary<HeroProperty, int> allProperty = new Dictionary<HeroProperty, int>();



    /// <summary>
    /// Evolution row for the current EvolutionID, reloaded by InitEvolution; JudgeHeroEvolution
    /// checks it for null before use.
    /// </summary>
    private HeroEvolution heroEvolution = new HeroEvolution();
    /// <summary>
    /// Order matters: the skin is applied before skills, because InitHeroSkin swaps HeroDB to the
    /// skin's row and the skills come from that row's gift list; equips are built before evolution
    /// data and fetters, and the property calculation runs last once every source exists.
    /// </summary>
    public RecruitHero(THeroCard info, List<THeroCard> allHero)
        : base(info)
    {
        IsRecruit = true;
        skinID = info.tid;
        // Talent and awake state are read from the card.
        talentData = new TalentData(info);

        // Arms are seeded with the card's uuid, arms level, arms skill and hero level.
        heroArms.Init(((uint)info.uuid), info.armslevel, info.armsSkill, info.level);

        // A zero fashion id means no skin, so HeroDB and skinID stay as set above.
        if (info.dwFashionId != 0)
        {
            InitHeroSkin(info.dwFashionId);
        }
        // Grade from the base class is passed as the skill grade and the card's awake level as the
        // awake level.
        InitHeroSkill(info.gifts, info.level, Grade, (int)info.awakeLv);
        InitEquip(info.equips);
        InitHeroFetters(info.fetters);
        CalculateAllHeroProperty();
    }
    /// <summary>
    /// Builds the same state in the same order as the two-argument constructor.
    /// </summary>
    public RecruitHero(THeroCard info)
        : base(info)
    {
        IsRecruit = true;
        skinID = info.tid;
        talentData = new TalentData(info);

        heroArms.Init(((uint)info.uuid), info.armslevel, info.armsSkill, info.level);
        if (info.dwFashionId != 0)
        {
            InitHeroSkin(info.dwFashionId);
        }
        InitHeroSkill(info.gifts, info.level, Grade, (int)info.awakeLv);
        InitEquip(info.equips);
        InitHeroFetters(info.fetters);

        CalculateAllHeroProperty();
    }
    /// <summary>
    /// Leaves every part at its field initializer: empty lists and dictionaries and default
    /// TalentData, HeroArms and HeroEvolution objects.
    /// </summary>
    public RecruitHero()
        : base()
    {
    }
    /// <summary>
    /// Replacing the list does not recompute properties; CalculateAllHeroProperty must run
    /// afterwards for the totals to follow.
    /// </summary>
    public List<HeroSkill> HeroSkillList
    {
        get
        {
            return heroSkillList;
        }
        set
        {
            heroSkillList = value;
        }
    }
    public List<HeroEquip> HeroEquipList
    {
        get
        {
            return heroEquipList;
        }
        set
        {
            heroEquipList = value;
        }
    }
    public TalentData HeroTalentData
    {
        get
        {
            return talentData;
        }
    }
    public HeroArms GetHeroArms
    {
        get
        {
            return heroArms;
        }
    }

    public Dictionary<int, HeroFetters> HeroFettersDic
    {
        get
        {
            return heroFettersDic;
        }
        set
        {
            heroFettersDic = value;
        }
    }
    /// <summary>
    /// Reads the Fight entry of the last merged table and returns 0 when it has none, for example
    /// before any calculation has succeeded.
    /// </summary>
    public int MaxFight
    {
        get
        {
            if (allProperty.ContainsKey(CommonDefine.HeroProperty.Fight))
            {
                return allProperty[CommonDefine.HeroProperty.Fight];
            }
            else
            {
                return 0;
            }
        }
        set
        {
            maxFight = value;
        }
    }
    /// <summary>
    /// Reads the Speed entry of the last merged table, 0 when absent.
    /// </summary>
    public int MaxSpeed
    {
        get
        {
            if (allProperty.ContainsKey(CommonDefine.HeroProperty.Speed))
            {
                return allProperty[CommonDefine.HeroProperty.Speed];
            }
            else 
            {
                return 0;
            }
        }
        set
        {
            maxFight = value;
        }
    }
    public uint SkinID
    {
        get
        {
            return skinID;
        }
        set
        {
            skinID = value;
        }
    }
    //出征武将
    public bool MainEmbattleBL
    {
        // A server position of 0 counts as not deployed; any other value counts as deployed.
        get
        {
            if (ServerInfo.pos == 0)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Raw position from the server card; 0 when the hero is not deployed.
    /// </summary>
    public int MainEmbattlePos
    {
        get
        {
            return ServerInfo.pos;
        }
    }
    /// <summary>
    /// Scans the whole HeroExp table and sums RecycleExp over every row whose ExpIndex equals this
    /// hero's DB ExpIndex and whose Level equals the current level; the result is 0 when no row
    /// matches.
    /// </summary>
    int recyclexp()
    {
        int exp = 0;
        foreach (KeyValuePair<int, SanGuo.DB.HeroExp> kv in DBStore.instance.HeroExpDic())
        {
            if (kv.Value.ExpIndex == HeroDB.ExpIndex && kv.Value.Level == Level)
            {
                exp += kv.Value.RecycleExp;
            }
        }
        return exp;
    }
    /// <summary>
    /// Recomputed on each access, so the table scan repeats every time it is read.
    /// </summary>
    public int GetRecyclExp
    {
        get
        {
            return recyclexp();
        }
    }


    public Dictionary<ulong, ArtifactProxy.EquipBase> ArtifactBaseDic
    {
        get
        {
            return artifactBaseDic;
        }
        set
        {
            artifactBaseDic = value;
        }

    }

    public Dictionary<int, bool> ArtifactSlotDic
    {
        get
        {
            return artifactSlotDic;
        }
        set
        {
            artifactSlotDic = value;
        }
    }
    /// <summary>
    /// Returns the current dictionary instance; a later recalculation swaps in a new one, so a
    /// reference held by a caller does not see updates.
    /// </summary>
    public Dictionary<HeroProperty, int> AllProperty
    {
        get
        {
            return allProperty;
        }
    }
    public HeroEvolution HeroEvolution
    {
        get
        {
            return heroEvolution;
        }
    }

   /// <summary>
   /// After the base level change, the arms upgrade flag and the consume state of equips, skills,
   /// talent and evolution are refreshed for the new level; RefreshEquipConsume itself ends with a
   /// property recompute.
   /// </summary>
   public override void UpHeroLevel(ulong id, uint lv, uint exp)
    {
        base.UpHeroLevel(id, lv, exp);
        heroArms.SetArmsUpgradeBool((int)Level);
        RefreshEquipConsume();
        CalculateAllHeroProperty();

    }
   /// <summary>
   /// A star change can upgrade fetters held by other heroes that list this hero in HeroStar, so
   /// HeroStarFetters runs before this hero's own recompute.
   /// </summary>
   public override void UpHeroStar(ulong id, byte star)
   {
       base.UpHeroStar(id, star);
       HeroStarFetters();
       CalculateAllHeroProperty();

   }
    /// <summary>
    /// Builds one HeroSkill per gift id in HeroDB with count 0 and slot index i, unless the server
    /// list has an entry with the same id, whose count is passed instead. Example: GiftID [101,
    /// 102] and server [{id 102, count 3}] give (101, slot 0, 0) and (102, slot 1, 3). If several
    /// server entries match, the last wins; with HeroDB null the list stays empty.
    /// </summary>
    void InitHeroSkill(List<IDCCampRes> serSkill, int heroLv, int heroGrade, int awakeLv)
    {
        heroSkillList.Clear();

        if (HeroDB != null)
        {
            if (HeroDB.GiftID.Count > 0)
            {
                for (int i = 0; i < HeroDB.GiftID.Count; i++)
                {
                    HeroSkill skill = new HeroSkill(HeroDB.GiftID[i], i, 0, heroGrade, heroLv, awakeLv);
                    if (serSkill.Count > 0)
                    {
                        for (int j = 0; j < serSkill.Count; j++)
                        {
                            if ((int)serSkill[j].id == HeroDB.GiftID[i])
                            {
                                skill = new HeroSkill((int)serSkill[j].id, i, (int)serSkill[j].count, heroGrade, heroLv, awakeLv);
                            }
                        }
                    }
                    heroSkillList.Add(skill);
                }
            }
        }
    }
    /// <summary>
    /// The skin id is used as a hero id: HeroDB is replaced by that hero's row, and the display
    /// name follows the new row.
    /// </summary>
    void InitHeroSkin(uint id)
    {
        skinID = id;
        HeroDB = DBStore.instance.getHero((int)id);
        NAMEID = HeroDB.NameID;
    }
    /// <summary>
    /// Each HeroEquip also receives the full equip list; evolution is loaded afterwards because
    /// JudgeHeroEvolution reads heroEquipList.
    /// </summary>
    void InitEquip(List<EquipKV> equip)
    {
        heroEquipList.Clear();
        for (int i = 0; i < equip.Count; i++)
        {
            HeroEquip heroEquip = new HeroEquip(equip[i], (int)Level, equip);
            heroEquipList.Add(heroEquip);
        }
        InitEvolution(EvolutionID);
    }
    /// <summary>
    ///需要刷新属性
    /// </summary>
    /// <param name="id"></param>
    public void ReplaceHeroSkin(uint id)
    {
        InitHeroSkin(id);
        InitHeroSkill(ServerInfo.gifts, ServerInfo.level, (int)ServerInfo.evolveid, (int)ServerInfo.awakeLv);
    }
    /// <summary>
    /// Loads the row for EvolutionID, so callers must set EvolutionID first, as EvolutionUpgrade
    /// does; then re-evaluates whether evolution is available.
    /// </summary>
    void InitEvolution(uint evolution)
    {
        heroEvolution = DBStore.instance.getHeroEvolution((int)EvolutionID);

        HeroEvolutionBl = JudgeHeroEvolution();
    }
    /// <summary>
    /// The id is stored before InitEvolution because that method reads EvolutionID. The base and
    /// evolution property tables are then rebuilt, each skill's open state is rechecked with the
    /// new evolution level, and totals are recomputed.
    /// </summary>
    public void EvolutionUpgrade(uint tid)
    {
        EvolutionID = tid;
 
        InitEvolution(tid);

        CalculateProperty cal = new CalculateProperty();
        HeroProperty = cal.HeroProperty(HeroDB.HeroID, Star, (int)Level);
        EvolutionProperty = cal.HeroEvolutionProperty((int)EvolutionID);

        for (int i = 0; i < heroSkillList.Count; i++)
        {
            heroSkillList[i].ISOpenSkill(heroSkillList[i].Level, heroSkillList[i].GiftID, heroEvolution.EvolutionLv, (int)Level, talentData.AwakeLevel);
        }
        CalculateAllHeroProperty();
    }
    /// <summary>
    /// True only when the evolution system is unlocked for the player, the hero has at least one
    /// equip, an evolution row exists with a non-zero NextID, and every equip's DB star is at least
    /// RequiredFateLv. Example: RequiredFateLv 3 with equip stars [3, 4, 2] gives false because 3
    /// &gt; 2.
    /// </summary>
    bool JudgeHeroEvolution()
    {
        if (PlayerLevelSatisfy(UpdateSytemType.UP_HERO_EVOLUTION) && heroEquipList.Count > 0 && heroEvolution != null && heroEvolution.NextID != 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                if (heroEvolution.RequiredFateLv > heroEquipList[i].EquipDB.Star)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// For each fetter id in HeroDB the star-1 row is read. If this hero is one of its main heroes,
    /// it gets its own entry, built from the server fetter with the same id (id, count, uid,
    /// level), or a default entry when the server sends none. Otherwise, if this hero appears in
    /// HeroStar, every recruited main hero gets that entry upgraded, or created when missing.
    /// Entries are keyed by FettersID and overwritten, so running this again adds no duplicates.
    /// </summary>
    void InitHeroFetters(List<IDCCampRes> fetters)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (HeroDB != null)
        {
            if (HeroDB.HeroFetters.Count > 0)
            {
                for (int i = 0; i < HeroDB.HeroFetters.Count; i++)
                {
                    SanGuo.DB.HeroFetters temfetters = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(HeroDB.HeroFetters[i], 1);
                    // The cast to object makes this a reference comparison that bypasses any
                    // overloaded inequality on the DB type.
                    if ((object)temfetters != null)
                    {
                        if (temfetters.HeroMain.Contains((int)Uid))
                        {
                            if (fetters.Count > 0)
                            {
                                // Records whether any server fetter matched; without a match the
                                // entry falls back to the default constructor.
                                bool tem = false;
                                for (int j = 0; j < fetters.Count; j++)
                                {
                                    if (temfetters.FettersID == fetters[j].id)
                                    {
                                        tem = true;
                                        if (heroFettersDic.ContainsKey(temfetters.FettersID))
                                        {
                                            heroFettersDic[temfetters.FettersID] = new HeroFetters((int)fetters[j].id, (int)fetters[j].count, (int)Uid, (int)Level);
                                        }
                                        else
                                        {
                                            heroFettersDic.Add(temfetters.FettersID, new HeroFetters((int)fetters[j].id, (int)fetters[j].count, (int)Uid, (int)Level));
                                        }
                                    }
                                }
                                if (!tem)
                                {
                                    if (heroFettersDic.ContainsKey(temfetters.FettersID))
                                    {
                                        heroFettersDic[temfetters.FettersID] = new HeroFetters(temfetters.FettersID, (int)Uid);
                                    }
                                    else
                                    {
                                        heroFettersDic.Add(temfetters.FettersID, new HeroFetters(temfetters.FettersID, (int)Uid));

                                    }
                                }
                            }
                            else
                            {
                                if (heroFettersDic.ContainsKey(temfetters.FettersID))
                                {
                                    heroFettersDic[temfetters.FettersID] = new HeroFetters(temfetters.FettersID, (int)Uid);
                                }
                                else
                                {
                                    heroFettersDic.Add(temfetters.FettersID, new HeroFetters(temfetters.FettersID, (int)Uid));

                                }
                            }
                        }
                        else if (temfetters.HeroMain.Count > 0)
                        {
                            // Main heroes the player has not recruited return null from
                            // GetRecruitHero and are skipped.
                            for (int j = 0; j < temfetters.HeroMain.Count; j++)
                            {
                                if (temfetters.HeroStar.Contains((int)Uid) && heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j])!=null)
                                {
                                    if (heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic.ContainsKey(temfetters.FettersID))
                                    {
                                        heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic[temfetters.FettersID].HeroStarUpgrade();
                                    }
                                    else
                                    {
                                        heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic.Add(temfetters.FettersID, new HeroFetters(temfetters.FettersID, temfetters.HeroMain[j]));
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
    }
    /// <summary>
    /// Applies only the star-contributor path of InitHeroFetters: for every fetter of this hero
    /// whose HeroStar list contains this hero, each recruited main hero gets the entry upgraded via
    /// HeroStarUpgrade or created. Unlike InitHeroFetters, it does not first check whether this
    /// hero is itself a main hero, and it does not recompute anyone's properties.
    /// </summary>
    public void HeroStarFetters()
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (HeroDB.HeroFetters.Count > 0)
        {
            for (int i = 0; i < HeroDB.HeroFetters.Count; i++)
            {
                SanGuo.DB.HeroFetters temfetters = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(HeroDB.HeroFetters[i], 1);
                if (temfetters != null && temfetters.HeroMain.Count > 0)
                {
                    for (int j = 0; j < temfetters.HeroMain.Count; j++)
                    {
                        if (temfetters.HeroStar.Contains((int)Uid) && heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]) != null)
                        {
                            if (heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic.ContainsKey(temfetters.FettersID))
                            {
                                heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic[temfetters.FettersID].HeroStarUpgrade();
                            }
                            else
                            {
                                heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic.Add(temfetters.FettersID, new HeroFetters(temfetters.FettersID, temfetters.HeroMain[j]));
                            }
                        }
                    }
                }

            }
        }
    }
    /// <summary>
    /// When this hero is a main hero of a fetter, its own entry is reset to the default
    /// constructor, which drops the server count; otherwise the recruited main heroes are upgraded
    /// or given the entry as in HeroStarFetters. Properties are not recomputed here.
    /// </summary>
    public void RefreshHeroFetters()
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (HeroDB.HeroFetters.Count > 0)
        {
            for (int i = 0; i < HeroDB.HeroFetters.Count; i++)
            {
                SanGuo.DB.HeroFetters temfetters = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(HeroDB.HeroFetters[i], 1);
                if (temfetters != null && temfetters.HeroMain.Count > 0)
                {
                    if (temfetters.HeroMain.Contains((int)Uid))
                    {
                        if (heroFettersDic.ContainsKey(temfetters.FettersID))
                        {
                            heroFettersDic[temfetters.FettersID] = new HeroFetters(temfetters.FettersID, (int)Uid);
                        }
                        else
                        {
                            heroFettersDic.Add(temfetters.FettersID, new HeroFetters(temfetters.FettersID, (int)Uid));
                        }
                    }
                    else
                    {
                        for (int j = 0; j < temfetters.HeroMain.Count; j++)
                        {
                            if (temfetters.HeroStar.Contains((int)Uid) && heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j])!=null)
                            {
                                if (heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic.ContainsKey(temfetters.FettersID))
                                {
                                    heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic[temfetters.FettersID].HeroStarUpgrade();
                                }
                                else
                                {
                                    heroproxy.GetRecruitHero((ulong)temfetters.HeroMain[j]).HeroFettersDic.Add(temfetters.FettersID, new HeroFetters(temfetters.FettersID, temfetters.HeroMain[j]));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Forwards the id, the new arms level and the current hero level to the arms state before
    /// recomputing totals.
    /// </summary>
    public void HeroArmsUpdate(uint HeroID, uint  level)
    {
        heroArms.ArmsLevelUp((int)HeroID, (int)level, (int)Level);
        CalculateAllHeroProperty();
    }
    public void HeroArmsSkill(uint SkillID)
    {
        heroArms.SetHeroArmsSkillID((int)SkillID);
        CalculateAllHeroProperty();
    }
    /// <summary>
    /// Talent changes are applied to talentData using the DB hero id and the new level and exp, and
    /// then the totals are recomputed.
    /// </summary>
    public void TalentUpdate(uint level, uint exp)
    {
        talentData.TalentUpgrade(HeroDB.HeroID, (int)level, (int)exp);
        CalculateAllHeroProperty();
    }
    /// <summary>
    /// The awake level can open skills, so each skill's open state is rechecked with the new
    /// AwakeLevel before the recompute.
    /// </summary>
    public void HeroAwakeUpdate(uint level)
    {
        talentData.AwakeUpgrade(HeroDB.HeroID, (int)level);

        for (int i = 0; i < heroSkillList.Count; i++)
        {
            heroSkillList[i].ISOpenSkill(heroSkillList[i].Level, heroSkillList[i].GiftID, heroEvolution.EvolutionLv, (int)Level, talentData.AwakeLevel);
        }

        CalculateAllHeroProperty();
    }
    /// <summary>
    /// Updates the soul entry with the same id in place, or passes a one-entry list to SetSoulList
    /// when none exists. SoulProperty is then rebuilt from the whole soul list at the current
    /// level, and the totals are recomputed.
    /// </summary>
    public void HeroSoulLevelUp(uint skillID, uint level)
    {
        bool tem = false;
        if (GetSoulList.Count > 0)
        {
            for (int i = 0; i < GetSoulList.Count; i++)
            {
                if (GetSoulList[i].id == skillID)
                {
                    tem = true;
                    // Changes the stored entry directly, so GetSoulList returns the new level
                    // without being rebuilt.
                    GetSoulList[i].count = level;
                }
            }
        }
        if (!tem)
        {
            IDCCampRes soul = new IDCCampRes();
            soul.id = skillID;
            soul.count = level;
            List<IDCCampRes> soulist = new List<IDCCampRes>();
            soulist.Add(soul);
            SetSoulList(soulist);
        }
        SoulProperty = CalculateProperty.GetInstance().HeroSoulProperty(GetSoulList, (int)Level);
        CalculateAllHeroProperty();
    }
    /// <summary>
    /// Collects every equip's ServerEquip into one list so each equip can refresh its consume state
    /// against the full set at the current level; then skills, talent and evolution are refreshed
    /// and the totals recomputed.
    /// </summary>
    public void RefreshEquipConsume()
    {
        List<EquipKV> tem = new List<EquipKV>();
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                tem.Add(heroEquipList[i].ServerEquip);
            }
        }
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                heroEquipList[i].RefreshConsume((int)Level, tem);
            }
        }
        if (heroSkillList.Count > 0)
        {
            for (int i = 0; i < heroSkillList.Count; i++)
            {
                heroSkillList[i].RefreshSkill((int)Level, Grade, talentData.AwakeLevel);
            }
        }
        talentData.Refresh();
        InitEvolution(EvolutionID);
        CalculateAllHeroProperty();
    }
    /// <summary>
    /// Refreshes the same equip, evolution and skill state as RefreshEquipConsume, plus artifacts,
    /// the star-up, level-up and arms flags; it does not recompute properties, and its flags feed
    /// the red-dot checks below.
    /// </summary>
    public void RefreshHeroConsume()
    {
        List<EquipKV> tem = new List<EquipKV>();
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                tem.Add(heroEquipList[i].ServerEquip);
            }
        }
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                heroEquipList[i].RefreshConsume((int)Level, tem);
            }
        }

        InitEvolution(EvolutionID);
        if (heroSkillList.Count > 0)
        {
            for (int i = 0; i < heroSkillList.Count; i++)
            {
                heroSkillList[i].RefreshSkill((int)Level, Grade, talentData.AwakeLevel);
            }
        }
        foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> kv in artifactBaseDic)
        {
            kv.Value.RefreshArtifact();
        }

        // These flags are cached on the base class; ShowHeroStar and ShowHeroLevel only read them,
        // so they are only as fresh as the last call here.
        HeroUpStarBl = StarUpgradeBl(Star, HeroDB.HeroID, (int)Level);
        HeroUpgrade = HeroLevelUpBl((int)Level, HeroDB, HeroExpDiff);
        talentData.Refresh();

        heroArms.SetArmsUpgradeBool((int)Level);
    }

    /// <summary>
    /// True when any cultivation area has something to do. The first five checks all run even after
    /// one is true, so ShowHeroArtifact also refreshes artifactSlotDic on each call; the skill,
    /// awake and arms checks return as soon as one of them is true.
    /// </summary>
    public bool IsShowHeroPrompt()
    {
        bool tem = false;

        if (ShowHeroEquip())
        {
            tem = true;
        }
        if (ShowHeroEvolutionBl())
        {
            tem = true;
        }
        if (ShowHeroArtifact())
        {
            tem = true;
        }
        if (ShowHeroStar())
        {
            tem = true;
        }
        if (ShowHeroLevel())
        {
            tem = true;
        }
        if (ShowSkillUpgrade())
        {
            return true;
        }
        if (HeroAwakeUpgrade())
        {
            return true;
        }
        if (HeroArmsUpgrade())
        {
            return true;
        }
        return tem;
    }
    /// <summary>
    /// 升级
    /// </summary>
    /// <returns></returns>
    public bool ShowHeroLevel()
    {
        if (ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_LEVEL, (int)Level) && HeroUpgrade)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 升星
    /// </summary>
    /// <returns></returns>
    public bool ShowHeroStar()
    {
        if (ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_STAR, (int)Level) &&HeroUpStarBl)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 普通装备
    /// </summary>
    /// <returns></returns>
    public bool ShowHeroEquip()
    {
        if (ShowEquipPlate() || ShowEquipGem())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 神器
    /// </summary>
    /// <returns></returns>
    public bool ShowHeroArtifact()
    {
        bool tem = false;

        if (ShowArtifactEquip())
        {
            tem = true;
        }
        if (ShowArtifactPlate())
        {
            tem = true;
        }
        if (ShowArtifactStar())
        {
            tem = true;
        }
        return tem;
    }
    /// <summary>
    /// Stops at the first equip whose ShowPlateBl is set; an empty equip list gives false.
    /// </summary>
    public bool ShowEquipPlate()
    {
        for (int i = 0; i < HeroEquipList.Count; i++)
        {
            if (HeroEquipList[i].ShowPlateBl)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True as soon as any gem slot of any equip reports HaveGem.
    /// </summary>
    public bool ShowEquipGem()
    {
        for (int i = 0; i < HeroEquipList.Count; i++)
        {
            for (int j = 0; j < HeroEquipList[i].GemList.Count; j++)
            {
                if (HeroEquipList[i].GemList[j].HaveGem)
                {
                    return true;
                }
            }
        }
        return false;
    } 
    /// <summary>
    /// Needs the evolution module open for this hero level and the HeroEvolutionBl flag from
    /// JudgeHeroEvolution.
    /// </summary>
    public bool ShowHeroEvolutionBl()
    {
        if (ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_EVOLUTION, (int)Level) && HeroEvolutionBl)
        {
            return true;
        }
        return false;
    }
   
    /// <summary>
    /// IsArtifactEquip is evaluated first, so the slot flags update even when the module is closed
    /// for this level.
    /// </summary>
    public bool ShowArtifactEquip()
    {
        if (IsArtifactEquip() && ShowModuleHeroLevelISOpen(UpdateSytemType.UP_NEWEQUIP_EQUIP, (int)Level))
        {
            return true;
        }
        return false;
    }
    public bool ShowArtifactPlate()
    {
        if (ShowModuleHeroLevelISOpen(UpdateSytemType.UP_NEWEQUIP_INTENSIFY, (int)Level) && IsArtifactPlate())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Entries without an Artifact object are skipped; true on the first worn artifact that can be
    /// intensified.
    /// </summary>
    public bool IsArtifactPlate()
    {
        foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> kv in artifactBaseDic)
        {
            if (kv.Value.Artifact != null)
            {
                if (kv.Value.ISIntensifyBool)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public bool ShowArtifactStar()
    {
        if (ShowModuleHeroLevelISOpen(UpdateSytemType.UP_NEWEQUIP_STAR, (int)Level) && IsArtifactStar())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Entries without an Artifact object are skipped; true on the first worn artifact that can be
    /// starred up.
    /// </summary>
    public bool IsArtifactStar()
    {
        foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> kv in artifactBaseDic)
        {
            if (kv.Value.Artifact != null)
            {
                if (kv.Value.ISStarBool)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// For each slot type in the ArtifactSlot table, if no worn artifact has that type, the bag is
    /// searched for one of that type whose Career list contains the hero's job. The slot flag
    /// records whether such a bag item exists, and is false for a filled slot. Example: slots {1,
    /// 2}, hero wears type 1, bag holds a type-2 artifact for this job → flags {1: false, 2: true},
    /// result true. When the player-level gate fails, the flags are left as they were and false is
    /// returned.
    /// </summary>
    public bool IsArtifactEquip()
    {
        bool temshow = false;
        if (PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_EQUIP))
        {
            ArtifactProxy artifactproxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;

            foreach (KeyValuePair<int, ArtifactSlot> tem in DBStore.instance.ArtifactSlotDic())
            {
                bool tembool = false;

                foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> kv in artifactBaseDic)
                {
                    if (kv.Value.Artifact != null)
                    {
                        if (kv.Value.Artifact.Type == tem.Value.Type)
                        {
                            tembool = true;
                        }
                    }
                }
                bool finaltemboll = false;
                if (tembool == false)
                {
                    foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> temkv in artifactproxy.BagArtufactDic)
                    {
                        if (temkv.Value.Artifact.Type == tem.Value.Type && temkv.Value.Artifact.Career.Contains(HeroDB.Job))
                        {
                            temshow = true;
                            finaltemboll = true;
                        }
                    }
                }
                if (artifactSlotDic.ContainsKey(tem.Value.Type))
                {
                    artifactSlotDic[tem.Value.Type] = finaltemboll;
                }
                else
                {
                    artifactSlotDic.Add(tem.Value.Type, finaltemboll);
                }
            }
        }
        return temshow;
    }
    /// <summary>
    /// 武将技能
    /// </summary>
    /// <returns></returns>
    public bool ShowSkillUpgrade()
    {
        if (ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_SKILL, (int)Level) && HeroSkillUpgrade())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// A skill counts only when it is both upgradable and open.
    /// </summary>
    public bool HeroSkillUpgrade()
    {
        for (int i = 0; i < HeroSkillList.Count; i++)
        {
            if (HeroSkillList[i].ISUpgrade && heroSkillList[i].ISOpen)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Has no module gate: true when talentData reports an awake upgrade and the awake level is not
    /// at its maximum.
    /// </summary>
    public bool HeroAwakeUpgrade()
    {
        if (talentData.IsAwakeUpgrade && !talentData.IsAwakeMax)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 武将兵法
    /// </summary>
    /// <returns></returns>
    public bool HeroArmsUpgrade()
    {
        if (ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0))
        {
            return heroArms.GetIsArmsUpgrade;
        }
        return false;

    }

    /// <summary>
    /// Returns without any change if any value in HeroProxy.CultivateModuleBL is false. Otherwise
    /// each source table is refreshed only when its system is unlocked for the player, so a locked
    /// source keeps its previous dictionary, which is empty at first. The merged allProperty is
    /// built only when the hero system is unlocked, with fetter properties computed just before the
    /// merge.
    /// </summary>
    public void CalculateAllHeroProperty()
    {
        // The values are copied into a list so a single Contains call can test for any false
        // entry.
        List<bool> tembool = new List<bool>(HeroProxy.CultivateModuleBL.Values);
        if (tembool.Contains(false))
        {
            return;
        }

        //技能属性
        if (PlayerLevelSatisfy(UpdateSytemType.UP_HERO_SKILL))
        {
            CalculateAllSkillProperty();
        }
        //装备属性
        if (PlayerLevelSatisfy(UpdateSytemType.UP_EQUIP))
        {
            CalculateAllEquipProperty();
        }

        //神器属性
        if (PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP))
        {
            CalculateAllArtifactProperty();
        }

        //圣物
        if (PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
        {
            CalculateAllRelicsProperty();
        }

        //武将天赋
        if (PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TALENT))
        {
            CalculateAllTalentProperty();
        }
        //官职
        if (PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
        {
            CalculateAllOfficProperty();
        }
        //武将兵法
        if (PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            CalculateAllArmsProperty();
        }

        if (PlayerLevelSatisfy(UpdateSytemType.UP_HERO))
        {
            CalculateAllFettersProperty();
            //总属性
            allProperty = CalculateProperty.GetInstance().NewCalculateAllProperty(HeroDB.HeroID, HeroProperty, SoulProperty, allHeroSkillProperty,
                  allHeroFettersProperty, allHeroEquipProperty, allHeroArtifactProperty, allHeroRelicsProperty, allHeroTalentProperty, 
                  EvolutionProperty, allHeroOfficeProperty, allHeroArmsProperty);
        }

    }
    /// <summary>
    /// Per-source property tables, each replaced by its Calculate method and merged into
    /// allProperty.
    /// </summary>
    private Dictionary<HeroProperty, HeroPropertyData> allHeroEquipProperty = new Dictionary<HeroProperty, HeroPropertyData>();
    private Dictionary<HeroProperty, HeroPropertyData> allHeroSkillProperty = new Dictionary<HeroProperty, HeroPropertyData>();
    private Dictionary<HeroProperty, HeroPropertyData> allHeroFettersProperty = new Dictionary<HeroProperty, HeroPropertyData>();
    private Dictionary<HeroProperty, HeroPropertyData> allHeroArtifactProperty = new Dictionary<HeroProperty, HeroPropertyData>();
    private Dictionary<HeroProperty, HeroPropertyData> allHeroRelicsProperty = new Dictionary<HeroProperty, HeroPropertyData>();
    private Dictionary<HeroProperty, HeroPropertyData> allHeroTalentProperty = new Dictionary<HeroProperty, HeroPropertyData>();
    private Dictionary<HeroProperty, HeroPropertyData> allHeroOfficeProperty = new Dictionary<HeroProperty, HeroPropertyData>();
    private Dictionary<HeroProperty, HeroPropertyData> allHeroArmsProperty = new Dictionary<HeroProperty, HeroPropertyData>();

    /// <summary>
    /// Builds the skill table from the current skill list.
    /// </summary>
    public void CalculateAllSkillProperty()
    {
        allHeroSkillProperty = CalculateProperty.GetInstance().AllSkillProperty(HeroSkillList);
    }
    public void CalculateAllEquipProperty()
    {
        // Builds the equipment table from the current equip list.
        allHeroEquipProperty = CalculateProperty.GetInstance().AllEquipProperty(heroEquipList);
    }
    public void CalculateAllArtifactProperty()
    {
        // Builds the artifact table from the worn artifacts and the DB hero id.
        allHeroArtifactProperty = CalculateProperty.GetInstance().AllArtifactProperty(artifactBaseDic, HeroDB.HeroID);
    }
    public void CalculateAllRelicsProperty()
    {
        // Relic properties come from the player's relic list in RelicsProxy, not from this hero's
        // own data.
        RelicsProxy relicsproxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        allHeroRelicsProperty = CalculateProperty.GetInstance().AllRelicsProperty(relicsproxy.RelicsList);
    }
    public void CalculateAllTalentProperty()
    {
        // Uses the talent object's own table by reference instead of computing one here.
        allHeroTalentProperty = talentData.AlleProperty;
    }
    public void CalculateAllArmsProperty()
    {
        // Uses the arms object's own table by reference.
        allHeroArmsProperty = heroArms.HeroArmsProperty;
    }
    /// <summary>
    /// Collects offices with a level above 0. Only when the appoint system is unlocked and the
    /// prestige level is non-zero does it compute the office table from prestige, hero level, those
    /// offices and this hero's uid; otherwise the previous table is kept.
    /// </summary>
    public void CalculateAllOfficProperty()
    {
        HeroOfficeProxy officeproxy = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        List<HeroOfficeProxy.OfficeData.OfficeBasic> tem = new List<HeroOfficeProxy.OfficeData.OfficeBasic>();
        if (officeproxy.MyOfficeData.OfficBasicList.Count > 0)
        {
            for (int i = 0; i < officeproxy.MyOfficeData.OfficBasicList.Count; i++)
            {
                if (officeproxy.MyOfficeData.OfficBasicList[i].GetOfficLv > 0)
                {
                    tem.Add(officeproxy.MyOfficeData.OfficBasicList[i]);
                }
            }
        }
        if (PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT) && officeproxy.MyOfficeData.GetProstigeLv != 0)
        {
            allHeroOfficeProperty = CalculateProperty.GetInstance().CalculateHeroOffice(officeproxy.MyOfficeData.GetProstigeLv, (int)Level, tem, (int)Uid);
        }
    }
    public void CalculateAllFettersProperty()
    {
        // Builds the fetter table from every entry in heroFettersDic, including entries written by
        // other heroes.
        allHeroFettersProperty = CalculateProperty.GetInstance().CalculateHeroFetters(heroFettersDic);
    }
    //回收所有老将碎片
    private Dictionary<int, IDCount> allRecyclecounts = new Dictionary<int, IDCount>();
    /// <summary>
    /// Returns a new list of the current totals; AllRecycleItem must run first, or the list holds
    /// the previous run's results.
    /// </summary>
    public List<IDCount> GetAllRecycleItem
    {
        get
        {
            return new List<IDCount>(allRecyclecounts.Values);
        }
    }

    /// <summary>
    /// Clears the totals, then adds skill, equip, talent and awake, arms, recycle-exp and soul
    /// returns. Each helper adds to an existing id or inserts a new entry, so the same item id from
    /// several sources sums into one entry. Example: skills return id 5 ×10 and equips id 5 ×4,
    /// giving one entry of id 5 ×14.
    /// </summary>
    public void AllRecycleItem()
    {
        allRecyclecounts.Clear();
        AllHeroSkillRecycleItem(allRecyclecounts);

        AllHeroEquipRecycleItem(allRecyclecounts);
        AllHeroTalentAndAwakeRecycleItem(allRecyclecounts);
        AllHeroArmsRecyleItem(allRecyclecounts);
        AllHeroSoul(allRecyclecounts);

        AllHeroSoulRecyleItem(allRecyclecounts);
    }
    //所有魂值
    private void AllHeroSoul(Dictionary<int, IDCount> counts)
    {
        // Recycle exp is counted under this coin row's item id; nothing is added when the exp is
        // 0.
        Coin coin = DBStore.instance.getCoin(10);

        if (GetRecyclExp > 0)
        {
            if (counts.ContainsKey(coin.OneCoinItemID))
            {
                counts[coin.OneCoinItemID].count += GetRecyclExp;
            }
            else
            {
                IDCount idc = new IDCount();
                idc.id = coin.OneCoinItemID;
                idc.count = GetRecyclExp;
                counts.Add(coin.OneCoinItemID, idc);
            }
        }
    }
    //技能
    private void AllHeroSkillRecycleItem(Dictionary<int, IDCount> counts)
    {
        if (HeroSkillList.Count > 0)
        {
            for (int i = 0; i < heroSkillList.Count; i++)
            {
                // Only open skills contribute recycle items.
                if (heroSkillList[i].ISOpen)
                {
                    List<IDCount> tem = new List<IDCount>(heroSkillList[i].GetRecycleItem);

                    if (tem.Count > 0)
                    {
                        for (int j = 0; j < tem.Count; j++)
                        {
                            if (counts.ContainsKey(tem[j].id))
                            {
                                counts[tem[j].id].count += tem[j].count;
                            }
                            else
                            {
                                // Clones the item so that a later += on the total does not change
                                // the skill's own recycle list.
                                counts.Add(tem[j].id, tem[j].Clone<IDCount>());
                            }
                        }
                    }
                }
            }
        }
    }
    private void AllHeroArmsRecyleItem(Dictionary<int, IDCount> counts)
    {
        // A null or empty arms recycle list adds nothing.
        if (heroArms.GetRecycleItem() != null && heroArms.GetRecycleItem().Count > 0)
        {
            for (int i = 0; i < heroArms.GetRecycleItem().Count; i++)
            {
                if (counts.ContainsKey(heroArms.GetRecycleItem()[i].id))
                {
                    counts[heroArms.GetRecycleItem()[i].id].count += heroArms.GetRecycleItem()[i].count;
                }
                else
                {
                    counts.Add(heroArms.GetRecycleItem()[i].id, heroArms.GetRecycleItem()[i].Clone<IDCount>());
                }
            }
        }
    }
    //装备
    private void AllHeroEquipRecycleItem(Dictionary<int, IDCount> counts)
    {
        if (HeroEquipList.Count > 0)
        {
            for (int i = 0; i < HeroEquipList.Count; i++)
            {
                // Each equip's recycle items are copied into a new list before being summed.
                List<IDCount> tem = new List<IDCount>(HeroEquipList[i].GetRecycleItem);
                if (tem.Count > 0)
                {
                    for (int j = 0; j < tem.Count; j++)
                    {
                        if (counts.ContainsKey(tem[j].id))
                        {
                            counts[tem[j].id].count += tem[j].count;
                        }
                        else
                        {
                            counts.Add(tem[j].id, tem[j].Clone<IDCount>());
                        }
                    }
                }
            }
        }
    }
    //天赋
    private void AllHeroTalentAndAwakeRecycleItem(Dictionary<int, IDCount> counts)
    {
        //天赋数值
        if (talentData != null)
        {
            // Talent and awake returns come from one combined list on talentData.
            List<IDCount> tem = new List<IDCount>(talentData.GetTalentAndAwakeRecycle);
            if (tem.Count > 0)
            {
                for (int i = 0; i < tem.Count; i++)
                {
                    if (counts.ContainsKey(tem[i].id))
                    {
                        counts[tem[i].id].count += tem[i].count;
                    }
                    else
                    {
                        counts.Add(tem[i].id, tem[i].Clone<IDCount>());
                    }
                }
            }
        }
    }
    /// <summary>
    /// For each soul entry, reads the row for its soul type and level; a missing row or a zero
    /// StoneRecycle skips the entry, including its coin returns. Stones are counted under the
    /// hero's Frag item id, and each coin cost is mapped to its coin row's item id.
    /// </summary>
    private void AllHeroSoulRecyleItem(Dictionary<int, IDCount> counts)
    {
        if (GetSoulList.Count > 0)
        {
            for (int i = 0; i < GetSoulList.Count; i++)
            {
                HeroSoulSec tem = DBStore.instance.getHeroSoulSecbySoulTypeAndSoulLv(
                    (int)GetSoulList[i].id, (int)GetSoulList[i].count);

                if (tem != null && tem.StoneRecycle != 0)
                {
                    if (counts.ContainsKey(HeroDB.Frag))
                    {
                        counts[HeroDB.Frag].count += tem.StoneRecycle;
                    }
                    else
                    {
                        IDCount idc = new IDCount();
                        idc.id = HeroDB.Frag;
                        idc.count = tem.StoneRecycle;
                        counts.Add(HeroDB.Frag, idc);
                    }
                    if (tem.CostCoinRecycle.Count > 0)
                    {
                        for (int j = 0; j < tem.CostCoinRecycle.Count; j++)
                        {
                            Coin coin = DBStore.instance.getCoin(tem.CostCoinRecycle[j].id);
                            // Coin ids with no coin row are skipped.
                            if (coin != null)
                            {
                                if (counts.ContainsKey(coin.OneCoinItemID))
                                {
                                    counts[coin.OneCoinItemID].count += tem.CostCoinRecycle[j].count;
                                }
                                else
                                {
                                    IDCount idc = new IDCount();
                                    idc.id = coin.OneCoinItemID;
                                    idc.count = tem.CostCoinRecycle[j].count;
                                    counts.Add(coin.OneCoinItemID, idc);
                                }
                            }
                        }
                    }

                }
            }
        }
    }
}
