/*
 * Builds the view-side state of one hero skill from tables held by DBStore. The constructor stores
 * the ID and slot, then Init loads the gift row and InitSkill picks the skill and cost rows for
 * the current level. InitSkill then sets ISOpen from the player-level gate and hero grade, fills
 * SkillProperty through CalculateProperty when open, and sets ISUpgrade from the next level's cost
 * and requirements. SkillUp and ISOpenSkill rerun the level lookup, while RefreshSkill only
 * recomputes the two flags from cached rows.
 */
using SanGuo.DB;
using System.Collections.Generic;
using Assets.Scripts.View.UI.Hero;

[System.SerializableAttribute]
public class HeroSkill : HeroSkillDasis 
{
    private HeroGiftSkill giftSkill = new HeroGiftSkill();  // 技能表数据
    private HeroGiftCost giftCost = new HeroGiftCost();     // 消耗数据
    private HeroGift gift = new HeroGift();                 //技能信息

    #region 构造方法
    /// <summary>
    /// Sets GiftID and Pos first. Of the remaining arguments, only level is kept (as Level); grade,
    /// hero level and awake level are used just to compute rows and flags.
    /// </summary>
    public HeroSkill(int giftID, int pos, int level, int grade, int heroLevel, int awakeLv)
    {
        this.GiftID = giftID;
        this.Pos = pos;
        Init(giftID, level, grade, heroLevel, awakeLv);
    }
    #endregion


    public HeroSkill()
    {
    }

    #region 属性
    public HeroGiftSkill GiftSkillDB
    {
        get
        {
            return this.giftSkill;
        }
        set
        {
            this.giftSkill = value;
        }
    }

    public HeroGiftCost GiftCostDB
    {
        get
        {
            return this.giftCost;
        }

        set
        {
            this.giftCost = value;
        }
    }

    public HeroGift HeroGiftDB
    {
        get
        {
            return gift;
        }

        set
        {
            gift = value;
        }
    }

    public List<IDCount> GetRecycleItem
    {
        get
        {
            return this.GiftCostDB.RecycleItem;
        }
    }
    /// <summary>
    /// 技能开启判断
    /// </summary>
    private bool OpenSkill(int grade)
    {
        // All three must hold: the skill-upgrade system is unlocked for the player, a gift row
        // exists, and the hero's grade reaches the gift's Need. For example, Need 5 with grade 4
        // keeps the skill closed.
        if (CommonDefine.PlayerLevelSatisfy( UpdateSytemType.UP_HERO_SKILL) && gift != null && grade >= gift.Need)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 技能升级判断
    /// </summary>
    private bool UpgradeSkill(int heroLv, int awakeLv)
    {
        // Passes the current Level plus the cost type and skill level of the cached cost row, so
        // the result depends on Level being set before the call.
        return UpgradeConsume(gift.GiftSkillID, this.Level, giftCost.CostType, giftCost.SkillLv, heroLv, awakeLv);
    }

    private bool UpgradeConsume(int giftSkillID, int giftSkillLv, int cost, int costLv, int heroLv, int awakeLv)
    {
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_SKILL))
        { 
            // The cost row is fetched again by type and level. Any of these means no upgrade: a
            // missing row, a hero level below NeedHeroLv, or a currency in it that fails the
            // player coin check.
            HeroGiftCost hgc = DBStore.instance.getHeroGiftCostbyCostTypeAndSkillLv(cost, costLv);

            if (hgc != null)
            {
                if (heroLv < hgc.NeedHeroLv)
                {
                    return false;
                }

                if (hgc.Currency.Count > 0)
                {
                    for (int i = 0; i < hgc.Currency.Count; i++)
                    {
                        if (!ErrorCodeWnd.PlayerInfoCoin(hgc.Currency[i].id, hgc.Currency[i].count, true))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                return false;
            }

            // Upgrading also needs a skill row one level higher, and that row's Awake requirement
            // must not exceed the hero's awake level. A skill at its last table level fails here.
            HeroGiftSkill hgs = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(giftSkillID, giftSkillLv + 1);

            if (hgs == null)
            {
                return false;
            }

            if (hgs.Awake > awakeLv)
            {
                return false;
            }
        }

        return true;
    }
    #endregion

    #region 封装方法
    private void Init(int giftID, int level, int grade, int heroLv, int awakeLv)
    {
        // gift is replaced only when the ID is in the table. Otherwise the HeroGift from the field
        // initialiser stays, and InitSkill still runs on it.
        if (DBStore.instance.HeroGiftDic().ContainsKey(giftID))
        {
            gift = DBStore.instance.getHeroGift(giftID);
        }
        Level = level;
        InitSkill(level, giftID, grade, heroLv,awakeLv);
    }

    public void SkillUp(int level, int giftID, int grade, int heroLv, int awakeLv)
    {
        // Assigns the new level before the lookup so the upgrade check reads it. The gift row
        // itself is not reloaded.
        this.Level = level;
        InitSkill(level, giftID, grade, heroLv, awakeLv);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="level">等级</param>
    /// <param name="giftID">礼物技能ID</param>
    /// <param name="grade">武将品阶</param>
    private void InitSkill(int level, int giftID, int grade, int heroLv, int awakeLv)
    {
        if (gift != null)
        {
            if (level == 0)
            {
                // A level of 0 is looked up as level 1: 0 + 1 gives row 1 for the skill, the cost
                // and the property calculation.
                giftSkill = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(gift.GiftSkillID, (level + 1 > 0 ? level + 1 : 0));
                giftCost = DBStore.instance.getHeroGiftCostbyCostTypeAndSkillLv(gift.Cost, level + 1);
                CalculateProperty calculateProperty = new CalculateProperty();

                this.ISOpen = OpenSkill(grade);

                if (this.ISOpen)
                {
                    this.SkillProperty = calculateProperty.SkillProperty(giftID, (level + 1 > 0 ? level + 1 : 0), heroLv);
                }
                if (giftCost != null)
                {
                    // This runs while Level still holds 0, so the next-level check looks for skill
                    // row 0 + 1 = 1.
                    this.ISUpgrade = UpgradeSkill(heroLv, awakeLv);
                }

                if (giftSkill != null)
                {
                    // Level is replaced by the row's SkillLevel, so afterwards a level-0 skill
                    // carries the first row's level.
                    this.Level = giftSkill.SkillLevel;
                }
            }
            else if(gift!=null)
            {
                giftSkill = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(gift.GiftSkillID, level);
                giftCost = DBStore.instance.getHeroGiftCostbyCostTypeAndSkillLv(gift.Cost, level);
                CalculateProperty calculateProperty = new CalculateProperty();

                this.ISOpen = OpenSkill(grade);
                if (this.ISOpen)
                {
                    this.SkillProperty = calculateProperty.SkillProperty(giftID, level, heroLv);
                }
                // When the cost row is missing, ISUpgrade keeps its earlier value; when the skill
                // row is missing, Level keeps its value. In both cases a debug line with the
                // lookup keys is written.
                if (giftCost != null)
                {

                    this.ISUpgrade = UpgradeSkill(heroLv, awakeLv);
                }
                else
                {
                    Game.GetUIManager().debug(">>>>>>>>>>>>Cost" + gift.Cost + "level" + level);
                }
                if (giftSkill != null)
                {
                    this.Level = giftSkill.SkillLevel;
                }
                else
                {
                    Game.GetUIManager().debug(">>>>>>>>>>giftSkill" + gift.GiftSkillID + "level" + level);
                }
            }
          
        }
    }
    /// <summary>
    /// 新开技能
    /// </summary>
    public void ISOpenSkill(int level, int giftID, int grade, int heroLv,int awakeLv)
    {
        // Does not assign Level. The argument level only picks the rows, while the upgrade check
        // uses whatever Level already holds.
        this.InitSkill(level, giftID, grade, heroLv, awakeLv);
    }

    /// <summary>
    /// Recomputes both flags without new lookups, so Level, the cached rows and SkillProperty stay
    /// as InitSkill left them.
    /// </summary>
    public void RefreshSkill(int heroLv, int grade, int awakeLv)
    {
       
        this.ISOpen = OpenSkill(grade);
        // A skill whose cost row is missing (e.g. past the cost table) cannot upgrade.
        this.ISUpgrade = giftCost != null && UpgradeSkill(heroLv, awakeLv);
    }
    #endregion
}
