/*
 * Holds a hero's talent and awakening state and fills it from the static game tables. TalentBasis
 * is a plain set of fields and properties; TalentData looks up the hero row, picks the talent and
 * awakening rows for the given levels, marks which talent skills are open, and decides whether the
 * next awakening level can be reached with the player's talent level, bag, coins and player level.
 * Building from a server hero card also runs CalculateAllHeroProperty, which turns those rows into
 * property maps, while building from a static hero row stops before that step. TalentUpgrade,
 * AwakeUpgrade and Refresh re-run parts of this chain after levels or inventory change.
 */
using System.Collections.Generic;

using SanGuo.DB;
using SanGuo.Protocol;

namespace Assets.Scripts.View.UI.Hero
{
    /// <summary>
    /// Holds the talent and awakening values with no logic of its own; every property reads or
    /// replaces its field directly, and TalentData does all the filling.
    /// </summary>
    public class TalentBasis
    {
        /// <summary>
        /// One talent skill of the hero. As a struct, an entry read from TalentSkillList is a copy,
        /// so changing its fields does not change the list unless the copy is written back.
        /// </summary>
        public struct TalentSkillData
        {
            public int skillID;
            public bool skillOpen;
            public int skillOpenLevel;
        }

        private int talentID;
        private int currentTalentExp;
        private int talentLevel;
        /// <summary>
        /// Replaced wholesale by InitTalent, not appended to, so re-initialising does not stack old
        /// skills.
        /// </summary>
        private List<TalentSkillData> talentSkillList = new List<TalentSkillData>();
        /// <summary>
        /// Talent, awakening, combined and converted maps are filled in that order by
        /// CalculateAllHeroProperty; until it runs they stay empty.
        /// </summary>
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> talentProperty =
            new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

        private int awakeID;
        private int awakeLevel;
        /// <summary>
        /// Set by InitAwake, TalentUpgrade and Refresh from AwakeUpgradeBool; false whenever no
        /// next awakening row exists.
        /// </summary>
        private bool isAwakeUpgrade;
        private bool isAwakeMax;
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> awakeProperty =
            new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allProperty =
            new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

        /// <summary>
        /// Same combined values as allProperty but keyed to plain ints, produced by
        /// CalculateProperty.CalculateHeroProperty.
        /// </summary>
        private Dictionary<CommonDefine.HeroProperty, int> newAllProperty =
            new Dictionary<CommonDefine.HeroProperty, int>();

        public int TalentID
        {
            get { return this.talentID; }
            set { this.talentID = value; }
        }
        public int CurrentTalentExp
        {
            get { return this.currentTalentExp; }
            set { this.currentTalentExp = value; }
        }
        public int TalentLevel
        {
            get { return this.talentLevel; }
            set { this.talentLevel = value; }
        }
        /// <summary>
        /// Returns the stored list itself, so a caller that adds or removes entries changes this
        /// object's state.
        /// </summary>
        public List<TalentSkillData> TalentSkillList
        {
            get { return this.talentSkillList; }
            set { this.talentSkillList = value; }
        }
        public int AwakeID
        {
            get { return this.awakeID; }
            set { this.awakeID = value; }
        }
        public int AwakeLevel
        {
            get { return this.awakeLevel; }
            set { this.awakeLevel = value; }
        }
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> TalentProperty
        {
            get { return this.talentProperty; }
            set { this.talentProperty = value; }
        }
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> AwakeProperty
        {
            get { return this.awakeProperty; }
            set { this.awakeProperty = value; }
        }
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> AlleProperty
        {
            get { return this.allProperty; }
            set { this.allProperty = value; }
        }
        public Dictionary<CommonDefine.HeroProperty, int> NewAlleProperty
        {
            get { return this.newAllProperty; }
            set { this.newAllProperty = value; }
        }
        public bool IsAwakeUpgrade
        {
            get { return this.isAwakeUpgrade; }
            set { this.isAwakeUpgrade = value; }
        }
        public bool IsAwakeMax
        {
            get { return this.isAwakeMax; }
            set { this.isAwakeMax = value; }
        }
    }

    /// <summary>
    /// Adds the table lookups on top of TalentBasis: which talent and awakening rows apply, which
    /// skills are open, and whether awakening can go up.
    /// </summary>
    public class TalentData : TalentBasis
    {
        /// <summary>
        /// Start as fresh rows so the recycle and property methods have an object before InitTalent
        /// and InitAwake replace them with table lookups.
        /// </summary>
        private Talent talentDB = new Talent();
        private Awake awakeDB = new Awake();

        /// <summary>
        /// Leaves every value at its default and does no table lookups.
        /// </summary>
        public TalentData()
        {
        }
        /// <summary>
        /// 根据服务端传来的数据初始化
        /// </summary>
        /// <param name="info"></param>
        public TalentData(THeroCard info)
        {
            this.Init(info);
        }
        /// <summary>
        /// 根据客户端服务器均可获得的静态数据HeroDB初始化
        /// </summary>
        /// <param name="hero"></param>
        public TalentData(SanGuo.DB.Hero hero)
        {
            this.Init(hero);
        }
        public Talent TalentDB
        {
            get { return this.talentDB; }
        }
        public Awake AwakeDB
        {
            get { return this.awakeDB; }
        }
        private List<IDCount> talentRecycle()
        {
            return this.talentDB.RecycleItem;
        }
        private List<IDCount> awakeRecycle()
        {
            return this.awakeDB.RecycleItem;
        }
        /// <summary>
        /// 获取天赋和进阶总回收列表
        /// </summary>
        /// <returns></returns>
        public List<IDCount> GetTalentAndAwakeRecycle
        {
            get { return this.talentAndAwakeRecycle(); }
        }
        /// <summary>
        /// Merges the talent and awakening recycle lists into one entry per item id, summing
        /// counts. The first entry for an id is stored through PublicFunction.Clone and later
        /// counts are added onto that stored entry. Example: talent [{5,2},{7,1}] and awake [{5,3}]
        /// give {5,5} and {7,1}.
        /// </summary>
        public List<IDCount> talentAndAwakeRecycle()
        {
            Dictionary<int, IDCount> idCountList = new Dictionary<int, IDCount>();
            if (this.talentRecycle().Count > 0)
            {
                for (int i = 0; i < this.talentRecycle().Count; i++)
                {
                    if (idCountList.ContainsKey(this.talentRecycle()[i].id))
                    {
                        idCountList[this.talentRecycle()[i].id].count += this.talentRecycle()[i].count;
                    }
                    else
                    {
                        idCountList.Add(this.talentRecycle()[i].id, PublicFunction.Clone<IDCount>(this.talentRecycle()[i]));
                    }
                }
            }
            if (this.awakeRecycle().Count > 0)
            {
                for (int i = 0; i < this.awakeRecycle().Count; i++)
                {
                    if (idCountList.ContainsKey(this.awakeRecycle()[i].id))
                    {
                        idCountList[this.awakeRecycle()[i].id].count += this.awakeRecycle()[i].count;
                    }
                    else
                    {
                        idCountList.Add(this.awakeRecycle()[i].id, PublicFunction.Clone<IDCount>(this.awakeRecycle()[i]));
                    }
                }
            }
            return new List<IDCount>(idCountList.Values);
        }
        /// <summary>
        /// Static hero data starts at talent level 0, exp 0 and awake level 0, and the property
        /// maps are not calculated here.
        /// </summary>
        private void Init(SanGuo.DB.Hero hero)
        {
            this.InitTalent(hero.HeroID, 0, 0);
            this.InitAwake(hero.HeroID, 0);
        }
        /// <summary>
        /// Talent must be initialised before awakening, because InitAwake's upgrade check compares
        /// TalentLevel with the next awakening row's requirement; properties are then computed from
        /// both rows.
        /// </summary>
        private void Init(THeroCard info)
        {
            this.InitTalent((int)info.tid, (int)info.talentLv, (int)info.talentExp);
            this.InitAwake((int)info.tid, (int)info.awakeLv);
            this.CalculateAllHeroProperty();
        }
        /// <summary>
        /// 初始化天赋
        /// </summary>
        /// <param name="heroID">英雄ID</param>
        /// <param name="talentLevel">天赋等级</param>
        /// <param name="talentExp">天赋经验</param>
        private void InitTalent(int heroID, int talentLevel, int talentExp)
        {
            // Level, exp and the skill list are reset before the hero lookup. If the hero is not
            // found, the skill list stays empty while TalentID and talentDB keep their previous
            // values.
            SanGuo.DB.Hero hero = DBStore.instance.getHero(heroID);
            this.TalentSkillList = new List<TalentSkillData>();
            this.CurrentTalentExp = talentExp;
            this.TalentLevel = talentLevel;
            if (hero != null)
            {
                this.TalentID = hero.Talent;
                // The talent row is keyed by the hero's talent type plus the level, so each level
                // change needs a fresh lookup.
                this.talentDB = DBStore.instance.getTalentbyTalentTypeAndTalentLv(hero.Talent, talentLevel);
                this.TalentSkillList = this.InitTalentSkill(hero.TalentSkill, talentLevel);
            }
        }
        /// <summary>
        /// 初始化进阶
        /// </summary>
        /// <param name="heroID">英雄ID</param>
        /// <param name="awakeLevel">进阶等级</param>
        private void InitAwake(int heroID, int awakeLevel)
        {
            // AwakeLevel here and AwakeID below must both be set before AwakeUpgradeBool runs,
            // since it reads them to find the next row. If the hero is not found, AwakeID and both
            // flags keep their previous values.
            SanGuo.DB.Hero hero = DBStore.instance.getHero(heroID);
            this.AwakeLevel = awakeLevel;
            if (hero != null)
            {
                this.AwakeID = hero.AwakeID;
                this.awakeDB = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(hero.AwakeID, awakeLevel);
                // Upgrade checks look at the next awakening row. If there is none, this level is
                // the cap, and IsAwakeUpgrade is cleared.
                if (DBStore.instance.getAwakebyAwakeIDAndAwakeLv(hero.AwakeID, awakeLevel + 1) != null)
                {
                    this.IsAwakeUpgrade = this.AwakeUpgradeBool();
                    this.IsAwakeMax = false;
                }
                else
                {
                    this.IsAwakeUpgrade = false;
                    this.IsAwakeMax = true;
                }
            }
        }
        /// <summary>
        /// Each IDCount carries a skill id in id and the talent level that opens it in count.
        /// </summary>
        private List<TalentSkillData> InitTalentSkill(List<IDCount> talentSkill, int talentLevel)
        {
            List<TalentSkillData> talentSkillList = new List<TalentSkillData>();
            if (talentSkill.Count > 0)
            {
                for (int i = 0; i < talentSkill.Count; i++)
                {
                    TalentSkillData skillData;
                    skillData = new TalentSkillData();
                    skillData.skillID = talentSkill[i].id;
                    skillData.skillOpenLevel = talentSkill[i].count;
                    // A skill opens once the talent level reaches its open level: open level 3 is
                    // closed at talent level 2 and open at 3.
                    skillData.skillOpen = talentSkill[i].count <= talentLevel ? true : false;
                    talentSkillList.Add(skillData);
                }
            }
            return talentSkillList;
        }
        /// <summary>
        /// Each step feeds the next: talent and awakening maps are combined, then the combined map
        /// is converted to the int-keyed form, so the order cannot change.
        /// </summary>
        public void CalculateAllHeroProperty()
        {
            this.TalentProperty = CalculateProperty.GetInstance().AllHeroTalentProperty(this.talentDB, this.TalentSkillList);
            this.AwakeProperty = CalculateProperty.GetInstance().HeroAwakeProperty(this.awakeDB);
            this.AlleProperty = CalculateProperty.GetInstance().CalculateAllHeroTalentAndAwakeProperty(this.TalentProperty, this.AwakeProperty);
            this.NewAlleProperty = CalculateProperty.GetInstance().CalculateHeroProperty(this.AlleProperty);
        }
        /// <summary>
        /// 检查是否可以进阶
        /// </summary>
        /// <returns></returns>
        private bool AwakeUpgradeBool()
        {
            // Checks run against the next awakening level and return false at the first failure:
            // talent level, then each material in the bag, then each coin, then the player level
            // gate.
            Awake awake = DBStore.instance.getAwakebyAwakeIDAndAwakeLv(this.AwakeID, this.AwakeLevel + 1);
            if (awake != null)
            {
                // Example: a next row needing talent level 5 fails while TalentLevel is 4.
                if (this.TalentLevel < awake.TalentLv)
                {
                    return false;
                }
                if (awake.Material.Count > 0)
                {
                    for (int i = 0; i < awake.Material.Count; i++)
                    {
                        if (!ErrorCodeWnd.playerBagCheckJudge(awake.Material[i].id, awake.Material[i].count))
                        {
                            return false;
                        }
                    }
                }
                if (awake.Coin.Count > 0)
                {
                    for (int i = 0; i < awake.Coin.Count; i++)
                    {
                        // Passes true as the third argument here, as the cost display does, while
                        // the confirm button passes false.
                        if (!ErrorCodeWnd.PlayerInfoCoin(awake.Coin[i].id, awake.Coin[i].count, true))
                        {
                            return false;
                        }
                    }
                }
                // Only after all costs pass does the player level requirement for UI_HERO_TALENT
                // decide the result.
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TALENT))
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// The awakening requirement includes talent level, so the upgrade flag is re-evaluated
        /// after the talent row changes; IsAwakeMax is left as it was.
        /// </summary>
        public void TalentUpgrade(int heroID, int talenLevel, int talentExp)
        {
            this.InitTalent(heroID, talenLevel, talentExp);
            this.IsAwakeUpgrade = this.AwakeUpgradeBool();
            this.CalculateAllHeroProperty();
        }
        /// <summary>
        /// InitAwake sets both awakening flags, so only the property maps need recomputing.
        /// </summary>
        public void AwakeUpgrade(int heroID, int awakeLevel)
        {
            this.InitAwake(heroID, awakeLevel);
            this.CalculateAllHeroProperty();
        }
        /// <summary>
        /// Re-evaluates only the upgrade flag against the current bag, coins and player level; rows
        /// and properties are untouched.
        /// </summary>
        public void Refresh()
        {
            this.IsAwakeUpgrade = this.AwakeUpgradeBool();
        }
    }
}
