/*
 * Each public getter lazily loads one lookup table and returns one record from it by id. Most
 * tables are keyed by int; the Language tables and ModelSound are keyed by string. A getter first
 * checks whether its dictionary is empty and, if so, calls the matching Load method, so callers
 * need not load a table before asking for it. It then reads the entry with TryGetValue, logs a
 * Unity warning naming the id and table when the result is null, and returns that result. A
 * missing id therefore yields null and a log line rather than an exception, and each getter
 * touches only its own dictionary and loader.
 */
namespace SanGuo.DB
{
    public partial class DBStore
    {
        public GuideSubStep getGuideSubStep(int id)
        {
            // Starts as null so that a miss leaves the method returning null and reaching the
            // warning below.
            GuideSubStep step = null;
            // An empty dictionary is the only sign used here that the table still needs loading.
            // If LoadGuideSubStep leaves it empty, the next call runs the load again, and so does
            // every call after that.
            if (mGuideSubStepDic.Count == 0)
            {
                // Runs only on a call that finds the dictionary empty; after a load that adds
                // entries, later calls skip straight to the lookup.
                this.LoadGuideSubStep();
            }
            // The bool that TryGetValue returns is discarded; the null check below decides both
            // the warning and the return value.
            mGuideSubStepDic.TryGetValue(id, out step);
            // True both for an absent id and for an id stored with a null value, so either case
            // logs and returns null.
            if (step == null)
            {
                // Example: asking for id 5 when no entry 5 exists logs "Not find id = 5  in
                // GuideSubStep" and the method still returns normally.
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuideSubStep", id));
            }
            // Callers get null on a miss and must check for it before using the result.
            return step;
        }

        /// <summary>
        /// Same lazy-load-then-lookup steps as getGuideSubStep, against mGuildBaseDic and
        /// LoadGuildBase.
        /// </summary>
        public GuildBase getGuildBase(int id)
        {
            GuildBase guildBase = null;
            // Checking Count instead of a separate loaded flag means the table counts as unloaded
            // again if anything ever empties mGuildBaseDic.
            if (mGuildBaseDic.Count == 0)
            {
                this.LoadGuildBase();
            }
            // guildBase stays null when the id is absent.
            mGuildBaseDic.TryGetValue(id, out guildBase);
            if (guildBase == null)
            {
                // The table name in this message is fixed text, so it must be edited by hand if
                // this getter is copied for another table.
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildBase", id));
            }
            return guildBase;
        }

        /// <summary>
        /// Lazily loads mGuildBattleChatDic on first use, then returns the entry for id, or null
        /// with a warning.
        /// </summary>
        public GuildBattleChat getGuildBattleChat(int id)
        {
            GuildBattleChat chat = null;
            if (mGuildBattleChatDic.Count == 0)
            {
                this.LoadGuildBattleChat();
            }
            // A missing id leaves chat null, which the next check turns into the warning.
            mGuildBattleChatDic.TryGetValue(id, out chat);
            if (chat == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleChat", id));
            }
            return chat;
        }

        /// <summary>
        /// Same pattern for GuildBattleCity; null means the id had no entry or its entry was null.
        /// </summary>
        public GuildBattleCity getGuildBattleCity(int id)
        {
            GuildBattleCity city = null;
            if (mGuildBattleCityDic.Count == 0)
            {
                this.LoadGuildBattleCity();
            }
            mGuildBattleCityDic.TryGetValue(id, out city);
            if (city == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleCity", id));
            }
            return city;
        }

        /// <summary>
        /// Each of the GuildBattle rank getters here owns its own dictionary and loader, so loading
        /// one of them does not fill the others.
        /// </summary>
        public GuildBattlePersonRank getGuildBattlePersonRank(int id)
        {
            GuildBattlePersonRank rank = null;
            if (mGuildBattlePersonRankDic.Count == 0)
            {
                this.LoadGuildBattlePersonRank();
            }
            mGuildBattlePersonRankDic.TryGetValue(id, out rank);
            if (rank == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattlePersonRank", id));
            }
            return rank;
        }

        /// <summary>
        /// Lazy lookup in mGuildBattleRankDic. Nothing here caches a miss, so asking for an absent
        /// id twice logs twice.
        /// </summary>
        public GuildBattleRank getGuildBattleRank(int id)
        {
            GuildBattleRank rank = null;
            if (mGuildBattleRankDic.Count == 0)
            {
                this.LoadGuildBattleRank();
            }
            mGuildBattleRankDic.TryGetValue(id, out rank);
            if (rank == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleRank", id));
            }
            return rank;
        }

        /// <summary>
        /// Follows the same steps against mGuildBattleSeverPersonRankDic; the name in the warning
        /// text matches the one used here.
        /// </summary>
        public GuildBattleSeverPersonRank getGuildBattleSeverPersonRank(int id)
        {
            GuildBattleSeverPersonRank rank = null;
            if (mGuildBattleSeverPersonRankDic.Count == 0)
            {
                this.LoadGuildBattleSeverPersonRank();
            }
            mGuildBattleSeverPersonRankDic.TryGetValue(id, out rank);
            if (rank == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildBattleSeverPersonRank", id));
            }
            return rank;
        }

        /// <summary>
        /// Returns the GuildChapter entry for id, loading the table first if its dictionary is
        /// empty.
        /// </summary>
        public GuildChapter getGuildChapter(int id)
        {
            GuildChapter chapter = null;
            if (mGuildChapterDic.Count == 0)
            {
                this.LoadGuildChapter();
            }
            mGuildChapterDic.TryGetValue(id, out chapter);
            if (chapter == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildChapter", id));
            }
            return chapter;
        }

        /// <summary>
        /// Lookup for GuildChapterFight. The warning logs a miss but does not stop the caller,
        /// which receives null.
        /// </summary>
        public GuildChapterFight getGuildChapterFight(int id)
        {
            GuildChapterFight fight = null;
            if (mGuildChapterFightDic.Count == 0)
            {
                this.LoadGuildChapterFight();
            }
            mGuildChapterFightDic.TryGetValue(id, out fight);
            if (fight == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildChapterFight", id));
            }
            return fight;
        }

        /// <summary>
        /// Lazy lookup for GuildDungeon; its loader runs at most once while the table stays
        /// non-empty.
        /// </summary>
        public GuildDungeon getGuildDungeon(int id)
        {
            GuildDungeon dungeon = null;
            if (mGuildDungeonDic.Count == 0)
            {
                this.LoadGuildDungeon();
            }
            mGuildDungeonDic.TryGetValue(id, out dungeon);
            if (dungeon == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeon", id));
            }
            return dungeon;
        }

        /// <summary>
        /// Same steps for GuildDungeonAward. Any int is accepted as id, including zero and
        /// negatives, which simply miss if absent.
        /// </summary>
        public GuildDungeonAward getGuildDungeonAward(int id)
        {
            GuildDungeonAward award = null;
            if (mGuildDungeonAwardDic.Count == 0)
            {
                this.LoadGuildDungeonAward();
            }
            mGuildDungeonAwardDic.TryGetValue(id, out award);
            if (award == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeonAward", id));
            }
            return award;
        }

        /// <summary>
        /// Returns the GuildDungeonBoss entry for id, or null after logging a warning.
        /// </summary>
        public GuildDungeonBoss getGuildDungeonBoss(int id)
        {
            GuildDungeonBoss boss = null;
            if (mGuildDungeonBossDic.Count == 0)
            {
                this.LoadGuildDungeonBoss();
            }
            mGuildDungeonBossDic.TryGetValue(id, out boss);
            if (boss == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeonBoss", id));
            }
            return boss;
        }

        /// <summary>
        /// Lazy lookup in mGuildDungeonSpotDic, sharing nothing with the other GuildDungeon getters
        /// above.
        /// </summary>
        public GuildDungeonSpot getGuildDungeonSpot(int id)
        {
            GuildDungeonSpot spot = null;
            if (mGuildDungeonSpotDic.Count == 0)
            {
                this.LoadGuildDungeonSpot();
            }
            mGuildDungeonSpotDic.TryGetValue(id, out spot);
            if (spot == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildDungeonSpot", id));
            }
            return spot;
        }

        /// <summary>
        /// GuildFlag and GuildFlagLv use separate dictionaries, so an id valid in one table is not
        /// looked up in the other.
        /// </summary>
        public GuildFlag getGuildFlag(int id)
        {
            GuildFlag flag = null;
            if (mGuildFlagDic.Count == 0)
            {
                this.LoadGuildFlag();
            }
            mGuildFlagDic.TryGetValue(id, out flag);
            if (flag == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildFlag", id));
            }
            return flag;
        }

        /// <summary>
        /// Lookup for GuildFlagLv; a miss logs with the table name GuildFlagLv.
        /// </summary>
        public GuildFlagLv getGuildFlagLv(int id)
        {
            GuildFlagLv lv = null;
            if (mGuildFlagLvDic.Count == 0)
            {
                this.LoadGuildFlagLv();
            }
            mGuildFlagLvDic.TryGetValue(id, out lv);
            if (lv == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildFlagLv", id));
            }
            return lv;
        }

        /// <summary>
        /// Lazily loads mGuildLogDic, then returns the entry for id or null.
        /// </summary>
        public GuildLog getGuildLog(int id)
        {
            GuildLog log = null;
            if (mGuildLogDic.Count == 0)
            {
                this.LoadGuildLog();
            }
            mGuildLogDic.TryGetValue(id, out log);
            if (log == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildLog", id));
            }
            return log;
        }

        /// <summary>
        /// Same pattern for GuildLv: load when the dictionary is empty, look up, warn on null,
        /// return.
        /// </summary>
        public GuildLv getGuildLv(int id)
        {
            GuildLv lv = null;
            if (mGuildLvDic.Count == 0)
            {
                this.LoadGuildLv();
            }
            mGuildLvDic.TryGetValue(id, out lv);
            if (lv == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildLv", id));
            }
            return lv;
        }

        /// <summary>
        /// Returns the GuildMember entry for id. A table that loads with no rows is reloaded on
        /// every call, because its Count stays zero.
        /// </summary>
        public GuildMember getGuildMember(int id)
        {
            GuildMember member = null;
            if (mGuildMemberDic.Count == 0)
            {
                this.LoadGuildMember();
            }
            mGuildMemberDic.TryGetValue(id, out member);
            if (member == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildMember", id));
            }
            return member;
        }

        /// <summary>
        /// Lazy lookup in mGuildQualifictionDic; the type and table names are used exactly as
        /// spelled here.
        /// </summary>
        public GuildQualifiction getGuildQualifiction(int id)
        {
            GuildQualifiction qualifiction = null;
            if (mGuildQualifictionDic.Count == 0)
            {
                this.LoadGuildQualifiction();
            }
            mGuildQualifictionDic.TryGetValue(id, out qualifiction);
            if (qualifiction == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in GuildQualifiction", id));
            }
            return qualifiction;
        }

        /// <summary>
        /// Hero and HeroBase are kept in separate dictionaries with separate loaders, so this call
        /// never loads mHeroBaseDic.
        /// </summary>
        public Hero getHero(int id)
        {
            Hero hero = null;
            if (mHeroDic.Count == 0)
            {
                this.LoadHero();
            }
            // Leaves hero null when id is absent, which the next check turns into a warning.
            mHeroDic.TryGetValue(id, out hero);
            if (hero == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Hero", id));
            }
            return hero;
        }
        
        /// <summary>
        /// Returns the HeroBase entry for id, loading that table first if it is empty.
        /// </summary>
        public HeroBase getHeroBase(int id)
        {
            HeroBase heroBase = null;
            if (mHeroBaseDic.Count == 0)
            {
                this.LoadHeroBase();
            }
            mHeroBaseDic.TryGetValue(id, out heroBase);
            if (heroBase == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroBase", id));
            }
            return heroBase;
        }

        /// <summary>
        /// Lookup for HeroEvolution. HeroEvolutionColor below has its own table and is not loaded
        /// by this call.
        /// </summary>
        public HeroEvolution getHeroEvolution(int id)
        {
            HeroEvolution evolution = null;
            if (mHeroEvolutionDic.Count == 0)
            {
                this.LoadHeroEvolution();
            }
            mHeroEvolutionDic.TryGetValue(id, out evolution);
            if (evolution == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroEvolution", id));
            }
            return evolution;
        }

        /// <summary>
        /// Same steps for HeroEvolutionColor against mHeroEvolutionColorDic.
        /// </summary>
        public HeroEvolutionColor getHeroEvolutionColor(int id)
        {
            HeroEvolutionColor color = null;
            if (mHeroEvolutionColorDic.Count == 0)
            {
                this.LoadHeroEvolutionColor();
            }
            mHeroEvolutionColorDic.TryGetValue(id, out color);
            if (color == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroEvolutionColor", id));
            }
            return color;
        }

        /// <summary>
        /// Lazy lookup for HeroExp; null comes back whenever the id has no entry.
        /// </summary>
        public HeroExp getHeroExp(int id)
        {
            HeroExp exp = null;
            if (mHeroExpDic.Count == 0)
            {
                this.LoadHeroExp();
            }
            mHeroExpDic.TryGetValue(id, out exp);
            if (exp == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroExp", id));
            }
            return exp;
        }

        /// <summary>
        /// Returns the HeroFetters entry for id or logs and returns null.
        /// </summary>
        public HeroFetters getHeroFetters(int id)
        {
            HeroFetters fetters = null;
            if (mHeroFettersDic.Count == 0)
            {
                this.LoadHeroFetters();
            }
            mHeroFettersDic.TryGetValue(id, out fetters);
            if (fetters == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroFetters", id));
            }
            return fetters;
        }

        /// <summary>
        /// First of four HeroGift getters; each checks and loads only its own dictionary.
        /// </summary>
        public HeroGift getHeroGift(int id)
        {
            HeroGift gift = null;
            if (mHeroGiftDic.Count == 0)
            {
                this.LoadHeroGift();
            }
            mHeroGiftDic.TryGetValue(id, out gift);
            if (gift == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroGift", id));
            }
            return gift;
        }
        /// <summary>
        /// Lookup for HeroGiftCost, loading mHeroGiftCostDic when it has no entries.
        /// </summary>
        public HeroGiftCost getHeroGiftCost(int id)
        {
            HeroGiftCost cost = null;
            if (mHeroGiftCostDic.Count == 0)
            {
                this.LoadHeroGiftCost();
            }
            mHeroGiftCostDic.TryGetValue(id, out cost);
            if (cost == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroGiftCost", id));
            }
            return cost;
        }

        /// <summary>
        /// Same pattern for HeroGiftProp.
        /// </summary>
        public HeroGiftProp getHeroGiftProp(int id)
        {
            HeroGiftProp prop = null;
            if (mHeroGiftPropDic.Count == 0)
            {
                this.LoadHeroGiftProp();
            }
            mHeroGiftPropDic.TryGetValue(id, out prop);
            if (prop == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroGiftProp", id));
            }
            return prop;
        }

        /// <summary>
        /// Returns the HeroGiftSkill entry for id, or null with a warning naming HeroGiftSkill.
        /// </summary>
        public HeroGiftSkill getHeroGiftSkill(int id)
        {
            HeroGiftSkill skill = null;
            if (mHeroGiftSkillDic.Count == 0)
            {
                this.LoadHeroGiftSkill();
            }
            mHeroGiftSkillDic.TryGetValue(id, out skill);
            if (skill == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroGiftSkill", id));
            }
            return skill;
        }

        /// <summary>
        /// Lazy lookup in mHeroLabelDic.
        /// </summary>
        public HeroLabel getHeroLabel(int id)
        {
            HeroLabel label = null;
            if (mHeroLabelDic.Count == 0)
            {
                this.LoadHeroLabel();
            }
            mHeroLabelDic.TryGetValue(id, out label);
            if (label == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroLabel", id));
            }
            return label;
        }

        /// <summary>
        /// HeroRecycle and HeroStarRecycle below are separate tables with separate loaders.
        /// </summary>
        public HeroRecycle getHeroRecycle(int id)
        {
            HeroRecycle recycle = null;
            if (mHeroRecycleDic.Count == 0)
            {
                this.LoadHeroRecycle();
            }
            mHeroRecycleDic.TryGetValue(id, out recycle);
            if (recycle == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroRecycle", id));
            }
            return recycle;
        }

        /// <summary>
        /// Returns the HeroSkin entry for id, loading the table on first use.
        /// </summary>
        public HeroSkin getHeroSkin(int id)
        {
            HeroSkin skin = null;
            if (mHeroSkinDic.Count == 0)
            {
                this.LoadHeroSkin();
            }
            mHeroSkinDic.TryGetValue(id, out skin);
            if (skin == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroSkin", id));
            }
            return skin;
        }

        /// <summary>
        /// HeroSoul and HeroSoulSec each keep their own dictionary; this call touches only
        /// mHeroSoulDic.
        /// </summary>
        public HeroSoul getHeroSoul(int id)
        {
            HeroSoul soul = null;
            if (mHeroSoulDic.Count == 0)
            {
                this.LoadHeroSoul();
            }
            mHeroSoulDic.TryGetValue(id, out soul);
            if (soul == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroSoul", id));
            }
            return soul;
        }

        /// <summary>
        /// Same steps for HeroSoulSec.
        /// </summary>
        public HeroSoulSec getHeroSoulSec(int id)
        {
            HeroSoulSec sec = null;
            if (mHeroSoulSecDic.Count == 0)
            {
                this.LoadHeroSoulSec();
            }
            mHeroSoulSecDic.TryGetValue(id, out sec);
            if (sec == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroSoulSec", id));
            }
            return sec;
        }
        
        /// <summary>
        /// Lazy lookup for HeroStar; a miss logs the id and returns null.
        /// </summary>
        public HeroStar getHeroStar(int id)
        {
            HeroStar star = null;
            if (mHeroStarDic.Count == 0)
            {
                this.LoadHeroStar();
            }
            mHeroStarDic.TryGetValue(id, out star);
            if (star == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroStar", id));
            }
            return star;
        }

        /// <summary>
        /// Returns the HeroStarRecycle entry for id.
        /// </summary>
        public HeroStarRecycle getHeroStarRecycle(int id)
        {
            HeroStarRecycle recycle = null;
            if (mHeroStarRecycleDic.Count == 0)
            {
                this.LoadHeroStarRecycle();
            }
            mHeroStarRecycleDic.TryGetValue(id, out recycle);
            if (recycle == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in HeroStarRecycle", id));
            }
            return recycle;
        }

        /// <summary>
        /// Lookup for Introduce, following the same load-if-empty then TryGetValue steps.
        /// </summary>
        public Introduce getIntroduce(int id)
        {
            Introduce introduce = null;
            if (mIntroduceDic.Count == 0)
            {
                this.LoadIntroduce();
            }
            mIntroduceDic.TryGetValue(id, out introduce);
            if (introduce == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Introduce", id));
            }
            return introduce;
        }

        /// <summary>
        /// Returns the Item entry for id. Callers that dereference the result without a null check
        /// will fail on a missing id, since only a warning is logged here.
        /// </summary>
        public Item getItem(int id)
        {
            Item item = null;
            if (mItemDic.Count == 0)
            {
                this.LoadItem();
            }
            mItemDic.TryGetValue(id, out item);
            if (item == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Item", id));
            }
            return item;
        }

        /// <summary>
        /// Lazy lookup in mKickOutReasonDic.
        /// </summary>
        public KickOutReason getKickOutReason(int id)
        {
            KickOutReason reason = null;
            if (mKickOutReasonDic.Count == 0)
            {
                this.LoadKickOutReason();
            }
            mKickOutReasonDic.TryGetValue(id, out reason);
            if (reason == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in KickOutReason", id));
            }
            return reason;
        }

        /// <summary>
        /// Keyed by string rather than int. The id is passed to TryGetValue unchanged, so it must
        /// match the stored key exactly as the dictionary compares keys.
        /// </summary>
        public Language getLanguage(string id)
        {
            Language language = null;
            if (mLanguageDic.Count == 0)
            {
                // LoadLanguage fills only mLanguageDic; the per-language tables below load
                // separately through their own getters.
                this.LoadLanguage();
            }
            mLanguageDic.TryGetValue(id, out language);
            if (language == null)
            {
                // The id string goes into the message as it is; for example, id "title" logs "Not
                // find id = title  in Language".
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Language", id));
            }
            return language;
        }
        
        /// <summary>
        /// Each language variant has its own dictionary and loader, so this call loads only
        /// LanguageCN and leaves the other language tables empty until their own getters run.
        /// </summary>
        public LanguageCN getLanguageCN(string id)
        {
            LanguageCN language = null;
            if (mLanguageCNDic.Count == 0)
            {
                this.LoadLanguageCN();
            }
            mLanguageCNDic.TryGetValue(id, out language);
            if (language == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LanguageCN", id));
            }
            return language;
        }

        /// <summary>
        /// Same string-keyed lookup for LanguageEN.
        /// </summary>
        public LanguageEN getLanguageEN(string id)
        {
            LanguageEN language = null;
            if (mLanguageENDic.Count == 0)
            {
                this.LoadLanguageEN();
            }
            mLanguageENDic.TryGetValue(id, out language);
            if (language == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LanguageEN", id));
            }
            return language;
        }

        /// <summary>
        /// String-keyed lookup for LanguageJP, loaded only on a call that finds the dictionary
        /// empty.
        /// </summary>
        public LanguageJP getLanguageJP(string id)
        {
            LanguageJP language = null;
            if (mLanguageJPDic.Count == 0)
            {
                this.LoadLanguageJP();
            }
            mLanguageJPDic.TryGetValue(id, out language);
            if (language == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LanguageJP", id));
            }
            return language;
        }

        /// <summary>
        /// Same steps for LanguageKR.
        /// </summary>
        public LanguageKR getLanguageKR(string id)
        {
            LanguageKR language = null;
            if (mLanguageKRDic.Count == 0)
            {
                this.LoadLanguageKR();
            }
            mLanguageKRDic.TryGetValue(id, out language);
            if (language == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LanguageKR", id));
            }
            return language;
        }

        /// <summary>
        /// String-keyed lookup for LanguageTA.
        /// </summary>
        public LanguageTA getLanguageTA(string id)
        {
            LanguageTA language = null;
            if (mLanguageTADic.Count == 0)
            {
                this.LoadLanguageTA();
            }
            mLanguageTADic.TryGetValue(id, out language);
            if (language == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LanguageTA", id));
            }
            return language;
        }

        /// <summary>
        /// Last of the per-language getters; the lookup is on mLanguageVTDic only.
        /// </summary>
        public LanguageVT getLanguageVT(string id)
        {
            LanguageVT language = null;
            if (mLanguageVTDic.Count == 0)
            {
                this.LoadLanguageVT();
            }
            mLanguageVTDic.TryGetValue(id, out language);
            if (language == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LanguageVT", id));
            }
            return language;
        }
        
        /// <summary>
        /// Returns the LastName entry for id; the int key is used as given, with no range check.
        /// </summary>
        public LastName getLastName(int id)
        {
            LastName name = null;
            if (mLastNameDic.Count == 0)
            {
                this.LoadLastName();
            }
            mLastNameDic.TryGetValue(id, out name);
            if (name == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LastName", id));
            }
            return name;
        }

        /// <summary>
        /// Lazy lookup for LegendRecruitRank.
        /// </summary>
        public LegendRecruitRank getLegendRecruitRank(int id)
        {
            LegendRecruitRank rank = null;
            if (mLegendRecruitRankDic.Count == 0)
            {
                this.LoadLegendRecruitRank();
            }
            mLegendRecruitRankDic.TryGetValue(id, out rank);
            if (rank == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LegendRecruitRank", id));
            }
            return rank;
        }

        /// <summary>
        /// Same pattern for LegendRecruitTimes, with a separate table from LegendRecruitRank.
        /// </summary>
        public LegendRecruitTimes getLegendRecruitTimes(int id)
        {
            LegendRecruitTimes times = null;
            if (mLegendRecruitTimesDic.Count == 0)
            {
                this.LoadLegendRecruitTimes();
            }
            mLegendRecruitTimesDic.TryGetValue(id, out times);
            if (times == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LegendRecruitTimes", id));
            }
            return times;
        }

        /// <summary>
        /// Returns the LevelUpReward entry for id, or null with a warning.
        /// </summary>
        public LevelUpReward getLevelUpReward(int id)
        {
            LevelUpReward reward = null;
            if (mLevelUpRewardDic.Count == 0)
            {
                this.LoadLevelUpReward();
            }
            mLevelUpRewardDic.TryGetValue(id, out reward);
            if (reward == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LevelUpReward", id));
            }
            return reward;
        }

        /// <summary>
        /// Lookup for LoadingHero. It is unrelated to getHero in this code and uses its own
        /// dictionary.
        /// </summary>
        public LoadingHero getLoadingHero(int id)
        {
            LoadingHero hero = null;
            if (mLoadingHeroDic.Count == 0)
            {
                this.LoadLoadingHero();
            }
            mLoadingHeroDic.TryGetValue(id, out hero);
            if (hero == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LoadingHero", id));
            }
            return hero;
        }

        /// <summary>
        /// Lazy lookup in mLoadingTipsDic.
        /// </summary>
        public LoadingTips getLoadingTips(int id)
        {
            LoadingTips tips = null;
            if (mLoadingTipsDic.Count == 0)
            {
                this.LoadLoadingTips();
            }
            mLoadingTipsDic.TryGetValue(id, out tips);
            if (tips == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LoadingTips", id));
            }
            return tips;
        }

        /// <summary>
        /// Returns the LoginActReward entry for id.
        /// </summary>
        public LoginActReward getLoginActReward(int id)
        {
            LoginActReward reward = null;
            if (mLoginActRewardDic.Count == 0)
            {
                this.LoadLoginActReward();
            }
            mLoginActRewardDic.TryGetValue(id, out reward);
            if (reward == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LoginActReward", id));
            }
            return reward;
        }

        /// <summary>
        /// LoginLottery and LoginLotteryBase below are loaded independently, each on its own first
        /// call.
        /// </summary>
        public LoginLottery getLoginLottery(int id)
        {
            LoginLottery lottery = null;
            if (mLoginLotteryDic.Count == 0)
            {
                this.LoadLoginLottery();
            }
            mLoginLotteryDic.TryGetValue(id, out lottery);
            if (lottery == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LoginLottery", id));
            }
            return lottery;
        }

        /// <summary>
        /// Same steps for LoginLotteryBase.
        /// </summary>
        public LoginLotteryBase getLoginLotteryBase(int id)
        {
            LoginLotteryBase loginLotteryBase = null;
            if (mLoginLotteryBaseDic.Count == 0)
            {
                this.LoadLoginLotteryBase();
            }
            mLoginLotteryBaseDic.TryGetValue(id, out loginLotteryBase);
            if (loginLotteryBase == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LoginLotteryBase", id));
            }
            return loginLotteryBase;
        }

        /// <summary>
        /// Lookup for Lottery; it loads only mLotteryDic, not the login lottery tables.
        /// </summary>
        public Lottery getLottery(int id)
        {
            Lottery lottery = null;
            if (mLotteryDic.Count == 0)
            {
                this.LoadLottery();
            }
            mLotteryDic.TryGetValue(id, out lottery);
            if (lottery == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Lottery", id));
            }
            return lottery;
        }
        
        /// <summary>
        /// Returns the LotteryBase entry for id, loading that table first if it is empty.
        /// </summary>
        public LotteryBase getLotteryBase(int id)
        {
            LotteryBase lotteryBase = null;
            if (mLotteryBaseDic.Count == 0)
            {
                this.LoadLotteryBase();
            }
            mLotteryBaseDic.TryGetValue(id, out lotteryBase);
            if (lotteryBase == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LotteryBase", id));
            }
            return lotteryBase;
        }

        /// <summary>
        /// Lazy lookup for LuckyTurntable.
        /// </summary>
        public LuckyTurntable getLuckyTurntable(int id)
        {
            LuckyTurntable turntable = null;
            if (mLuckyTurntableDic.Count == 0)
            {
                this.LoadLuckyTurntable();
            }
            mLuckyTurntableDic.TryGetValue(id, out turntable);
            if (turntable == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LuckyTurntable", id));
            }
            return turntable;
        }

        /// <summary>
        /// Same pattern for LuckyTurntableBase, with its own dictionary.
        /// </summary>
        public LuckyTurntableBase getLuckyTurntableBase(int id)
        {
            LuckyTurntableBase luckyTurntableBase = null;
            if (mLuckyTurntableBaseDic.Count == 0)
            {
                this.LoadLuckyTurntableBase();
            }
            mLuckyTurntableBaseDic.TryGetValue(id, out luckyTurntableBase);
            if (luckyTurntableBase == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in LuckyTurntableBase", id));
            }
            return luckyTurntableBase;
        }

        /// <summary>
        /// Returns the MaleFirstName entry for id; a miss logs and returns null.
        /// </summary>
        public MaleFirstName getMaleFirstName(int id)
        {
            MaleFirstName name = null;
            if (mMaleFirstNameDic.Count == 0)
            {
                this.LoadMaleFirstName();
            }
            mMaleFirstNameDic.TryGetValue(id, out name);
            if (name == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MaleFirstName", id));
            }
            return name;
        }

        /// <summary>
        /// First of four Mine getters; each loads only its own table.
        /// </summary>
        public MineBase getMineBase(int id)
        {
            MineBase mineBase = null;
            if (mMineBaseDic.Count == 0)
            {
                this.LoadMineBase();
            }
            mMineBaseDic.TryGetValue(id, out mineBase);
            if (mineBase == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MineBase", id));
            }
            return mineBase;
        }

        /// <summary>
        /// Lookup for MineProduction.
        /// </summary>
        public MineProduction getMineProduction(int id)
        {
            MineProduction production = null;
            if (mMineProductionDic.Count == 0)
            {
                this.LoadMineProduction();
            }
            mMineProductionDic.TryGetValue(id, out production);
            if (production == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MineProduction", id));
            }
            return production;
        }

        /// <summary>
        /// Same steps for MineSpeed.
        /// </summary>
        public MineSpeed getMineSpeed(int id)
        {
            MineSpeed speed = null;
            if (mMineSpeedDic.Count == 0)
            {
                this.LoadMineSpeed();
            }
            mMineSpeedDic.TryGetValue(id, out speed);
            if (speed == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MineSpeed", id));
            }
            return speed;
        }

        /// <summary>
        /// Returns the MineUnlock entry for id.
        /// </summary>
        public MineUnlock getMineUnlock(int id)
        {
            MineUnlock unlock = null;
            if (mMineUnlockDic.Count == 0)
            {
                this.LoadMineUnlock();
            }
            mMineUnlockDic.TryGetValue(id, out unlock);
            if (unlock == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MineUnlock", id));
            }
            return unlock;
        }

        /// <summary>
        /// String-keyed like the Language getters; the id must match a stored ModelSound key
        /// exactly.
        /// </summary>
        public ModelSound getModelSound(string id)
        {
            ModelSound sound = null;
            if (mModelSoundDic.Count == 0)
            {
                this.LoadModelSound();
            }
            mModelSoundDic.TryGetValue(id, out sound);
            if (sound == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in ModelSound", id));
            }
            return sound;
        }
        
        /// <summary>
        /// Lazy lookup for MonsterBase; MonsterProperty and MonsterStrength below have their own
        /// tables.
        /// </summary>
        public MonsterBase getMonsterBase(int id)
        {
            MonsterBase monsterBase = null;
            if (mMonsterBaseDic.Count == 0)
            {
                this.LoadMonsterBase();
            }
            mMonsterBaseDic.TryGetValue(id, out monsterBase);
            if (monsterBase == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MonsterBase", id));
            }
            return monsterBase;
        }

        /// <summary>
        /// Returns the MonsterProperty entry for id.
        /// </summary>
        public MonsterProperty getMonsterProperty(int id)
        {
            MonsterProperty property = null;
            if (mMonsterPropertyDic.Count == 0)
            {
                this.LoadMonsterProperty();
            }
            mMonsterPropertyDic.TryGetValue(id, out property);
            if (property == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MonsterProperty", id));
            }
            return property;
        }

        /// <summary>
        /// Same pattern for MonsterStrength.
        /// </summary>
        public MonsterStrength getMonsterStrength(int id)
        {
            MonsterStrength strength = null;
            if (mMonsterStrengthDic.Count == 0)
            {
                this.LoadMonsterStrength();
            }
            mMonsterStrengthDic.TryGetValue(id, out strength);
            if (strength == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MonsterStrength", id));
            }
            return strength;
        }

        /// <summary>
        /// Lookup for Mounts, loading mMountsDic on a call that finds it empty.
        /// </summary>
        public Mounts getMounts(int id)
        {
            Mounts mounts = null;
            if (mMountsDic.Count == 0)
            {
                this.LoadMounts();
            }
            mMountsDic.TryGetValue(id, out mounts);
            if (mounts == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Mounts", id));
            }
            return mounts;
        }

        /// <summary>
        /// MountsEquip and MountsEquipment are separate tables with separate loaders; this one
        /// reads mMountsEquipDic.
        /// </summary>
        public MountsEquip getMountsEquip(int id)
        {
            MountsEquip equip = null;
            if (mMountsEquipDic.Count == 0)
            {
                this.LoadMountsEquip();
            }
            mMountsEquipDic.TryGetValue(id, out equip);
            if (equip == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MountsEquip", id));
            }
            return equip;
        }

        /// <summary>
        /// Same steps for MountsEquipment against mMountsEquipmentDic.
        /// </summary>
        public MountsEquipment getMountsEquipment(int id)
        {
            MountsEquipment equipment = null;
            if (mMountsEquipmentDic.Count == 0)
            {
                this.LoadMountsEquipment();
            }
            mMountsEquipmentDic.TryGetValue(id, out equipment);
            if (equipment == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MountsEquipment", id));
            }
            return equipment;
        }

        /// <summary>
        /// Returns the MountsStar entry for id.
        /// </summary>
        public MountsStar getMountsStar(int id)
        {
            MountsStar star = null;
            if (mMountsStarDic.Count == 0)
            {
                this.LoadMountsStar();
            }
            mMountsStarDic.TryGetValue(id, out star);
            if (star == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MountsStar", id));
            }
            return star;
        }

        /// <summary>
        /// Lazy lookup for MountsTrain.
        /// </summary>
        public MountsTrain getMountsTrain(int id)
        {
            MountsTrain train = null;
            if (mMountsTrainDic.Count == 0)
            {
                this.LoadMountsTrain();
            }
            mMountsTrainDic.TryGetValue(id, out train);
            if (train == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MountsTrain", id));
            }
            return train;
        }

        /// <summary>
        /// Returns the Mysticshop entry for id, or null with a warning.
        /// </summary>
        public Mysticshop getMysticshop(int id)
        {
            Mysticshop shop = null;
            if (mMysticshopDic.Count == 0)
            {
                this.LoadMysticshop();
            }
            mMysticshopDic.TryGetValue(id, out shop);
            if (shop == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Mysticshop", id));
            }
            return shop;
        }

        /// <summary>
        /// Same pattern for MysticshopRefreshCost, with its own dictionary.
        /// </summary>
        public MysticshopRefreshCost getMysticshopRefreshCost(int id)
        {
            MysticshopRefreshCost cost = null;
            if (mMysticshopRefreshCostDic.Count == 0)
            {
                this.LoadMysticshopRefreshCost();
            }
            mMysticshopRefreshCostDic.TryGetValue(id, out cost);
            if (cost == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in MysticshopRefreshCost", id));
            }
            return cost;
        }

        /// <summary>
        /// Lookup for NPC; a missing id logs "Not find id = N  in NPC" with N replaced by the id.
        /// </summary>
        public NPC getNPC(int id)
        {
            NPC npc = null;
            if (mNPCDic.Count == 0)
            {
                this.LoadNPC();
            }
            mNPCDic.TryGetValue(id, out npc);
            if (npc == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in NPC", id));
            }
            return npc;
        }

        /// <summary>
        /// Last getter here: Office follows the same load-if-empty, look up, warn on null and
        /// return steps.
        /// </summary>
        public Office getOffice(int id)
        {
            Office office = null;
            if (mOfficeDic.Count == 0)
            {
                this.LoadOffice();
            }
            mOfficeDic.TryGetValue(id, out office);
            if (office == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("Not find id = {0}  in Office", id));
            }
            return office;
        }
    }
}
