using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// A hero as HeroProxy's per-hero map keeps it: its rows, level, star, grade, experience, its
/// property maps by source and their total, its power, its equipment slots, and the flags that
/// show what can be done next (level up, break through, star up).
/// </summary>
public class HeroBaseInfo
{
    /// <summary>
    /// What a recycle or a reward gives: an item (or coin) and its count.
    /// </summary>
    public class RecycleItem
    {
        public int tid;
        public int count;
        public RecycleItemType type;
    }

    public enum RecycleItemType
    {
        Item = 0,
        Gem = 1,
    }

    /// <summary>
    /// The hero's state on the server that this view keeps: its soul levels (id, level).
    /// </summary>
    public class ServerHeroInfo
    {
        public List<IDCCampRes> umapSkillLevel = new List<IDCCampRes>();
    }

    public uint tid;
    public ulong heroUid;
    public ulong skinID;
    public Hero heroData;
    public ServerHeroInfo serverInfo = new ServerHeroInfo();
    public int heroLevel;
    public byte Star;
    public uint grade;
    public uint gift_id;
    public uint skin_Gift_ID;
    public HeroGift skinHeroGift;
    public uint heroCurLevelExp;
    public uint curLevelExpMax;
    public uint curLevelExpDiff;
    public uint maxfighting;
    public bool mainState;
    public bool upgradeBl;
    public bool intensifyBl;
    public bool starBl;
    public List<EquipmentBaseInfo> equipBaseInfo = new List<EquipmentBaseInfo>();
    public List<RecycleItem> recycleItems = new List<RecycleItem>();

    public Dictionary<CommonDefine.HeroProperty, int> heroProperty = new Dictionary<CommonDefine.HeroProperty, int>();
    public Dictionary<CommonDefine.HeroProperty, int> equipmentProperty = new Dictionary<CommonDefine.HeroProperty, int>();
    public Dictionary<CommonDefine.HeroProperty, int> mountProperty = new Dictionary<CommonDefine.HeroProperty, int>();
    public Dictionary<CommonDefine.HeroProperty, int> guildFlagProperty = new Dictionary<CommonDefine.HeroProperty, int>();
    public Dictionary<CommonDefine.HeroProperty, int> artifactProperty = new Dictionary<CommonDefine.HeroProperty, int>();
    public Dictionary<CommonDefine.HeroProperty, int> allProperty = new Dictionary<CommonDefine.HeroProperty, int>();

    /// <summary>
    /// The maps added up, with their power under Fight.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateHeroAllProperty(params Dictionary<CommonDefine.HeroProperty, int>[] parts)
    {
        Dictionary<CommonDefine.HeroProperty, int> all = new Dictionary<CommonDefine.HeroProperty, int>();
        for (int i = 0; i < parts.Length; i++)
        {
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> kv in parts[i])
            {
                if (kv.Key == CommonDefine.HeroProperty.Fight)
                {
                    continue;
                }
                int old;
                all.TryGetValue(kv.Key, out old);
                all[kv.Key] = old + kv.Value;
            }
        }
        all[CommonDefine.HeroProperty.Fight] = CommonDefine.ComputeFight(all);
        return all;
    }

    /// <summary>
    /// Power is the Fight of the total.
    /// </summary>
    public void DealHeroMaxfighting()
    {
        int fight;
        allProperty.TryGetValue(CommonDefine.HeroProperty.Fight, out fight);
        maxfighting = (uint)fight;
    }

    /// <summary>
    /// Experience a level needs: the HeroExp row of the hero's ExpIndex and level, 0 past the last.
    /// </summary>
    public uint CurLevelExpMax(Hero hero, int level)
    {
        HeroExp exp = hero != null ? DBStore.instance.getHeroExpbyExpIndexAndLevel(hero.ExpIndex, level) : null;
        return exp != null ? (uint)exp.ExpNeed : 0;
    }

    public bool UpgradeHero(int level, Hero hero, int expDiff)
    {
        return new HeroData().HeroLevelUpBl(level, hero, expDiff);
    }

    public bool HeroStarUpgrade(byte star, int heroID, int level)
    {
        return new HeroData().StarUpgradeBl(star, heroID, level);
    }

    /// <summary>
    /// A break-through can be done: the hero reaches the level its gift row needs.
    /// </summary>
    public bool ExceedHero(int level, HeroGift gift, byte star)
    {
        return gift != null && level >= gift.Need;
    }

    /// <summary>
    /// The flags show only once the hero module is open to the player's level.
    /// </summary>
    public void SetPromptOpen()
    {
        if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO))
        {
            upgradeBl = false;
            intensifyBl = false;
            starBl = false;
        }
    }

    /// <summary>
    /// What recycling the hero gives back: the costs of the stars it rose through.
    /// </summary>
    public void CalculateRecycle(HeroBaseInfo info)
    {
        Dictionary<int, RecycleItem> items = new Dictionary<int, RecycleItem>();
        for (int s = 1; s <= info.Star; s++)
        {
            HeroStar starDB = DBStore.instance.getHeroStarbyHeroIDAndStar((int)info.tid, s);
            if (starDB == null)
            {
                continue;
            }
            for (int i = 0; i < starDB.Cost.Count; i++)
            {
                RecycleItem item;
                if (!items.TryGetValue(starDB.Cost[i].id, out item))
                {
                    item = new RecycleItem();
                    item.tid = starDB.Cost[i].id;
                    items.Add(item.tid, item);
                }
                item.count += starDB.Cost[i].count;
            }
        }
        info.recycleItems = new List<RecycleItem>(items.Values);
    }
}
