/*
 * Loads static game tables into int-keyed dictionaries held by DBStore, one public method per
 * table, choosing between two paths with the shared loadFromXML flag. When the flag is set, each
 * method passes dbPath plus the table name, its dictionary, the matching dbStoreList list and the
 * row type to LoadCommon. Otherwise it fills the dbStoreList list through LoadXMLData only when
 * that list is null or empty. It then builds the dictionary from that list with GenDicFromList.
 * Every method empties its dictionary first and returns the helper's bool, so calling a loader
 * again rebuilds its table instead of adding to it.
 */
using UnityEngine;

namespace SanGuo.DB
{
	public partial class DBStore
	{
		/// <summary>
		/// Loads the ActivityOpen table into mActivityOpenDic. The steps below are the pattern that
		/// every other loader in this file follows, with only the table name and fields changed.
		/// </summary>
		public    bool    LoadActivityOpen()
        {
            // This is plain concatenation, so no separator or extension is added here: if dbPath
            // is "Data/", the result is "Data/ActivityOpen".
            string           fileName  = dbPath + "ActivityOpen";
            // The dictionary is emptied before either branch, so rows from an earlier load of this
            // table cannot remain beside the new ones.
            mActivityOpenDic.Clear();
            // The flag is read at call time and shared by every loader here, so one setting
            // switches all tables between the two paths.
            if ( loadFromXML )
            {
                // LoadCommon's bool is passed straight back; this method adds no check of its own.
                return LoadCommon<int, ActivityOpen>( fileName, mActivityOpenDic, dbStoreList.listActivityOpen, typeof( ActivityOpen ) );
            }
            else
            {
                // A list that already holds rows is reused as is. In this branch a second call
                // rebuilds mActivityOpenDic from those cached rows without reading any data again.
                if (dbStoreList.listActivityOpen == null || dbStoreList.listActivityOpen.Count == 0)
                    LoadXMLData< ActivityOpen >( "ActivityOpen", dbStoreList.listActivityOpen );
                // This runs whether or not LoadXMLData added rows, so the dictionary is built from
                // whatever the list holds at this point.
                return GenDicFromList< int, ActivityOpen >( mActivityOpenDic, dbStoreList.listActivityOpen, typeof( ActivityOpen ) );
            }
        }

        /// <summary>
        /// Builds mAllRankDic for the AllRank table. When loadFromXML is false and
        /// dbStoreList.listAllRank already has rows, nothing is read; the dictionary is regenerated
        /// from those rows.
        /// </summary>
        public    bool    LoadAllRank()
        {
            string           fileName  = dbPath + "AllRank";
            mAllRankDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, AllRank>( fileName, mAllRankDic, dbStoreList.listAllRank, typeof( AllRank ) );
            }
            else
            {
                if (dbStoreList.listAllRank == null || dbStoreList.listAllRank.Count == 0)
                    LoadXMLData< AllRank >( "AllRank", dbStoreList.listAllRank );
                return GenDicFromList< int, AllRank >( mAllRankDic, dbStoreList.listAllRank, typeof( AllRank ) );
            }
        }

        /// <summary>
        /// Fills mArenaDic with Arena rows. The LoadCommon route gets dbPath + "Arena", while
        /// LoadXMLData gets only "Arena", so the two routes are given the table's location in
        /// different forms.
        /// </summary>
        public    bool    LoadArena()
        {
            string           fileName  = dbPath + "Arena";
            mArenaDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, Arena>( fileName, mArenaDic, dbStoreList.listArena, typeof( Arena ) );
            }
            else
            {
                if (dbStoreList.listArena == null || dbStoreList.listArena.Count == 0)
                    LoadXMLData< Arena >( "Arena", dbStoreList.listArena );
                return GenDicFromList< int, Arena >( mArenaDic, dbStoreList.listArena, typeof( Arena ) );
            }
        }

        /// <summary>
        /// Loads ArenaBase into mArenaBaseDic. The result is exactly what LoadCommon or
        /// GenDicFromList reports; this method never decides true or false by itself.
        /// </summary>
        public    bool    LoadArenaBase()
        {
            string           fileName  = dbPath + "ArenaBase";
            mArenaBaseDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArenaBase>( fileName, mArenaBaseDic, dbStoreList.listArenaBase, typeof( ArenaBase ) );
            }
            else
            {
                if (dbStoreList.listArenaBase == null || dbStoreList.listArenaBase.Count == 0)
                    LoadXMLData< ArenaBase >( "ArenaBase", dbStoreList.listArenaBase );
                return GenDicFromList< int, ArenaBase >( mArenaBaseDic, dbStoreList.listArenaBase, typeof( ArenaBase ) );
            }
        }

        /// <summary>
        /// Rebuilds mArenaRewardDic. Because the dictionary is emptied before the branch runs, a
        /// false result from the helper leaves no ArenaReward entries from a previous load behind.
        /// </summary>
        public    bool    LoadArenaReward()
        {
            string           fileName  = dbPath + "ArenaReward";
            mArenaRewardDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArenaReward>( fileName, mArenaRewardDic, dbStoreList.listArenaReward, typeof( ArenaReward ) );
            }
            else
            {
                if (dbStoreList.listArenaReward == null || dbStoreList.listArenaReward.Count == 0)
                    LoadXMLData< ArenaReward >( "ArenaReward", dbStoreList.listArenaReward );
                return GenDicFromList< int, ArenaReward >( mArenaRewardDic, dbStoreList.listArenaReward, typeof( ArenaReward ) );
            }
        }

        /// <summary>
        /// The list dbStoreList.listArenaTopReward serves as both source and cache. It is handed to
        /// LoadCommon in one branch; in the other it is filled on demand and then read by
        /// GenDicFromList.
        /// </summary>
        public    bool    LoadArenaTopReward()
        {
            string           fileName  = dbPath + "ArenaTopReward";
            mArenaTopRewardDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArenaTopReward>( fileName, mArenaTopRewardDic, dbStoreList.listArenaTopReward, typeof( ArenaTopReward ) );
            }
            else
            {
                if (dbStoreList.listArenaTopReward == null || dbStoreList.listArenaTopReward.Count == 0)
                    LoadXMLData< ArenaTopReward >( "ArenaTopReward", dbStoreList.listArenaTopReward );
                return GenDicFromList< int, ArenaTopReward >( mArenaTopRewardDic, dbStoreList.listArenaTopReward, typeof( ArenaTopReward ) );
            }
        }

        /// <summary>
        /// The null-or-empty test on dbStoreList.listArms decides whether LoadXMLData runs. An
        /// empty list counts the same as a missing one, so if no Arms rows arrive, the next call
        /// tries to load them again.
        /// </summary>
        public    bool    LoadArms()
        {
            string           fileName  = dbPath + "Arms";
            mArmsDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, Arms>( fileName, mArmsDic, dbStoreList.listArms, typeof( Arms ) );
            }
            else
            {
                if (dbStoreList.listArms == null || dbStoreList.listArms.Count == 0)
                    LoadXMLData< Arms >( "Arms", dbStoreList.listArms );
                return GenDicFromList< int, Arms >( mArmsDic, dbStoreList.listArms, typeof( Arms ) );
            }
        }

        /// <summary>
        /// Each call replaces the contents of mArmsPropDic; nothing in this method merges old and
        /// new ArmsProp entries.
        /// </summary>
        public    bool    LoadArmsProp()
        {
            string           fileName  = dbPath + "ArmsProp";
            mArmsPropDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArmsProp>( fileName, mArmsPropDic, dbStoreList.listArmsProp, typeof( ArmsProp ) );
            }
            else
            {
                if (dbStoreList.listArmsProp == null || dbStoreList.listArmsProp.Count == 0)
                    LoadXMLData< ArmsProp >( "ArmsProp", dbStoreList.listArmsProp );
                return GenDicFromList< int, ArmsProp >( mArmsPropDic, dbStoreList.listArmsProp, typeof( ArmsProp ) );
            }
        }

        /// <summary>
        /// ArmsSkill is named both as the generic argument and as a Type object for each helper. In
        /// a copy of this method, both must stay in line with the list and dictionary it uses.
        /// </summary>
        public    bool    LoadArmsSkill()
        {
            string           fileName  = dbPath + "ArmsSkill";
            mArmsSkillDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArmsSkill>( fileName, mArmsSkillDic, dbStoreList.listArmsSkill, typeof( ArmsSkill ) );
            }
            else
            {
                if (dbStoreList.listArmsSkill == null || dbStoreList.listArmsSkill.Count == 0)
                    LoadXMLData< ArmsSkill >( "ArmsSkill", dbStoreList.listArmsSkill );
                return GenDicFromList< int, ArmsSkill >( mArmsSkillDic, dbStoreList.listArmsSkill, typeof( ArmsSkill ) );
            }
        }

        /// <summary>
        /// Loads Artifact rows into mArtifactDic. The literal "Artifact" appears twice, in fileName
        /// and in the LoadXMLData call, so renaming the table means changing both.
        /// </summary>
        public    bool    LoadArtifact()
        {
            string           fileName  = dbPath + "Artifact";
            mArtifactDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, Artifact>( fileName, mArtifactDic, dbStoreList.listArtifact, typeof( Artifact ) );
            }
            else
            {
                if (dbStoreList.listArtifact == null || dbStoreList.listArtifact.Count == 0)
                    LoadXMLData< Artifact >( "Artifact", dbStoreList.listArtifact );
                return GenDicFromList< int, Artifact >( mArtifactDic, dbStoreList.listArtifact, typeof( Artifact ) );
            }
        }

        /// <summary>
        /// Returns the helper's bool for mArtifactSlotDic. A caller sees only this flag; any detail
        /// about why loading failed stays inside the helper.
        /// </summary>
        public    bool    LoadArtifactSlot()
        {
            string           fileName  = dbPath + "ArtifactSlot";
            mArtifactSlotDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArtifactSlot>( fileName, mArtifactSlotDic, dbStoreList.listArtifactSlot, typeof( ArtifactSlot ) );
            }
            else
            {
                if (dbStoreList.listArtifactSlot == null || dbStoreList.listArtifactSlot.Count == 0)
                    LoadXMLData< ArtifactSlot >( "ArtifactSlot", dbStoreList.listArtifactSlot );
                return GenDicFromList< int, ArtifactSlot >( mArtifactSlotDic, dbStoreList.listArtifactSlot, typeof( ArtifactSlot ) );
            }
        }

        /// <summary>
        /// In the non-XML branch, only the first call reads ArtifactStar data. Later calls just
        /// clear mArtifactStarDic and regenerate it from dbStoreList.listArtifactStar.
        /// </summary>
        public    bool    LoadArtifactStar()
        {
            string           fileName  = dbPath + "ArtifactStar";
            mArtifactStarDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArtifactStar>( fileName, mArtifactStarDic, dbStoreList.listArtifactStar, typeof( ArtifactStar ) );
            }
            else
            {
                if (dbStoreList.listArtifactStar == null || dbStoreList.listArtifactStar.Count == 0)
                    LoadXMLData< ArtifactStar >( "ArtifactStar", dbStoreList.listArtifactStar );
                return GenDicFromList< int, ArtifactStar >( mArtifactStarDic, dbStoreList.listArtifactStar, typeof( ArtifactStar ) );
            }
        }

        /// <summary>
        /// Clearing mArtifactStrengthenDic does not touch dbStoreList.listArtifactStrengthen, so
        /// loaded rows stay in the list for any other code sharing dbStoreList.
        /// </summary>
        public    bool    LoadArtifactStrengthen()
        {
            string           fileName  = dbPath + "ArtifactStrengthen";
            mArtifactStrengthenDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArtifactStrengthen>( fileName, mArtifactStrengthenDic, dbStoreList.listArtifactStrengthen, typeof( ArtifactStrengthen ) );
            }
            else
            {
                if (dbStoreList.listArtifactStrengthen == null || dbStoreList.listArtifactStrengthen.Count == 0)
                    LoadXMLData< ArtifactStrengthen >( "ArtifactStrengthen", dbStoreList.listArtifactStrengthen );
                return GenDicFromList< int, ArtifactStrengthen >( mArtifactStrengthenDic, dbStoreList.listArtifactStrengthen, typeof( ArtifactStrengthen ) );
            }
        }

        /// <summary>
        /// Touches no other table's list or dictionary; apart from dbPath and loadFromXML, it reads
        /// only dbStoreList.listArtifactUpgrade and writes only mArtifactUpgradeDic.
        /// </summary>
        public    bool    LoadArtifactUpgrade()
        {
            string           fileName  = dbPath + "ArtifactUpgrade";
            mArtifactUpgradeDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArtifactUpgrade>( fileName, mArtifactUpgradeDic, dbStoreList.listArtifactUpgrade, typeof( ArtifactUpgrade ) );
            }
            else
            {
                if (dbStoreList.listArtifactUpgrade == null || dbStoreList.listArtifactUpgrade.Count == 0)
                    LoadXMLData< ArtifactUpgrade >( "ArtifactUpgrade", dbStoreList.listArtifactUpgrade );
                return GenDicFromList< int, ArtifactUpgrade >( mArtifactUpgradeDic, dbStoreList.listArtifactUpgrade, typeof( ArtifactUpgrade ) );
            }
        }

        /// <summary>
        /// dbPath and loadFromXML need to be set before this runs. Both are read at call time to
        /// pick the route and location for ArtifactWash rows.
        /// </summary>
        public    bool    LoadArtifactWash()
        {
            string           fileName  = dbPath + "ArtifactWash";
            mArtifactWashDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, ArtifactWash>( fileName, mArtifactWashDic, dbStoreList.listArtifactWash, typeof( ArtifactWash ) );
            }
            else
            {
                if (dbStoreList.listArtifactWash == null || dbStoreList.listArtifactWash.Count == 0)
                    LoadXMLData< ArtifactWash >( "ArtifactWash", dbStoreList.listArtifactWash );
                return GenDicFromList< int, ArtifactWash >( mArtifactWashDic, dbStoreList.listArtifactWash, typeof( ArtifactWash ) );
            }
        }

        /// <summary>
        /// If dbStoreList.listAwake is null, the || test short-circuits before Count is read, so
        /// the test itself does not throw. The same reference is then handed to LoadXMLData.
        /// </summary>
        public    bool    LoadAwake()
        {
            string           fileName  = dbPath + "Awake";
            mAwakeDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, Awake>( fileName, mAwakeDic, dbStoreList.listAwake, typeof( Awake ) );
            }
            else
            {
                if (dbStoreList.listAwake == null || dbStoreList.listAwake.Count == 0)
                    LoadXMLData< Awake >( "Awake", dbStoreList.listAwake );
                return GenDicFromList< int, Awake >( mAwakeDic, dbStoreList.listAwake, typeof( Awake ) );
            }
        }

        /// <summary>
        /// Fills mBackGiftDic. How two BackGift rows with the same int key are handled is decided
        /// inside LoadCommon or GenDicFromList, since this method only clears and delegates.
        /// </summary>
        public    bool    LoadBackGift()
        {
            string           fileName  = dbPath + "BackGift";
            mBackGiftDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BackGift>( fileName, mBackGiftDic, dbStoreList.listBackGift, typeof( BackGift ) );
            }
            else
            {
                if (dbStoreList.listBackGift == null || dbStoreList.listBackGift.Count == 0)
                    LoadXMLData< BackGift >( "BackGift", dbStoreList.listBackGift );
                return GenDicFromList< int, BackGift >( mBackGiftDic, dbStoreList.listBackGift, typeof( BackGift ) );
            }
        }

        /// <summary>
        /// Reloads BackLogin rows into mBackLoginDic. In the non-XML branch, the dictionary is
        /// built from the current contents of dbStoreList.listBackLogin.
        /// </summary>
        public    bool    LoadBackLogin()
        {
            string           fileName  = dbPath + "BackLogin";
            mBackLoginDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BackLogin>( fileName, mBackLoginDic, dbStoreList.listBackLogin, typeof( BackLogin ) );
            }
            else
            {
                if (dbStoreList.listBackLogin == null || dbStoreList.listBackLogin.Count == 0)
                    LoadXMLData< BackLogin >( "BackLogin", dbStoreList.listBackLogin );
                return GenDicFromList< int, BackLogin >( mBackLoginDic, dbStoreList.listBackLogin, typeof( BackLogin ) );
            }
        }

        /// <summary>
        /// mBackPayDic is emptied even when dbStoreList.listBackPay already has rows. The
        /// dictionary is therefore always rebuilt from scratch and never patched in place.
        /// </summary>
        public    bool    LoadBackPay()
        {
            string           fileName  = dbPath + "BackPay";
            mBackPayDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BackPay>( fileName, mBackPayDic, dbStoreList.listBackPay, typeof( BackPay ) );
            }
            else
            {
                if (dbStoreList.listBackPay == null || dbStoreList.listBackPay.Count == 0)
                    LoadXMLData< BackPay >( "BackPay", dbStoreList.listBackPay );
                return GenDicFromList< int, BackPay >( mBackPayDic, dbStoreList.listBackPay, typeof( BackPay ) );
            }
        }

        /// <summary>
        /// Barbarian rows go to mBarbarianDic. The Barbarian loaders that follow each keep a
        /// separate list and dictionary, so loading one never refreshes the others.
        /// </summary>
        public    bool    LoadBarbarian()
        {
            string           fileName  = dbPath + "Barbarian";
            mBarbarianDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, Barbarian>( fileName, mBarbarianDic, dbStoreList.listBarbarian, typeof( Barbarian ) );
            }
            else
            {
                if (dbStoreList.listBarbarian == null || dbStoreList.listBarbarian.Count == 0)
                    LoadXMLData< Barbarian >( "Barbarian", dbStoreList.listBarbarian );
                return GenDicFromList< int, Barbarian >( mBarbarianDic, dbStoreList.listBarbarian, typeof( Barbarian ) );
            }
        }

        /// <summary>
        /// Loads BarbarianBase into mBarbarianBaseDic with the same clear-then-delegate steps. Only
        /// the table name and the two fields differ from its neighbours.
        /// </summary>
        public    bool    LoadBarbarianBase()
        {
            string           fileName  = dbPath + "BarbarianBase";
            mBarbarianBaseDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BarbarianBase>( fileName, mBarbarianBaseDic, dbStoreList.listBarbarianBase, typeof( BarbarianBase ) );
            }
            else
            {
                if (dbStoreList.listBarbarianBase == null || dbStoreList.listBarbarianBase.Count == 0)
                    LoadXMLData< BarbarianBase >( "BarbarianBase", dbStoreList.listBarbarianBase );
                return GenDicFromList< int, BarbarianBase >( mBarbarianBaseDic, dbStoreList.listBarbarianBase, typeof( BarbarianBase ) );
            }
        }

        /// <summary>
        /// The route is chosen anew each time this runs. Changing loadFromXML between two calls
        /// changes where the next rebuild of mBarbarianEventDic gets its data.
        /// </summary>
        public    bool    LoadBarbarianEvent()
        {
            string           fileName  = dbPath + "BarbarianEvent";
            mBarbarianEventDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BarbarianEvent>( fileName, mBarbarianEventDic, dbStoreList.listBarbarianEvent, typeof( BarbarianEvent ) );
            }
            else
            {
                if (dbStoreList.listBarbarianEvent == null || dbStoreList.listBarbarianEvent.Count == 0)
                    LoadXMLData< BarbarianEvent >( "BarbarianEvent", dbStoreList.listBarbarianEvent );
                return GenDicFromList< int, BarbarianEvent >( mBarbarianEventDic, dbStoreList.listBarbarianEvent, typeof( BarbarianEvent ) );
            }
        }

        /// <summary>
        /// In the non-XML path, LoadXMLData is given the dbStoreList.listBarbarianMonster object to
        /// fill. GenDicFromList then reads that same object to populate mBarbarianMonsterDic.
        /// </summary>
        public    bool    LoadBarbarianMonster()
        {
            string           fileName  = dbPath + "BarbarianMonster";
            mBarbarianMonsterDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BarbarianMonster>( fileName, mBarbarianMonsterDic, dbStoreList.listBarbarianMonster, typeof( BarbarianMonster ) );
            }
            else
            {
                if (dbStoreList.listBarbarianMonster == null || dbStoreList.listBarbarianMonster.Count == 0)
                    LoadXMLData< BarbarianMonster >( "BarbarianMonster", dbStoreList.listBarbarianMonster );
                return GenDicFromList< int, BarbarianMonster >( mBarbarianMonsterDic, dbStoreList.listBarbarianMonster, typeof( BarbarianMonster ) );
            }
        }

        /// <summary>
        /// Example: with loadFromXML false and listBarbarianRank holding 3 rows, LoadXMLData is
        /// skipped and GenDicFromList builds mBarbarianRankDic from those 3 rows.
        /// </summary>
        public    bool    LoadBarbarianRank()
        {
            string           fileName  = dbPath + "BarbarianRank";
            mBarbarianRankDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BarbarianRank>( fileName, mBarbarianRankDic, dbStoreList.listBarbarianRank, typeof( BarbarianRank ) );
            }
            else
            {
                if (dbStoreList.listBarbarianRank == null || dbStoreList.listBarbarianRank.Count == 0)
                    LoadXMLData< BarbarianRank >( "BarbarianRank", dbStoreList.listBarbarianRank );
                return GenDicFromList< int, BarbarianRank >( mBarbarianRankDic, dbStoreList.listBarbarianRank, typeof( BarbarianRank ) );
            }
        }

        /// <summary>
        /// Example: with loadFromXML false and listBarbarianTimesAward at Count 0, LoadXMLData runs
        /// first with "BarbarianTimesAward". GenDicFromList then builds mBarbarianTimesAwardDic
        /// from whatever that call added.
        /// </summary>
        public    bool    LoadBarbarianTimesAward()
        {
            string           fileName  = dbPath + "BarbarianTimesAward";
            mBarbarianTimesAwardDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BarbarianTimesAward>( fileName, mBarbarianTimesAwardDic, dbStoreList.listBarbarianTimesAward, typeof( BarbarianTimesAward ) );
            }
            else
            {
                if (dbStoreList.listBarbarianTimesAward == null || dbStoreList.listBarbarianTimesAward.Count == 0)
                    LoadXMLData< BarbarianTimesAward >( "BarbarianTimesAward", dbStoreList.listBarbarianTimesAward );
                return GenDicFromList< int, BarbarianTimesAward >( mBarbarianTimesAwardDic, dbStoreList.listBarbarianTimesAward, typeof( BarbarianTimesAward ) );
            }
        }

        /// <summary>
        /// With loadFromXML true, dbStoreList.listBossDrop is not tested here. It is passed to
        /// LoadCommon as is, along with dbPath + "BossDrop".
        /// </summary>
        public    bool    LoadBossDrop()
        {
            string           fileName  = dbPath + "BossDrop";
            mBossDropDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BossDrop>( fileName, mBossDropDic, dbStoreList.listBossDrop, typeof( BossDrop ) );
            }
            else
            {
                if (dbStoreList.listBossDrop == null || dbStoreList.listBossDrop.Count == 0)
                    LoadXMLData< BossDrop >( "BossDrop", dbStoreList.listBossDrop );
                return GenDicFromList< int, BossDrop >( mBossDropDic, dbStoreList.listBossDrop, typeof( BossDrop ) );
            }
        }

        /// <summary>
        /// The table name, list field and dictionary field all use the spelling BoxN. All three
        /// must stay in step for mBoxNDic to receive BoxN rows.
        /// </summary>
        public    bool    LoadBoxN()
        {
            string           fileName  = dbPath + "BoxN";
            mBoxNDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BoxN>( fileName, mBoxNDic, dbStoreList.listBoxN, typeof( BoxN ) );
            }
            else
            {
                if (dbStoreList.listBoxN == null || dbStoreList.listBoxN.Count == 0)
                    LoadXMLData< BoxN >( "BoxN", dbStoreList.listBoxN );
                return GenDicFromList< int, BoxN >( mBoxNDic, dbStoreList.listBoxN, typeof( BoxN ) );
            }
        }

        /// <summary>
        /// The table name BuffList already ends in List, so its fields are listBuffList and
        /// mBuffListDic. The prefixes and suffix are added just as for every other table.
        /// </summary>
        public    bool    LoadBuffList()
        {
            string           fileName  = dbPath + "BuffList";
            mBuffListDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, BuffList>( fileName, mBuffListDic, dbStoreList.listBuffList, typeof( BuffList ) );
            }
            else
            {
                if (dbStoreList.listBuffList == null || dbStoreList.listBuffList.Count == 0)
                    LoadXMLData< BuffList >( "BuffList", dbStoreList.listBuffList );
                return GenDicFromList< int, BuffList >( mBuffListDic, dbStoreList.listBuffList, typeof( BuffList ) );
            }
        }

        /// <summary>
        /// First of the Camp loaders. Like the rest, it fills only mCampActOpenDic and returns the
        /// helper's result for that one table.
        /// </summary>
        public    bool    LoadCampActOpen()
        {
            string           fileName  = dbPath + "CampActOpen";
            mCampActOpenDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampActOpen>( fileName, mCampActOpenDic, dbStoreList.listCampActOpen, typeof( CampActOpen ) );
            }
            else
            {
                if (dbStoreList.listCampActOpen == null || dbStoreList.listCampActOpen.Count == 0)
                    LoadXMLData< CampActOpen >( "CampActOpen", dbStoreList.listCampActOpen );
                return GenDicFromList< int, CampActOpen >( mCampActOpenDic, dbStoreList.listCampActOpen, typeof( CampActOpen ) );
            }
        }

        /// <summary>
        /// A false return means the helper reported failure for CampBase. mCampBaseDic was already
        /// cleared, so no rows from an earlier load remain in it.
        /// </summary>
        public    bool    LoadCampBase()
        {
            string           fileName  = dbPath + "CampBase";
            mCampBaseDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampBase>( fileName, mCampBaseDic, dbStoreList.listCampBase, typeof( CampBase ) );
            }
            else
            {
                if (dbStoreList.listCampBase == null || dbStoreList.listCampBase.Count == 0)
                    LoadXMLData< CampBase >( "CampBase", dbStoreList.listCampBase );
                return GenDicFromList< int, CampBase >( mCampBaseDic, dbStoreList.listCampBase, typeof( CampBase ) );
            }
        }

        /// <summary>
        /// fileName becomes dbPath followed by "CampBattlePersonalTask", while LoadXMLData receives
        /// the name alone.
        /// </summary>
        public    bool    LoadCampBattlePersonalTask()
        {
            string           fileName  = dbPath + "CampBattlePersonalTask";
            mCampBattlePersonalTaskDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampBattlePersonalTask>( fileName, mCampBattlePersonalTaskDic, dbStoreList.listCampBattlePersonalTask, typeof( CampBattlePersonalTask ) );
            }
            else
            {
                if (dbStoreList.listCampBattlePersonalTask == null || dbStoreList.listCampBattlePersonalTask.Count == 0)
                    LoadXMLData< CampBattlePersonalTask >( "CampBattlePersonalTask", dbStoreList.listCampBattlePersonalTask );
                return GenDicFromList< int, CampBattlePersonalTask >( mCampBattlePersonalTaskDic, dbStoreList.listCampBattlePersonalTask, typeof( CampBattlePersonalTask ) );
            }
        }

        /// <summary>
        /// Rebuilds mCampBattleSlotDic. When listCampBattleSlot is already filled and loadFromXML
        /// is false, the only work is the dictionary rebuild.
        /// </summary>
        public    bool    LoadCampBattleSlot()
        {
            string           fileName  = dbPath + "CampBattleSlot";
            mCampBattleSlotDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampBattleSlot>( fileName, mCampBattleSlotDic, dbStoreList.listCampBattleSlot, typeof( CampBattleSlot ) );
            }
            else
            {
                if (dbStoreList.listCampBattleSlot == null || dbStoreList.listCampBattleSlot.Count == 0)
                    LoadXMLData< CampBattleSlot >( "CampBattleSlot", dbStoreList.listCampBattleSlot );
                return GenDicFromList< int, CampBattleSlot >( mCampBattleSlotDic, dbStoreList.listCampBattleSlot, typeof( CampBattleSlot ) );
            }
        }

        /// <summary>
        /// CampBattleSpot and CampBattleSpotLine are loaded by separate methods with separate
        /// lists, so both must be called to fill both dictionaries.
        /// </summary>
        public    bool    LoadCampBattleSpot()
        {
            string           fileName  = dbPath + "CampBattleSpot";
            mCampBattleSpotDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampBattleSpot>( fileName, mCampBattleSpotDic, dbStoreList.listCampBattleSpot, typeof( CampBattleSpot ) );
            }
            else
            {
                if (dbStoreList.listCampBattleSpot == null || dbStoreList.listCampBattleSpot.Count == 0)
                    LoadXMLData< CampBattleSpot >( "CampBattleSpot", dbStoreList.listCampBattleSpot );
                return GenDicFromList< int, CampBattleSpot >( mCampBattleSpotDic, dbStoreList.listCampBattleSpot, typeof( CampBattleSpot ) );
            }
        }

        /// <summary>
        /// Fills mCampBattleSpotLineDic. Nothing here reads mCampBattleSpotDic, so this method and
        /// LoadCampBattleSpot can run in either order.
        /// </summary>
        public    bool    LoadCampBattleSpotLine()
        {
            string           fileName  = dbPath + "CampBattleSpotLine";
            mCampBattleSpotLineDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampBattleSpotLine>( fileName, mCampBattleSpotLineDic, dbStoreList.listCampBattleSpotLine, typeof( CampBattleSpotLine ) );
            }
            else
            {
                if (dbStoreList.listCampBattleSpotLine == null || dbStoreList.listCampBattleSpotLine.Count == 0)
                    LoadXMLData< CampBattleSpotLine >( "CampBattleSpotLine", dbStoreList.listCampBattleSpotLine );
                return GenDicFromList< int, CampBattleSpotLine >( mCampBattleSpotLineDic, dbStoreList.listCampBattleSpotLine, typeof( CampBattleSpotLine ) );
            }
        }

        /// <summary>
        /// Clearing first keeps mCampBattleTaskDic from mixing keys from two different loads of
        /// CampBattleTask.
        /// </summary>
        public    bool    LoadCampBattleTask()
        {
            string           fileName  = dbPath + "CampBattleTask";
            mCampBattleTaskDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampBattleTask>( fileName, mCampBattleTaskDic, dbStoreList.listCampBattleTask, typeof( CampBattleTask ) );
            }
            else
            {
                if (dbStoreList.listCampBattleTask == null || dbStoreList.listCampBattleTask.Count == 0)
                    LoadXMLData< CampBattleTask >( "CampBattleTask", dbStoreList.listCampBattleTask );
                return GenDicFromList< int, CampBattleTask >( mCampBattleTaskDic, dbStoreList.listCampBattleTask, typeof( CampBattleTask ) );
            }
        }

        /// <summary>
        /// Independent of LoadCampBattleTask despite the shared prefix. It uses
        /// listCampBattleTaskOpen and mCampBattleTaskOpenDic and reads neither of that method's
        /// fields.
        /// </summary>
        public    bool    LoadCampBattleTaskOpen()
        {
            string           fileName  = dbPath + "CampBattleTaskOpen";
            mCampBattleTaskOpenDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampBattleTaskOpen>( fileName, mCampBattleTaskOpenDic, dbStoreList.listCampBattleTaskOpen, typeof( CampBattleTaskOpen ) );
            }
            else
            {
                if (dbStoreList.listCampBattleTaskOpen == null || dbStoreList.listCampBattleTaskOpen.Count == 0)
                    LoadXMLData< CampBattleTaskOpen >( "CampBattleTaskOpen", dbStoreList.listCampBattleTaskOpen );
                return GenDicFromList< int, CampBattleTaskOpen >( mCampBattleTaskOpenDic, dbStoreList.listCampBattleTaskOpen, typeof( CampBattleTaskOpen ) );
            }
        }

        /// <summary>
        /// Example with loadFromXML true: LoadCommon receives dbPath + "CampGrain", the
        /// just-emptied mCampGrainDic, dbStoreList.listCampGrain and typeof(CampGrain), and its
        /// bool is returned.
        /// </summary>
        public    bool    LoadCampGrain()
        {
            string           fileName  = dbPath + "CampGrain";
            mCampGrainDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampGrain>( fileName, mCampGrainDic, dbStoreList.listCampGrain, typeof( CampGrain ) );
            }
            else
            {
                if (dbStoreList.listCampGrain == null || dbStoreList.listCampGrain.Count == 0)
                    LoadXMLData< CampGrain >( "CampGrain", dbStoreList.listCampGrain );
                return GenDicFromList< int, CampGrain >( mCampGrainDic, dbStoreList.listCampGrain, typeof( CampGrain ) );
            }
        }

        /// <summary>
        /// First of the CampMine tables. Only mCampMineDic is filled here; the production, unlock
        /// and upgrade tables each need their own call.
        /// </summary>
        public    bool    LoadCampMine()
        {
            string           fileName  = dbPath + "CampMine";
            mCampMineDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampMine>( fileName, mCampMineDic, dbStoreList.listCampMine, typeof( CampMine ) );
            }
            else
            {
                if (dbStoreList.listCampMine == null || dbStoreList.listCampMine.Count == 0)
                    LoadXMLData< CampMine >( "CampMine", dbStoreList.listCampMine );
                return GenDicFromList< int, CampMine >( mCampMineDic, dbStoreList.listCampMine, typeof( CampMine ) );
            }
        }

        /// <summary>
        /// This method does not clear dbStoreList.listCampMineProduction before passing it to
        /// LoadCommon. The list may still hold rows from an earlier non-XML load.
        /// </summary>
        public    bool    LoadCampMineProduction()
        {
            string           fileName  = dbPath + "CampMineProduction";
            mCampMineProductionDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampMineProduction>( fileName, mCampMineProductionDic, dbStoreList.listCampMineProduction, typeof( CampMineProduction ) );
            }
            else
            {
                if (dbStoreList.listCampMineProduction == null || dbStoreList.listCampMineProduction.Count == 0)
                    LoadXMLData< CampMineProduction >( "CampMineProduction", dbStoreList.listCampMineProduction );
                return GenDicFromList< int, CampMineProduction >( mCampMineProductionDic, dbStoreList.listCampMineProduction, typeof( CampMineProduction ) );
            }
        }

        /// <summary>
        /// Returns true or false exactly as the chosen helper does. mCampMineUnlockDic is the only
        /// field this method empties.
        /// </summary>
        public    bool    LoadCampMineUnlock()
        {
            string           fileName  = dbPath + "CampMineUnlock";
            mCampMineUnlockDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampMineUnlock>( fileName, mCampMineUnlockDic, dbStoreList.listCampMineUnlock, typeof( CampMineUnlock ) );
            }
            else
            {
                if (dbStoreList.listCampMineUnlock == null || dbStoreList.listCampMineUnlock.Count == 0)
                    LoadXMLData< CampMineUnlock >( "CampMineUnlock", dbStoreList.listCampMineUnlock );
                return GenDicFromList< int, CampMineUnlock >( mCampMineUnlockDic, dbStoreList.listCampMineUnlock, typeof( CampMineUnlock ) );
            }
        }

        /// <summary>
        /// If LoadXMLData leaves listCampMineUpgrade empty, the next call tries again, because the
        /// emptiness test runs on every call in that branch.
        /// </summary>
        public    bool    LoadCampMineUpgrade()
        {
            string           fileName  = dbPath + "CampMineUpgrade";
            mCampMineUpgradeDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampMineUpgrade>( fileName, mCampMineUpgradeDic, dbStoreList.listCampMineUpgrade, typeof( CampMineUpgrade ) );
            }
            else
            {
                if (dbStoreList.listCampMineUpgrade == null || dbStoreList.listCampMineUpgrade.Count == 0)
                    LoadXMLData< CampMineUpgrade >( "CampMineUpgrade", dbStoreList.listCampMineUpgrade );
                return GenDicFromList< int, CampMineUpgrade >( mCampMineUpgradeDic, dbStoreList.listCampMineUpgrade, typeof( CampMineUpgrade ) );
            }
        }

        /// <summary>
        /// The row type CampOfficeRank appears in three places: the LoadCommon and GenDicFromList
        /// generic arguments, the typeof argument, and the LoadXMLData type argument.
        /// </summary>
        public    bool    LoadCampOfficeRank()
        {
            string           fileName  = dbPath + "CampOfficeRank";
            mCampOfficeRankDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampOfficeRank>( fileName, mCampOfficeRankDic, dbStoreList.listCampOfficeRank, typeof( CampOfficeRank ) );
            }
            else
            {
                if (dbStoreList.listCampOfficeRank == null || dbStoreList.listCampOfficeRank.Count == 0)
                    LoadXMLData< CampOfficeRank >( "CampOfficeRank", dbStoreList.listCampOfficeRank );
                return GenDicFromList< int, CampOfficeRank >( mCampOfficeRankDic, dbStoreList.listCampOfficeRank, typeof( CampOfficeRank ) );
            }
        }

        /// <summary>
        /// Uses its own list, dictionary and name string, not those of LoadCampOfficeRank. All
        /// three must name CampOfficeRight for mCampOfficeRightDic to hold the right rows.
        /// </summary>
        public    bool    LoadCampOfficeRight()
        {
            string           fileName  = dbPath + "CampOfficeRight";
            mCampOfficeRightDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampOfficeRight>( fileName, mCampOfficeRightDic, dbStoreList.listCampOfficeRight, typeof( CampOfficeRight ) );
            }
            else
            {
                if (dbStoreList.listCampOfficeRight == null || dbStoreList.listCampOfficeRight.Count == 0)
                    LoadXMLData< CampOfficeRight >( "CampOfficeRight", dbStoreList.listCampOfficeRight );
                return GenDicFromList< int, CampOfficeRight >( mCampOfficeRightDic, dbStoreList.listCampOfficeRight, typeof( CampOfficeRight ) );
            }
        }

        /// <summary>
        /// In the non-XML branch this can succeed without reading anything new, if
        /// dbStoreList.listCampReward was filled earlier by any code sharing dbStoreList.
        /// </summary>
        public    bool    LoadCampReward()
        {
            string           fileName  = dbPath + "CampReward";
            mCampRewardDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampReward>( fileName, mCampRewardDic, dbStoreList.listCampReward, typeof( CampReward ) );
            }
            else
            {
                if (dbStoreList.listCampReward == null || dbStoreList.listCampReward.Count == 0)
                    LoadXMLData< CampReward >( "CampReward", dbStoreList.listCampReward );
                return GenDicFromList< int, CampReward >( mCampRewardDic, dbStoreList.listCampReward, typeof( CampReward ) );
            }
        }

        /// <summary>
        /// Clears mCampRoleRewardDic before loading. The order matters: clearing after the helper
        /// would throw away the rows it had just added.
        /// </summary>
        public    bool    LoadCampRoleReward()
        {
            string           fileName  = dbPath + "CampRoleReward";
            mCampRoleRewardDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampRoleReward>( fileName, mCampRoleRewardDic, dbStoreList.listCampRoleReward, typeof( CampRoleReward ) );
            }
            else
            {
                if (dbStoreList.listCampRoleReward == null || dbStoreList.listCampRoleReward.Count == 0)
                    LoadXMLData< CampRoleReward >( "CampRoleReward", dbStoreList.listCampRoleReward );
                return GenDicFromList< int, CampRoleReward >( mCampRoleRewardDic, dbStoreList.listCampRoleReward, typeof( CampRoleReward ) );
            }
        }

        /// <summary>
        /// Last loader in this part of DBStore. It follows the same clear, branch and return steps
        /// and ends with mCampThroughDic built from CampThrough rows.
        /// </summary>
        public    bool    LoadCampThrough()
        {
            string           fileName  = dbPath + "CampThrough";
            mCampThroughDic.Clear();
            if ( loadFromXML )
            {
                return LoadCommon<int, CampThrough>( fileName, mCampThroughDic, dbStoreList.listCampThrough, typeof( CampThrough ) );
            }
            else
            {
                if (dbStoreList.listCampThrough == null || dbStoreList.listCampThrough.Count == 0)
                    LoadXMLData< CampThrough >( "CampThrough", dbStoreList.listCampThrough );
                return GenDicFromList< int, CampThrough >( mCampThroughDic, dbStoreList.listCampThrough, typeof( CampThrough ) );
            }
        }
	}
}
