using System;
using System.Globalization;
using System.Collections.Generic;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// What every hero has, recruited (from the server's hero card) or only previewed (from the hero
/// table): its row, level, star, advancement (EvolutionID, Grade = the stage's EvolutionLv),
/// experience against the HeroExp row of its level, souls, fragments, and its base, evolution
/// and soul properties. HeroUpgrade and HeroUpStarBl tell whether a level-up or a star-up can be
/// done now.
/// </summary>
public class HeroData
{
    private ulong uid;
    private Hero heroDB;
    private string nameID;
    private bool isRecruit;
    private uint level;
    private int star;
    private int grade;
    private uint evolutionID;
    private uint severExp;
    private uint heroExpMax;
    private THeroCard serverInfo = new THeroCard();
    private IDCount heroDebris = new IDCount();
    private List<IDCCampRes> soulList = new List<IDCCampRes>();
    private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> heroProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();
    private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> evolutionProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();
    private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> soulProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    public HeroData()
    {
    }

    /// <summary>
    /// A hero not recruited yet: level 1 at the table's starting star.
    /// </summary>
    public HeroData(int tid)
    {
        uid = (ulong)tid;
        level = 1;
        serverInfo.uuid = uid;
        serverInfo.tid = (uint)tid;
        serverInfo.level = 1;
        heroDB = DBStore.instance.getHero(tid);
        if (heroDB != null)
        {
            nameID = heroDB.NameID;
            star = heroDB.StartStar;
            serverInfo.star = (uint)star;
            heroDebris.id = heroDB.Frag;
        }
        InitProperty();
    }

    /// <summary>
    /// A recruited hero from the server's card.
    /// </summary>
    public HeroData(THeroCard info)
    {
        serverInfo = info;
        uid = info.uuid;
        level = info.level;
        star = (int)info.star;
        evolutionID = info.evolveid;
        grade = CommonDefine.HeroEvolutionID(info.evolveid);
        severExp = info.exp;
        for (int i = 0; i < info.umapSkillLevel.Count; i++)
        {
            IDCCampRes soul = new IDCCampRes();
            soul.id = info.umapSkillLevel[i].id;
            soul.count = info.umapSkillLevel[i].count;
            soulList.Add(soul);
        }
        heroDB = DBStore.instance.getHero((int)uid);
        if (heroDB != null)
        {
            nameID = heroDB.NameID;
            heroDebris.id = heroDB.Frag;
            PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            if (bag != null && bag.heroFragmentItems != null && bag.heroFragmentItems.ContainsKey((uint)heroDB.Frag))
            {
                heroDebris.count = (int)bag.heroFragmentItems[(uint)heroDB.Frag].serverInfo.count;
            }
        }
        InitProperty();
    }

    #region 属性
    public ulong Uid
    {
        get { return uid; }
    }

    public Hero HeroDB
    {
        get { return heroDB; }
        set { heroDB = value; }
    }

    public string NAMEID
    {
        get { return nameID; }
        set { nameID = value; }
    }

    public bool IsRecruit
    {
        get { return isRecruit; }
        set { isRecruit = value; }
    }

    public uint Level
    {
        get { return level; }
    }

    public int Star
    {
        get { return star; }
    }

    public int Grade
    {
        get { return grade; }
    }

    public uint EvolutionID
    {
        get { return evolutionID; }
        set
        {
            evolutionID = value;
            grade = CommonDefine.HeroEvolutionID(value);
            serverInfo.evolveid = value;
        }
    }

    public THeroCard ServerInfo
    {
        get { return serverInfo; }
    }

    /// <summary>
    /// Experience the server holds for the current level.
    /// </summary>
    public uint SeverExp
    {
        get { return severExp; }
    }

    public uint HeroCurExp
    {
        get { return severExp; }
    }

    /// <summary>
    /// Experience the current level needs (the HeroExp row of the hero's ExpIndex and level).
    /// </summary>
    public uint HeroExpMax
    {
        get { return heroExpMax; }
    }

    public int HeroExpDiff
    {
        get { return heroExpMax > severExp ? (int)(heroExpMax - severExp) : 0; }
    }

    /// <summary>
    /// The hero's fragment item and the count the bag holds (HeroProxy keeps the count).
    /// </summary>
    public IDCount HeroDebris
    {
        get { return heroDebris; }
    }

    public uint GetFashionId
    {
        get { return serverInfo.dwFashionId; }
    }

    public List<IDCCampRes> GetSoulList
    {
        get { return soulList; }
    }

    public bool HeroEvolutionBl { get; set; }

    public bool HeroUpStarBl { get; set; }

    public bool HeroUpgrade { get; set; }

    public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> HeroProperty
    {
        get { return heroProperty; }
        set { heroProperty = value; }
    }

    public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> EvolutionProperty
    {
        get { return evolutionProperty; }
        set { evolutionProperty = value; }
    }

    public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> SoulProperty
    {
        get { return soulProperty; }
        set { soulProperty = value; }
    }
    #endregion

    /// <summary>
    /// Adds souls to the list.
    /// </summary>
    public void SetSoulList(List<IDCCampRes> souls)
    {
        soulList.AddRange(souls);
    }

    /// <summary>
    /// The server raised the hero's level or experience.
    /// </summary>
    public virtual void UpHeroLevel(ulong id, uint lv, uint exp)
    {
        level = lv;
        severExp = exp;
        serverInfo.level = (byte)lv;
        serverInfo.exp = exp;
        InitProperty();
    }

    /// <summary>
    /// The server raised the hero's star.
    /// </summary>
    public virtual void UpHeroStar(ulong id, byte newStar)
    {
        star = newStar;
        serverInfo.star = newStar;
        InitProperty();
    }

    /// <summary>
    /// A star-up can be done: the hero is below its MaxStar and the bag and purse hold what its
    /// current star's row asks for the next star (Cost in coins, GiftItemClient in fragments), as
    /// the star-up confirmation lists them.
    /// </summary>
    public bool StarUpgradeBl(int curStar, int heroID, int heroLevel)
    {
        Hero hero = DBStore.instance.getHero(heroID);
        HeroStar cur = DBStore.instance.getHeroStarbyHeroIDAndStar(heroID, curStar);
        if (hero == null || cur == null || curStar >= hero.MaxStar)
        {
            return false;
        }
        PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (bag == null || bag.packItems == null || bag.heroFragmentItems == null)
        {
            return false;
        }
        List<IDCount> need = new List<IDCount>(cur.Cost);
        need.AddRange(cur.GiftItemClient);
        for (int i = 0; i < need.Count; i++)
        {
            bool enough = DBStore.instance.ItemDic().ContainsKey(need[i].id)
                ? ErrorCodeWnd.playerBagCheckJudge(need[i].id, need[i].count)
                : ErrorCodeWnd.PlayerInfoCoinCount(need[i].id) >= need[i].count;
            if (!enough)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A level-up can be done: the hero is below its MaxLV and the heroes' level cap, and the
    /// player's soul pays the missing experience (RoleBase 62 experience per soul).
    /// </summary>
    public bool HeroLevelUpBl(int heroLevel, Hero hero, int expDiff)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RoleBase rate = DBStore.instance.getRoleBase(62);
        float expPerSoul = 0f;
        if (hero == null || player == null || player.playerBaseInfo == null || heroProxy == null || rate == null
            || !float.TryParse(rate.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out expPerSoul) || expPerSoul <= 0f)
        {
            return false;
        }
        if (heroLevel >= hero.MaxLV || heroLevel >= heroProxy.roleMaxLevel)
        {
            return false;
        }
        return player.soul >= (int)Math.Ceiling(expDiff / expPerSoul);
    }

    /// <summary>
    /// Experience cap, properties and flags of the current level, star and stage.
    /// </summary>
    private void InitProperty()
    {
        heroExpMax = 0;
        if (heroDB == null)
        {
            return;
        }
        HeroExp exp = DBStore.instance.getHeroExpbyExpIndexAndLevel(heroDB.ExpIndex, (int)level);
        if (exp != null)
        {
            heroExpMax = (uint)exp.ExpNeed;
        }
        CalculateProperty cal = CalculateProperty.GetInstance();
        heroProperty = cal.HeroProperty(heroDB.HeroID, star, (int)level);
        evolutionProperty = cal.HeroEvolutionProperty((int)evolutionID);
        soulProperty = cal.HeroSoulProperty(soulList, (int)level);
        HeroUpStarBl = StarUpgradeBl(star, heroDB.HeroID, (int)level);
        HeroUpgrade = HeroLevelUpBl((int)level, heroDB, HeroExpDiff);
    }
}
