/*
 * Loads configuration tables whose names run from GuildChapterFight to LoginLottery into per-table
 * dictionaries on DBStore, with one public loader method per table. Every loader follows the same
 * steps: it clears its dictionary, then the shared loadFromXML flag picks the source. When the
 * flag is set, the loader passes a path built from dbPath and the table name to LoadCommon.
 * Otherwise it uses the matching list held in dbStoreList, calls LoadXMLData for it only when that
 * list is null or empty, and builds the dictionary from it with GenDicFromList. Most tables use
 * int keys, while the Language tables use string keys.
 */
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

namespace SanGuo.DB
{
    public partial class DBStore
    {
		/// <summary>
		/// Fills mGuildChapterFightDic with int keys from the GuildChapterFight table. Its bool
		/// result is the value returned by LoadCommon or GenDicFromList, passed to the caller
		/// unchanged.
		/// </summary>
		public bool LoadGuildChapterFight()
        {	 
			// Appends the table name to dbPath with no extension or separator added here. For
			// example, a dbPath of "Data/" gives "Data/GuildChapterFight". Only the loadFromXML
			// branch reads this path.
			string fileName = dbPath + "GuildChapterFight";
			// Clearing first means a repeated call rebuilds the dictionary rather than adding to
			// what an earlier call left in it. Both branches then fill this same emptied
			// dictionary.
			mGuildChapterFightDic.Clear();

			// The shared loadFromXML flag picks the source for every loader in this class, so all
			// tables in one run come through the same branch.
			if (loadFromXML)
            {	     
				// The typeof argument names the same class as the second generic argument.
				// Changing one without the other hands the helper two different row types.
				return LoadCommon<int, GuildChapterFight>(fileName, mGuildChapterFightDic, dbStoreList.listGuildChapterFight, typeof(GuildChapterFight));
            }
			else
            {
				// The null test comes first, so Count is never read on a null list. A list that
				// already holds rows is reused as it is and not loaded again.
				if(dbStoreList.listGuildChapterFight == null || dbStoreList.listGuildChapterFight.Count == 0)
				{
					// Passes the bare table name rather than fileName, so this call does not go
					// through dbPath.
					LoadXMLData<GuildChapterFight>("GuildChapterFight",dbStoreList.listGuildChapterFight);
				}
				// Runs whether or not LoadXMLData was called just before. If the list is still
				// empty, GenDicFromList receives zero rows and its result becomes the return
				// value.
				return GenDicFromList<int, GuildChapterFight>(mGuildChapterFightDic, dbStoreList.listGuildChapterFight , typeof(GuildChapterFight));
			}
        } 
		
		/// <summary>
		/// Same two-branch flow, filling mGuildDungeonDic with int keys from the GuildDungeon
		/// table.
		/// </summary>
		public bool LoadGuildDungeon()
        {	 
			string fileName = dbPath + "GuildDungeon";
			mGuildDungeonDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildDungeon>(fileName, mGuildDungeonDic, dbStoreList.listGuildDungeon, typeof(GuildDungeon));
            }
			else
            {
				// When listGuildDungeon already has rows from an earlier call, LoadXMLData is
				// skipped, so a second call rebuilds the dictionary from those same rows.
				if(dbStoreList.listGuildDungeon == null || dbStoreList.listGuildDungeon.Count == 0)
				{
					LoadXMLData<GuildDungeon>("GuildDungeon",dbStoreList.listGuildDungeon);
				}
				return GenDicFromList<int, GuildDungeon>(mGuildDungeonDic, dbStoreList.listGuildDungeon , typeof(GuildDungeon));
			}
        } 
		
		/// <summary>
		/// Loads the GuildDungeonAward table into mGuildDungeonAwardDic, keyed by int.
		/// </summary>
		public bool LoadGuildDungeonAward()
        {	 
			string fileName = dbPath + "GuildDungeonAward";
			mGuildDungeonAwardDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildDungeonAward>(fileName, mGuildDungeonAwardDic, dbStoreList.listGuildDungeonAward, typeof(GuildDungeonAward));
            }
			else
            {
				// An empty list counts the same as a missing one here: both cases lead to the
				// LoadXMLData call.
				if(dbStoreList.listGuildDungeonAward == null || dbStoreList.listGuildDungeonAward.Count == 0)
				{
					LoadXMLData<GuildDungeonAward>("GuildDungeonAward",dbStoreList.listGuildDungeonAward);
				}
				return GenDicFromList<int, GuildDungeonAward>(mGuildDungeonAwardDic, dbStoreList.listGuildDungeonAward , typeof(GuildDungeonAward));
			}
        } 
		
		/// <summary>
		/// Loads the GuildDungeonBoss table into mGuildDungeonBossDic with int keys.
		/// </summary>
		public bool LoadGuildDungeonBoss()
        {	 
			string fileName = dbPath + "GuildDungeonBoss";
			// Runs before the source check, so even when LoadCommon returns false the dictionary
			// no longer holds rows from the previous load.
			mGuildDungeonBossDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildDungeonBoss>(fileName, mGuildDungeonBossDic, dbStoreList.listGuildDungeonBoss, typeof(GuildDungeonBoss));
            }
			else
            {
				if(dbStoreList.listGuildDungeonBoss == null || dbStoreList.listGuildDungeonBoss.Count == 0)
				{
					LoadXMLData<GuildDungeonBoss>("GuildDungeonBoss",dbStoreList.listGuildDungeonBoss);
				}
				return GenDicFromList<int, GuildDungeonBoss>(mGuildDungeonBossDic, dbStoreList.listGuildDungeonBoss , typeof(GuildDungeonBoss));
			}
        } 
		
		/// <summary>
		/// Loads the GuildDungeonSpot table into mGuildDungeonSpotDic with int keys.
		/// </summary>
		public bool LoadGuildDungeonSpot()
        {	 
			string fileName = dbPath + "GuildDungeonSpot";
			mGuildDungeonSpotDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildDungeonSpot>(fileName, mGuildDungeonSpotDic, dbStoreList.listGuildDungeonSpot, typeof(GuildDungeonSpot));
            }
			else
            {
				if(dbStoreList.listGuildDungeonSpot == null || dbStoreList.listGuildDungeonSpot.Count == 0)
				{
					LoadXMLData<GuildDungeonSpot>("GuildDungeonSpot",dbStoreList.listGuildDungeonSpot);
				}
				// The dictionary is built from listGuildDungeonSpot, the same list the check above
				// inspected, so rows loaded into it just before are included.
				return GenDicFromList<int, GuildDungeonSpot>(mGuildDungeonSpotDic, dbStoreList.listGuildDungeonSpot , typeof(GuildDungeonSpot));
			}
        } 
		
		/// <summary>
		/// Loads the GuildFlag table into mGuildFlagDic with int keys.
		/// </summary>
		public bool LoadGuildFlag()
        {	 
			string fileName = dbPath + "GuildFlag";
			mGuildFlagDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildFlag>(fileName, mGuildFlagDic, dbStoreList.listGuildFlag, typeof(GuildFlag));
            }
			else
            {
				if(dbStoreList.listGuildFlag == null || dbStoreList.listGuildFlag.Count == 0)
				{
					LoadXMLData<GuildFlag>("GuildFlag",dbStoreList.listGuildFlag);
				}
				return GenDicFromList<int, GuildFlag>(mGuildFlagDic, dbStoreList.listGuildFlag , typeof(GuildFlag));
			}
        } 
		
		/// <summary>
		/// Loads the GuildFlagLv table into mGuildFlagLvDic with int keys. This table and GuildFlag
		/// have separate dictionaries and lists and are loaded by separate calls.
		/// </summary>
		public bool LoadGuildFlagLv()
        {	 
			string fileName = dbPath + "GuildFlagLv";
			mGuildFlagLvDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildFlagLv>(fileName, mGuildFlagLvDic, dbStoreList.listGuildFlagLv, typeof(GuildFlagLv));
            }
			else
            {
				if(dbStoreList.listGuildFlagLv == null || dbStoreList.listGuildFlagLv.Count == 0)
				{
					LoadXMLData<GuildFlagLv>("GuildFlagLv",dbStoreList.listGuildFlagLv);
				}
				return GenDicFromList<int, GuildFlagLv>(mGuildFlagLvDic, dbStoreList.listGuildFlagLv , typeof(GuildFlagLv));
			}
        } 
		
		/// <summary>
		/// Loads the GuildLog table into mGuildLogDic with int keys.
		/// </summary>
		public bool LoadGuildLog()
        {	 
			string fileName = dbPath + "GuildLog";
			// The clear affects only mGuildLogDic. dbStoreList.listGuildLog is left as it is,
			// which lets the list branch reuse it.
			mGuildLogDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildLog>(fileName, mGuildLogDic, dbStoreList.listGuildLog, typeof(GuildLog));
            }
			else
            {
				if(dbStoreList.listGuildLog == null || dbStoreList.listGuildLog.Count == 0)
				{
					LoadXMLData<GuildLog>("GuildLog",dbStoreList.listGuildLog);
				}
				return GenDicFromList<int, GuildLog>(mGuildLogDic, dbStoreList.listGuildLog , typeof(GuildLog));
			}
        } 
		
		/// <summary>
		/// Loads the GuildLv table into mGuildLvDic with int keys.
		/// </summary>
		public bool LoadGuildLv()
        {	 
			string fileName = dbPath + "GuildLv";
			mGuildLvDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildLv>(fileName, mGuildLvDic, dbStoreList.listGuildLv, typeof(GuildLv));
            }
			else
            {
				if(dbStoreList.listGuildLv == null || dbStoreList.listGuildLv.Count == 0)
				{
					LoadXMLData<GuildLv>("GuildLv",dbStoreList.listGuildLv);
				}
				return GenDicFromList<int, GuildLv>(mGuildLvDic, dbStoreList.listGuildLv , typeof(GuildLv));
			}
        } 
		
		/// <summary>
		/// Loads the GuildMember table into mGuildMemberDic with int keys.
		/// </summary>
		public bool LoadGuildMember()
        {	 
			string fileName = dbPath + "GuildMember";
			mGuildMemberDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildMember>(fileName, mGuildMemberDic, dbStoreList.listGuildMember, typeof(GuildMember));
            }
			else
            {
				if(dbStoreList.listGuildMember == null || dbStoreList.listGuildMember.Count == 0)
				{
					LoadXMLData<GuildMember>("GuildMember",dbStoreList.listGuildMember);
				}
				return GenDicFromList<int, GuildMember>(mGuildMemberDic, dbStoreList.listGuildMember , typeof(GuildMember));
			}
        } 
		
		/// <summary>
		/// Loads the table spelled GuildQualifiction. The same spelling is used for the type, the
		/// dictionary, the list and the string passed to LoadXMLData, so a rename has to change all
		/// of them together.
		/// </summary>
		public bool LoadGuildQualifiction()
        {	 
			string fileName = dbPath + "GuildQualifiction";
			mGuildQualifictionDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, GuildQualifiction>(fileName, mGuildQualifictionDic, dbStoreList.listGuildQualifiction, typeof(GuildQualifiction));
            }
			else
            {
				if(dbStoreList.listGuildQualifiction == null || dbStoreList.listGuildQualifiction.Count == 0)
				{
					// This string must match the spelling in the type name for the lookup to reach
					// the same table.
					LoadXMLData<GuildQualifiction>("GuildQualifiction",dbStoreList.listGuildQualifiction);
				}
				return GenDicFromList<int, GuildQualifiction>(mGuildQualifictionDic, dbStoreList.listGuildQualifiction , typeof(GuildQualifiction));
			}
        } 
		
		/// <summary>
		/// Loads the Hero table into mHeroDic with int keys. HeroBase and the other Hero tables
		/// below are loaded by their own calls into their own dictionaries.
		/// </summary>
		public bool LoadHero()
        {	 
			string fileName = dbPath + "Hero";
			mHeroDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, Hero>(fileName, mHeroDic, dbStoreList.listHero, typeof(Hero));
            }
			else
            {
				if(dbStoreList.listHero == null || dbStoreList.listHero.Count == 0)
				{
					LoadXMLData<Hero>("Hero",dbStoreList.listHero);
				}
				return GenDicFromList<int, Hero>(mHeroDic, dbStoreList.listHero , typeof(Hero));
			}
        } 
		
		/// <summary>
		/// Loads the HeroBase table into mHeroBaseDic with int keys.
		/// </summary>
		public bool LoadHeroBase()
        {	 
			string fileName = dbPath + "HeroBase";
			mHeroBaseDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroBase>(fileName, mHeroBaseDic, dbStoreList.listHeroBase, typeof(HeroBase));
            }
			else
            {
				if(dbStoreList.listHeroBase == null || dbStoreList.listHeroBase.Count == 0)
				{
					LoadXMLData<HeroBase>("HeroBase",dbStoreList.listHeroBase);
				}
				return GenDicFromList<int, HeroBase>(mHeroBaseDic, dbStoreList.listHeroBase , typeof(HeroBase));
			}
        } 
		
		/// <summary>
		/// Loads the HeroEvolution table into mHeroEvolutionDic with int keys.
		/// </summary>
		public bool LoadHeroEvolution()
        {	 
			string fileName = dbPath + "HeroEvolution";
			mHeroEvolutionDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroEvolution>(fileName, mHeroEvolutionDic, dbStoreList.listHeroEvolution, typeof(HeroEvolution));
            }
			else
            {
				if(dbStoreList.listHeroEvolution == null || dbStoreList.listHeroEvolution.Count == 0)
				{
					LoadXMLData<HeroEvolution>("HeroEvolution",dbStoreList.listHeroEvolution);
				}
				return GenDicFromList<int, HeroEvolution>(mHeroEvolutionDic, dbStoreList.listHeroEvolution , typeof(HeroEvolution));
			}
        } 
		
		/// <summary>
		/// Loads the HeroEvolutionColor table into mHeroEvolutionColorDic with int keys. It is
		/// separate from HeroEvolution and is filled only by its own call.
		/// </summary>
		public bool LoadHeroEvolutionColor()
        {	 
			string fileName = dbPath + "HeroEvolutionColor";
			mHeroEvolutionColorDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroEvolutionColor>(fileName, mHeroEvolutionColorDic, dbStoreList.listHeroEvolutionColor, typeof(HeroEvolutionColor));
            }
			else
            {
				if(dbStoreList.listHeroEvolutionColor == null || dbStoreList.listHeroEvolutionColor.Count == 0)
				{
					LoadXMLData<HeroEvolutionColor>("HeroEvolutionColor",dbStoreList.listHeroEvolutionColor);
				}
				return GenDicFromList<int, HeroEvolutionColor>(mHeroEvolutionColorDic, dbStoreList.listHeroEvolutionColor , typeof(HeroEvolutionColor));
			}
        } 
		
		/// <summary>
		/// Loads the HeroExp table into mHeroExpDic with int keys.
		/// </summary>
		public bool LoadHeroExp()
        {	 
			string fileName = dbPath + "HeroExp";
			mHeroExpDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroExp>(fileName, mHeroExpDic, dbStoreList.listHeroExp, typeof(HeroExp));
            }
			else
            {
				if(dbStoreList.listHeroExp == null || dbStoreList.listHeroExp.Count == 0)
				{
					LoadXMLData<HeroExp>("HeroExp",dbStoreList.listHeroExp);
				}
				return GenDicFromList<int, HeroExp>(mHeroExpDic, dbStoreList.listHeroExp , typeof(HeroExp));
			}
        } 
		
		/// <summary>
		/// Loads the HeroFetters table into mHeroFettersDic with int keys.
		/// </summary>
		public bool LoadHeroFetters()
        {	 
			string fileName = dbPath + "HeroFetters";
			mHeroFettersDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroFetters>(fileName, mHeroFettersDic, dbStoreList.listHeroFetters, typeof(HeroFetters));
            }
			else
            {
				if(dbStoreList.listHeroFetters == null || dbStoreList.listHeroFetters.Count == 0)
				{
					LoadXMLData<HeroFetters>("HeroFetters",dbStoreList.listHeroFetters);
				}
				return GenDicFromList<int, HeroFetters>(mHeroFettersDic, dbStoreList.listHeroFetters , typeof(HeroFetters));
			}
        } 
		
		/// <summary>
		/// Loads the HeroGift table into mHeroGiftDic with int keys. The Cost, Prop and Skill
		/// tables that follow each have their own loader.
		/// </summary>
		public bool LoadHeroGift()
        {	 
			string fileName = dbPath + "HeroGift";
			mHeroGiftDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroGift>(fileName, mHeroGiftDic, dbStoreList.listHeroGift, typeof(HeroGift));
            }
			else
            {
				if(dbStoreList.listHeroGift == null || dbStoreList.listHeroGift.Count == 0)
				{
					LoadXMLData<HeroGift>("HeroGift",dbStoreList.listHeroGift);
				}
				return GenDicFromList<int, HeroGift>(mHeroGiftDic, dbStoreList.listHeroGift , typeof(HeroGift));
			}
        } 
		
		/// <summary>
		/// Loads the HeroGiftCost table into mHeroGiftCostDic with int keys.
		/// </summary>
		public bool LoadHeroGiftCost()
        {	 
			string fileName = dbPath + "HeroGiftCost";
			mHeroGiftCostDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroGiftCost>(fileName, mHeroGiftCostDic, dbStoreList.listHeroGiftCost, typeof(HeroGiftCost));
            }
			else
            {
				if(dbStoreList.listHeroGiftCost == null || dbStoreList.listHeroGiftCost.Count == 0)
				{
					LoadXMLData<HeroGiftCost>("HeroGiftCost",dbStoreList.listHeroGiftCost);
				}
				return GenDicFromList<int, HeroGiftCost>(mHeroGiftCostDic, dbStoreList.listHeroGiftCost , typeof(HeroGiftCost));
			}
        } 
		
		/// <summary>
		/// Loads the HeroGiftProp table into mHeroGiftPropDic with int keys.
		/// </summary>
		public bool LoadHeroGiftProp()
        {	 
			string fileName = dbPath + "HeroGiftProp";
			mHeroGiftPropDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroGiftProp>(fileName, mHeroGiftPropDic, dbStoreList.listHeroGiftProp, typeof(HeroGiftProp));
            }
			else
            {
				if(dbStoreList.listHeroGiftProp == null || dbStoreList.listHeroGiftProp.Count == 0)
				{
					LoadXMLData<HeroGiftProp>("HeroGiftProp",dbStoreList.listHeroGiftProp);
				}
				return GenDicFromList<int, HeroGiftProp>(mHeroGiftPropDic, dbStoreList.listHeroGiftProp , typeof(HeroGiftProp));
			}
        } 
		
		/// <summary>
		/// Loads the HeroGiftSkill table into mHeroGiftSkillDic with int keys.
		/// </summary>
		public bool LoadHeroGiftSkill()
        {	 
			string fileName = dbPath + "HeroGiftSkill";
			mHeroGiftSkillDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroGiftSkill>(fileName, mHeroGiftSkillDic, dbStoreList.listHeroGiftSkill, typeof(HeroGiftSkill));
            }
			else
            {
				if(dbStoreList.listHeroGiftSkill == null || dbStoreList.listHeroGiftSkill.Count == 0)
				{
					LoadXMLData<HeroGiftSkill>("HeroGiftSkill",dbStoreList.listHeroGiftSkill);
				}
				return GenDicFromList<int, HeroGiftSkill>(mHeroGiftSkillDic, dbStoreList.listHeroGiftSkill , typeof(HeroGiftSkill));
			}
        } 
		
		/// <summary>
		/// Loads the HeroLabel table into mHeroLabelDic with int keys.
		/// </summary>
		public bool LoadHeroLabel()
        {	 
			string fileName = dbPath + "HeroLabel";
			mHeroLabelDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroLabel>(fileName, mHeroLabelDic, dbStoreList.listHeroLabel, typeof(HeroLabel));
            }
			else
            {
				if(dbStoreList.listHeroLabel == null || dbStoreList.listHeroLabel.Count == 0)
				{
					LoadXMLData<HeroLabel>("HeroLabel",dbStoreList.listHeroLabel);
				}
				return GenDicFromList<int, HeroLabel>(mHeroLabelDic, dbStoreList.listHeroLabel , typeof(HeroLabel));
			}
        } 
		
		/// <summary>
		/// Loads the HeroRecycle table into mHeroRecycleDic with int keys.
		/// </summary>
		public bool LoadHeroRecycle()
        {	 
			string fileName = dbPath + "HeroRecycle";
			mHeroRecycleDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroRecycle>(fileName, mHeroRecycleDic, dbStoreList.listHeroRecycle, typeof(HeroRecycle));
            }
			else
            {
				if(dbStoreList.listHeroRecycle == null || dbStoreList.listHeroRecycle.Count == 0)
				{
					LoadXMLData<HeroRecycle>("HeroRecycle",dbStoreList.listHeroRecycle);
				}
				return GenDicFromList<int, HeroRecycle>(mHeroRecycleDic, dbStoreList.listHeroRecycle , typeof(HeroRecycle));
			}
        } 
		
		/// <summary>
		/// Loads the HeroSkin table into mHeroSkinDic with int keys.
		/// </summary>
		public bool LoadHeroSkin()
        {	 
			string fileName = dbPath + "HeroSkin";
			mHeroSkinDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroSkin>(fileName, mHeroSkinDic, dbStoreList.listHeroSkin, typeof(HeroSkin));
            }
			else
            {
				if(dbStoreList.listHeroSkin == null || dbStoreList.listHeroSkin.Count == 0)
				{
					LoadXMLData<HeroSkin>("HeroSkin",dbStoreList.listHeroSkin);
				}
				return GenDicFromList<int, HeroSkin>(mHeroSkinDic, dbStoreList.listHeroSkin , typeof(HeroSkin));
			}
        } 
		
		/// <summary>
		/// Loads the HeroSoul table into mHeroSoulDic with int keys.
		/// </summary>
		public bool LoadHeroSoul()
        {	 
			string fileName = dbPath + "HeroSoul";
			mHeroSoulDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroSoul>(fileName, mHeroSoulDic, dbStoreList.listHeroSoul, typeof(HeroSoul));
            }
			else
            {
				if(dbStoreList.listHeroSoul == null || dbStoreList.listHeroSoul.Count == 0)
				{
					LoadXMLData<HeroSoul>("HeroSoul",dbStoreList.listHeroSoul);
				}
				return GenDicFromList<int, HeroSoul>(mHeroSoulDic, dbStoreList.listHeroSoul , typeof(HeroSoul));
			}
        } 
		
		/// <summary>
		/// Loads the HeroSoulSec table into mHeroSoulSecDic with int keys.
		/// </summary>
		public bool LoadHeroSoulSec()
        {	 
			string fileName = dbPath + "HeroSoulSec";
			mHeroSoulSecDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroSoulSec>(fileName, mHeroSoulSecDic, dbStoreList.listHeroSoulSec, typeof(HeroSoulSec));
            }
			else
            {
				if(dbStoreList.listHeroSoulSec == null || dbStoreList.listHeroSoulSec.Count == 0)
				{
					LoadXMLData<HeroSoulSec>("HeroSoulSec",dbStoreList.listHeroSoulSec);
				}
				return GenDicFromList<int, HeroSoulSec>(mHeroSoulSecDic, dbStoreList.listHeroSoulSec , typeof(HeroSoulSec));
			}
        } 
		
		/// <summary>
		/// Loads the HeroStar table into mHeroStarDic with int keys.
		/// </summary>
		public bool LoadHeroStar()
        {	 
			string fileName = dbPath + "HeroStar";
			mHeroStarDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroStar>(fileName, mHeroStarDic, dbStoreList.listHeroStar, typeof(HeroStar));
            }
			else
            {
				if(dbStoreList.listHeroStar == null || dbStoreList.listHeroStar.Count == 0)
				{
					LoadXMLData<HeroStar>("HeroStar",dbStoreList.listHeroStar);
				}
				return GenDicFromList<int, HeroStar>(mHeroStarDic, dbStoreList.listHeroStar , typeof(HeroStar));
			}
        } 
		
		/// <summary>
		/// Loads the HeroStarRecycle table into mHeroStarRecycleDic with int keys. It is separate
		/// from HeroRecycle above.
		/// </summary>
		public bool LoadHeroStarRecycle()
        {	 
			string fileName = dbPath + "HeroStarRecycle";
			mHeroStarRecycleDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, HeroStarRecycle>(fileName, mHeroStarRecycleDic, dbStoreList.listHeroStarRecycle, typeof(HeroStarRecycle));
            }
			else
            {
				if(dbStoreList.listHeroStarRecycle == null || dbStoreList.listHeroStarRecycle.Count == 0)
				{
					LoadXMLData<HeroStarRecycle>("HeroStarRecycle",dbStoreList.listHeroStarRecycle);
				}
				return GenDicFromList<int, HeroStarRecycle>(mHeroStarRecycleDic, dbStoreList.listHeroStarRecycle , typeof(HeroStarRecycle));
			}
        } 
		
		/// <summary>
		/// Loads the Introduce table into mIntroduceDic with int keys.
		/// </summary>
		public bool LoadIntroduce()
        {	 
			string fileName = dbPath + "Introduce";
			mIntroduceDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, Introduce>(fileName, mIntroduceDic, dbStoreList.listIntroduce, typeof(Introduce));
            }
			else
            {
				if(dbStoreList.listIntroduce == null || dbStoreList.listIntroduce.Count == 0)
				{
					LoadXMLData<Introduce>("Introduce",dbStoreList.listIntroduce);
				}
				return GenDicFromList<int, Introduce>(mIntroduceDic, dbStoreList.listIntroduce , typeof(Introduce));
			}
        } 
		
		/// <summary>
		/// Loads the Item table into mItemDic with int keys.
		/// </summary>
		public bool LoadItem()
        {	 
			string fileName = dbPath + "Item";
			mItemDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, Item>(fileName, mItemDic, dbStoreList.listItem, typeof(Item));
            }
			else
            {
				if(dbStoreList.listItem == null || dbStoreList.listItem.Count == 0)
				{
					LoadXMLData<Item>("Item",dbStoreList.listItem);
				}
				return GenDicFromList<int, Item>(mItemDic, dbStoreList.listItem , typeof(Item));
			}
        } 
		
		/// <summary>
		/// Loads the KickOutReason table into mKickOutReasonDic with int keys, the last int-keyed
		/// table before the Language group.
		/// </summary>
		public bool LoadKickOutReason()
        {	 
			string fileName = dbPath + "KickOutReason";
			mKickOutReasonDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, KickOutReason>(fileName, mKickOutReasonDic, dbStoreList.listKickOutReason, typeof(KickOutReason));
            }
			else
            {
				if(dbStoreList.listKickOutReason == null || dbStoreList.listKickOutReason.Count == 0)
				{
					LoadXMLData<KickOutReason>("KickOutReason",dbStoreList.listKickOutReason);
				}
				return GenDicFromList<int, KickOutReason>(mKickOutReasonDic, dbStoreList.listKickOutReason , typeof(KickOutReason));
			}
        } 
		
		
		
		/// <summary>
		/// The only virtual loader in this file, so a subclass can override it. The Language tables
		/// from here on use string keys instead of int.
		/// </summary>
		public virtual bool LoadLanguage()
        {	 
			string fileName = dbPath + "Language";
			mLanguageDic.Clear();

			if (loadFromXML)
            {	     
				// The key type is string here, so the key type of mLanguageDic and the first
				// generic argument of both helper calls must stay string together.
				return LoadCommon<string, Language>(fileName, mLanguageDic, dbStoreList.listLanguage, typeof(Language));
            }
			else
            {
				if(dbStoreList.listLanguage == null || dbStoreList.listLanguage.Count == 0)
				{
					// The string passed here is "Language" alone. Each language variant below
					// passes its own longer name, so the tables are looked up independently.
					LoadXMLData<Language>("Language",dbStoreList.listLanguage);
				}
				return GenDicFromList<string, Language>(mLanguageDic, dbStoreList.listLanguage , typeof(Language));
			}
        } 
		
		/// <summary>
		/// Loads the LanguageCN table into mLanguageCNDic with string keys. Unlike LoadLanguage,
		/// this method is not virtual.
		/// </summary>
		public bool LoadLanguageCN()
        {	 
			string fileName = dbPath + "LanguageCN";
			mLanguageCNDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<string, LanguageCN>(fileName, mLanguageCNDic, dbStoreList.listLanguageCN, typeof(LanguageCN));
            }
			else
            {
				if(dbStoreList.listLanguageCN == null || dbStoreList.listLanguageCN.Count == 0)
				{
					LoadXMLData<LanguageCN>("LanguageCN",dbStoreList.listLanguageCN);
				}
				return GenDicFromList<string, LanguageCN>(mLanguageCNDic, dbStoreList.listLanguageCN , typeof(LanguageCN));
			}
        } 
		
		/// <summary>
		/// Loads the LanguageEN table into mLanguageENDic with string keys.
		/// </summary>
		public bool LoadLanguageEN()
        {	 
			string fileName = dbPath + "LanguageEN";
			mLanguageENDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<string, LanguageEN>(fileName, mLanguageENDic, dbStoreList.listLanguageEN, typeof(LanguageEN));
            }
			else
            {
				if(dbStoreList.listLanguageEN == null || dbStoreList.listLanguageEN.Count == 0)
				{
					LoadXMLData<LanguageEN>("LanguageEN",dbStoreList.listLanguageEN);
				}
				return GenDicFromList<string, LanguageEN>(mLanguageENDic, dbStoreList.listLanguageEN , typeof(LanguageEN));
			}
        } 
		
		/// <summary>
		/// Loads the LanguageJP table into mLanguageJPDic with string keys.
		/// </summary>
		public bool LoadLanguageJP()
        {	 
			string fileName = dbPath + "LanguageJP";
			mLanguageJPDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<string, LanguageJP>(fileName, mLanguageJPDic, dbStoreList.listLanguageJP, typeof(LanguageJP));
            }
			else
            {
				if(dbStoreList.listLanguageJP == null || dbStoreList.listLanguageJP.Count == 0)
				{
					LoadXMLData<LanguageJP>("LanguageJP",dbStoreList.listLanguageJP);
				}
				return GenDicFromList<string, LanguageJP>(mLanguageJPDic, dbStoreList.listLanguageJP , typeof(LanguageJP));
			}
        } 
		
		/// <summary>
		/// Loads the LanguageKR table into mLanguageKRDic with string keys.
		/// </summary>
		public bool LoadLanguageKR()
        {	 
			string fileName = dbPath + "LanguageKR";
			mLanguageKRDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<string, LanguageKR>(fileName, mLanguageKRDic, dbStoreList.listLanguageKR, typeof(LanguageKR));
            }
			else
            {
				if(dbStoreList.listLanguageKR == null || dbStoreList.listLanguageKR.Count == 0)
				{
					LoadXMLData<LanguageKR>("LanguageKR",dbStoreList.listLanguageKR);
				}
				return GenDicFromList<string, LanguageKR>(mLanguageKRDic, dbStoreList.listLanguageKR , typeof(LanguageKR));
			}
        } 
		
		/// <summary>
		/// Loads the LanguageTA table into mLanguageTADic with string keys.
		/// </summary>
		public bool LoadLanguageTA()
        {	 
			string fileName = dbPath + "LanguageTA";
			mLanguageTADic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<string, LanguageTA>(fileName, mLanguageTADic, dbStoreList.listLanguageTA, typeof(LanguageTA));
            }
			else
            {
				if(dbStoreList.listLanguageTA == null || dbStoreList.listLanguageTA.Count == 0)
				{
					LoadXMLData<LanguageTA>("LanguageTA",dbStoreList.listLanguageTA);
				}
				return GenDicFromList<string, LanguageTA>(mLanguageTADic, dbStoreList.listLanguageTA , typeof(LanguageTA));
			}
        } 
		
		/// <summary>
		/// Loads the LanguageVT table into mLanguageVTDic with string keys, the last of the
		/// string-keyed loaders.
		/// </summary>
		public bool LoadLanguageVT()
        {	 
			string fileName = dbPath + "LanguageVT";
			mLanguageVTDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<string, LanguageVT>(fileName, mLanguageVTDic, dbStoreList.listLanguageVT, typeof(LanguageVT));
            }
			else
            {
				if(dbStoreList.listLanguageVT == null || dbStoreList.listLanguageVT.Count == 0)
				{
					LoadXMLData<LanguageVT>("LanguageVT",dbStoreList.listLanguageVT);
				}
				return GenDicFromList<string, LanguageVT>(mLanguageVTDic, dbStoreList.listLanguageVT , typeof(LanguageVT));
			}
        } 
		
		/// <summary>
		/// Loads the LastName table into mLastNameDic and goes back to int keys.
		/// </summary>
		public bool LoadLastName()
        {	 
			string fileName = dbPath + "LastName";
			mLastNameDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LastName>(fileName, mLastNameDic, dbStoreList.listLastName, typeof(LastName));
            }
			else
            {
				if(dbStoreList.listLastName == null || dbStoreList.listLastName.Count == 0)
				{
					LoadXMLData<LastName>("LastName",dbStoreList.listLastName);
				}
				return GenDicFromList<int, LastName>(mLastNameDic, dbStoreList.listLastName , typeof(LastName));
			}
        } 
		
		/// <summary>
		/// Loads the LegendRecruitRank table into mLegendRecruitRankDic with int keys.
		/// </summary>
		public bool LoadLegendRecruitRank()
        {	 
			string fileName = dbPath + "LegendRecruitRank";
			mLegendRecruitRankDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LegendRecruitRank>(fileName, mLegendRecruitRankDic, dbStoreList.listLegendRecruitRank, typeof(LegendRecruitRank));
            }
			else
            {
				if(dbStoreList.listLegendRecruitRank == null || dbStoreList.listLegendRecruitRank.Count == 0)
				{
					LoadXMLData<LegendRecruitRank>("LegendRecruitRank",dbStoreList.listLegendRecruitRank);
				}
				return GenDicFromList<int, LegendRecruitRank>(mLegendRecruitRankDic, dbStoreList.listLegendRecruitRank , typeof(LegendRecruitRank));
			}
        } 
		
		/// <summary>
		/// Loads the LegendRecruitTimes table into mLegendRecruitTimesDic with int keys.
		/// </summary>
		public bool LoadLegendRecruitTimes()
        {	 
			string fileName = dbPath + "LegendRecruitTimes";
			mLegendRecruitTimesDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LegendRecruitTimes>(fileName, mLegendRecruitTimesDic, dbStoreList.listLegendRecruitTimes, typeof(LegendRecruitTimes));
            }
			else
            {
				if(dbStoreList.listLegendRecruitTimes == null || dbStoreList.listLegendRecruitTimes.Count == 0)
				{
					LoadXMLData<LegendRecruitTimes>("LegendRecruitTimes",dbStoreList.listLegendRecruitTimes);
				}
				return GenDicFromList<int, LegendRecruitTimes>(mLegendRecruitTimesDic, dbStoreList.listLegendRecruitTimes , typeof(LegendRecruitTimes));
			}
        } 
		
		/// <summary>
		/// Loads the LevelUpReward table into mLevelUpRewardDic with int keys.
		/// </summary>
		public bool LoadLevelUpReward()
        {	 
			string fileName = dbPath + "LevelUpReward";
			mLevelUpRewardDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LevelUpReward>(fileName, mLevelUpRewardDic, dbStoreList.listLevelUpReward, typeof(LevelUpReward));
            }
			else
            {
				if(dbStoreList.listLevelUpReward == null || dbStoreList.listLevelUpReward.Count == 0)
				{
					LoadXMLData<LevelUpReward>("LevelUpReward",dbStoreList.listLevelUpReward);
				}
				return GenDicFromList<int, LevelUpReward>(mLevelUpRewardDic, dbStoreList.listLevelUpReward , typeof(LevelUpReward));
			}
        } 
		
		/// <summary>
		/// Loads the LoadingHero table into mLoadingHeroDic with int keys.
		/// </summary>
		public bool LoadLoadingHero()
        {	 
			string fileName = dbPath + "LoadingHero";
			mLoadingHeroDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LoadingHero>(fileName, mLoadingHeroDic, dbStoreList.listLoadingHero, typeof(LoadingHero));
            }
			else
            {
				if(dbStoreList.listLoadingHero == null || dbStoreList.listLoadingHero.Count == 0)
				{
					LoadXMLData<LoadingHero>("LoadingHero",dbStoreList.listLoadingHero);
				}
				return GenDicFromList<int, LoadingHero>(mLoadingHeroDic, dbStoreList.listLoadingHero , typeof(LoadingHero));
			}
        } 
		
		/// <summary>
		/// Loads the LoadingTips table into mLoadingTipsDic with int keys.
		/// </summary>
		public bool LoadLoadingTips()
        {	 
			string fileName = dbPath + "LoadingTips";
			mLoadingTipsDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LoadingTips>(fileName, mLoadingTipsDic, dbStoreList.listLoadingTips, typeof(LoadingTips));
            }
			else
            {
				if(dbStoreList.listLoadingTips == null || dbStoreList.listLoadingTips.Count == 0)
				{
					LoadXMLData<LoadingTips>("LoadingTips",dbStoreList.listLoadingTips);
				}
				return GenDicFromList<int, LoadingTips>(mLoadingTipsDic, dbStoreList.listLoadingTips , typeof(LoadingTips));
			}
        } 
		
		/// <summary>
		/// Loads the LoginActReward table into mLoginActRewardDic with int keys.
		/// </summary>
		public bool LoadLoginActReward()
        {	 
			string fileName = dbPath + "LoginActReward";
			mLoginActRewardDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LoginActReward>(fileName, mLoginActRewardDic, dbStoreList.listLoginActReward, typeof(LoginActReward));
            }
			else
            {
				if(dbStoreList.listLoginActReward == null || dbStoreList.listLoginActReward.Count == 0)
				{
					LoadXMLData<LoginActReward>("LoginActReward",dbStoreList.listLoginActReward);
				}
				return GenDicFromList<int, LoginActReward>(mLoginActRewardDic, dbStoreList.listLoginActReward , typeof(LoginActReward));
			}
        } 
		
		/// <summary>
		/// Loads the LoginLottery table into mLoginLotteryDic with int keys. Like every loader
		/// here, it does not call the others, so the caller chooses which tables to load and in
		/// what order.
		/// </summary>
		public bool LoadLoginLottery()
        {	 
			string fileName = dbPath + "LoginLottery";
			mLoginLotteryDic.Clear();

			if (loadFromXML)
            {	     
				return LoadCommon<int, LoginLottery>(fileName, mLoginLotteryDic, dbStoreList.listLoginLottery, typeof(LoginLottery));
            }
			else
            {
				if(dbStoreList.listLoginLottery == null || dbStoreList.listLoginLottery.Count == 0)
				{
					LoadXMLData<LoginLottery>("LoginLottery",dbStoreList.listLoginLottery);
				}
				return GenDicFromList<int, LoginLottery>(mLoginLotteryDic, dbStoreList.listLoginLottery , typeof(LoginLottery));
			}
        } 
		
    }
}
