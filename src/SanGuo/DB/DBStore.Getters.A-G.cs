/*
 * Provides lazily loaded lookups over configuration tables, each keyed by an id and kept in its
 * own dictionary field of the partial DBStore class. Each public getter follows the same steps: if
 * its dictionary is empty it runs the matching Load method, then it looks the id up, logs a Unity
 * warning on a miss and returns the row or null. A getter reads only its own dictionary and calls
 * only its own loader, so the tables share no state here and can be used in any order with no
 * setup call. Ids are ints for every table except CommitLike, which takes a string key.
 */
using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {

		/// <summary>
		/// Returns the Arms row stored under id, or null when there is none; the first call on an
		/// empty mArmsDic runs LoadArms before the lookup.
		/// </summary>
		public Arms getArms( int id )
		{
			Arms item = null;
			// Loading depends on emptiness, not on a separate loaded flag: if LoadArms leaves
			// mArmsDic empty, every later getArms call runs it again and still misses.
			if( mArmsDic.Count == 0 )
			{
				// Must run before TryGetValue so the very first lookup reads whatever LoadArms put
				// in mArmsDic; with the order reversed, the first call on a fresh store would miss
				// and warn even for a valid id.
				LoadArms() ;
			}
            // The return value of TryGetValue is ignored. On a miss it sets item to null, so the null
            // check below covers both a missing key and a key stored with a null value.
            mArmsDic.TryGetValue(id, out item);
            // This single test covers every failure case, so the warning below cannot tell an
            // absent id from one mapped to null.
            if (item == null)
            {
                // The id goes into the message through string.Format; a miss on getArms(1001) logs
                // "Not find id = 1001  in Arms". The format has two spaces before "in", which log
                // searches must match. The warning is written again on every failing call.
                Debug.LogWarning(string.Format("Not find id = {0}  in Arms", id));
            }
            // A miss yields null rather than an exception, so each caller must null-check before
            // using the row.
            return item;
		}
		/// <summary>
		/// Same load-then-lookup steps as getArms, but over mArmsPropDic with LoadArmsProp as its
		/// loader.
		/// </summary>
		public ArmsProp getArmsProp( int id )
		{
			ArmsProp item = null;
			// Emptiness is the only load trigger here too; a table that loads no rows is reloaded
			// on each call.
			if( mArmsPropDic.Count == 0 )
			{
				LoadArmsProp() ;
			}
            mArmsPropDic.TryGetValue(id, out item);
            if (item == null)
            {
                // A miss on getArmsProp(7) logs "Not find id = 7  in ArmsProp" and the method then
                // returns null.
                Debug.LogWarning(string.Format("Not find id = {0}  in ArmsProp", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an ArmsSkill row by id, running LoadArmsSkill first only when mArmsSkillDic has
		/// no entries at all.
		/// </summary>
		public ArmsSkill getArmsSkill( int id )
		{
			ArmsSkill item = null;
			if( mArmsSkillDic.Count == 0 )
			{
				LoadArmsSkill() ;
			}
            // As in getArms, the bool from TryGetValue is dropped and the null check that follows
            // decides the outcome.
            mArmsSkillDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArmsSkill", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Artifact row for id or null; a call on an empty mArtifactDic triggers
		/// LoadArtifact first.
		/// </summary>
		public Artifact getArtifact( int id )
		{
			Artifact item = null;
			if( mArtifactDic.Count == 0 )
			{
				// After this runs, the lookup reads mArtifactDic as LoadArtifact left it; ids it
				// did not add fall through to the warning.
				LoadArtifact() ;
			}
            mArtifactDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Artifact", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an ArtifactSlot row, loading mArtifactSlotDic through LoadArtifactSlot only
		/// while it is empty.
		/// </summary>
		public ArtifactSlot getArtifactSlot( int id )
		{
			ArtifactSlot item = null;
			if( mArtifactSlotDic.Count == 0 )
			{
				LoadArtifactSlot() ;
			}
            mArtifactSlotDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactSlot", id));
            }
            return item;
		}
		/// <summary>
		/// Same pattern for ArtifactStar: conditional load, lookup, warning and null on a miss.
		/// </summary>
		public ArtifactStar getArtifactStar( int id )
		{
			ArtifactStar item = null;
			if( mArtifactStarDic.Count == 0 )
			{
				LoadArtifactStar() ;
			}
            mArtifactStarDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactStar", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the ArtifactStrengthen row for id; an empty mArtifactStrengthenDic is loaded
		/// first through LoadArtifactStrengthen.
		/// </summary>
		public ArtifactStrengthen getArtifactStrengthen( int id )
		{
			ArtifactStrengthen item = null;
			if( mArtifactStrengthenDic.Count == 0 )
			{
				LoadArtifactStrengthen() ;
			}
            mArtifactStrengthenDic.TryGetValue(id, out item);
            if (item == null)
            {
                // Logs the miss with the table name ArtifactStrengthen so the warning points at
                // the table that lacked the id.
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactStrengthen", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an ArtifactUpgrade row by id, with the usual load-on-empty step before the
		/// lookup.
		/// </summary>
		public ArtifactUpgrade getArtifactUpgrade( int id )
		{
			ArtifactUpgrade item = null;
			if( mArtifactUpgradeDic.Count == 0 )
			{
				LoadArtifactUpgrade() ;
			}
            mArtifactUpgradeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactUpgrade", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the ArtifactWash row for id, or null with a warning when mArtifactWashDic has no
		/// such key after loading.
		/// </summary>
		public ArtifactWash getArtifactWash( int id )
		{
			ArtifactWash item = null;
			if( mArtifactWashDic.Count == 0 )
			{
				LoadArtifactWash() ;
			}
            mArtifactWashDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactWash", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Awake row for id; the loader LoadAwake runs only while mAwakeDic is empty.
		/// </summary>
		public Awake getAwake( int id )
		{
			Awake item = null;
			if( mAwakeDic.Count == 0 )
			{
				LoadAwake() ;
			}
            // A zero or negative id is looked up like any other key; it only fails if the table
            // holds no such entry.
            mAwakeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Awake", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a BackGift row; like every getter here it loads its own dictionary and no other
		/// table.
		/// </summary>
		public BackGift getBackGift( int id )
		{
			BackGift item = null;
			if( mBackGiftDic.Count == 0 )
			{
				LoadBackGift() ;
			}
            mBackGiftDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackGift", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the BackLogin row for id, loading mBackLoginDic on first use when it is empty.
		/// </summary>
		public BackLogin getBackLogin( int id )
		{
			BackLogin item = null;
			if( mBackLoginDic.Count == 0 )
			{
				LoadBackLogin() ;
			}
            mBackLoginDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackLogin", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the BackPay row for id or null, after loading mBackPayDic through LoadBackPay if
		/// it is empty.
		/// </summary>
		public BackPay getBackPay( int id )
		{
			BackPay item = null;
			if( mBackPayDic.Count == 0 )
			{
				LoadBackPay() ;
			}
            mBackPayDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackPay", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a Barbarian row by id, with the conditional LoadBarbarian call guarding the
		/// first access.
		/// </summary>
		public Barbarian getBarbarian( int id )
		{
			Barbarian item = null;
			if( mBarbarianDic.Count == 0 )
			{
				LoadBarbarian() ;
			}
            mBarbarianDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Barbarian", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the BarbarianBase row for id; an empty mBarbarianBaseDic is loaded before the
		/// lookup.
		/// </summary>
		public BarbarianBase getBarbarianBase( int id )
		{
			BarbarianBase item = null;
			if( mBarbarianBaseDic.Count == 0 )
			{
				LoadBarbarianBase() ;
			}
            mBarbarianBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianBase", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a BarbarianEvent row, logging a warning naming BarbarianEvent when the id is
		/// absent.
		/// </summary>
		public BarbarianEvent getBarbarianEvent( int id )
		{
			BarbarianEvent item = null;
			if( mBarbarianEventDic.Count == 0 )
			{
				LoadBarbarianEvent() ;
			}
            mBarbarianEventDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianEvent", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the BarbarianMonster row for id, or null after a warning on a miss.
		/// </summary>
		public BarbarianMonster getBarbarianMonster( int id )
		{
			BarbarianMonster item = null;
			if( mBarbarianMonsterDic.Count == 0 )
			{
				LoadBarbarianMonster() ;
			}
            mBarbarianMonsterDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianMonster", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a BarbarianRank row by id; loading through LoadBarbarianRank happens only on an
		/// empty dictionary.
		/// </summary>
		public BarbarianRank getBarbarianRank( int id )
		{
			BarbarianRank item = null;
			if( mBarbarianRankDic.Count == 0 )
			{
				LoadBarbarianRank() ;
			}
            mBarbarianRankDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianRank", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the BarbarianTimesAward row for id, following the same load-on-empty then lookup
		/// order.
		/// </summary>
		public BarbarianTimesAward getBarbarianTimesAward( int id )
		{
			BarbarianTimesAward item = null;
			if( mBarbarianTimesAwardDic.Count == 0 )
			{
				LoadBarbarianTimesAward() ;
			}
            mBarbarianTimesAwardDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianTimesAward", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a BossDrop row; a miss on getBossDrop(3) logs "Not find id = 3  in BossDrop"
		/// and returns null.
		/// </summary>
		public BossDrop getBossDrop( int id )
		{
			BossDrop item = null;
			if( mBossDropDic.Count == 0 )
			{
				LoadBossDrop() ;
			}
            mBossDropDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BossDrop", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the BoxN row for id, loading mBoxNDic through LoadBoxN while it holds no
		/// entries.
		/// </summary>
		public BoxN getBoxN( int id )
		{
			BoxN item = null;
			if( mBoxNDic.Count == 0 )
			{
				LoadBoxN() ;
			}
            mBoxNDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BoxN", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a BuffList row by id, with the usual conditional load before the lookup.
		/// </summary>
		public BuffList getBuffList( int id )
		{
			BuffList item = null;
			if( mBuffListDic.Count == 0 )
			{
				LoadBuffList() ;
			}
            mBuffListDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BuffList", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampActOpen row for id, or null with a warning when absent.
		/// </summary>
		public CampActOpen getCampActOpen( int id )
		{
			CampActOpen item = null;
			if( mCampActOpenDic.Count == 0 )
			{
				LoadCampActOpen() ;
			}
            mCampActOpenDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampActOpen", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampBase row; mCampBaseDic is loaded by LoadCampBase on first use when empty.
		/// </summary>
		public CampBase getCampBase( int id )
		{
			CampBase item = null;
			if( mCampBaseDic.Count == 0 )
			{
				LoadCampBase() ;
			}
            mCampBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBase", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampBattlePersonalTask row for id, using the same load, lookup and warn
		/// steps.
		/// </summary>
		public CampBattlePersonalTask getCampBattlePersonalTask( int id )
		{
			CampBattlePersonalTask item = null;
			if( mCampBattlePersonalTaskDic.Count == 0 )
			{
				LoadCampBattlePersonalTask() ;
			}
            mCampBattlePersonalTaskDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattlePersonalTask", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampBattleSlot row by id and returns it or null.
		/// </summary>
		public CampBattleSlot getCampBattleSlot( int id )
		{
			CampBattleSlot item = null;
			if( mCampBattleSlotDic.Count == 0 )
			{
				LoadCampBattleSlot() ;
			}
            mCampBattleSlotDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSlot", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampBattleSpot row for id; LoadCampBattleSpot runs only while
		/// mCampBattleSpotDic is empty.
		/// </summary>
		public CampBattleSpot getCampBattleSpot( int id )
		{
			CampBattleSpot item = null;
			if( mCampBattleSpotDic.Count == 0 )
			{
				LoadCampBattleSpot() ;
			}
            mCampBattleSpotDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSpot", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampBattleSpotLine row, warning with the table name CampBattleSpotLine on a
		/// miss.
		/// </summary>
		public CampBattleSpotLine getCampBattleSpotLine( int id )
		{
			CampBattleSpotLine item = null;
			if( mCampBattleSpotLineDic.Count == 0 )
			{
				LoadCampBattleSpotLine() ;
			}
            mCampBattleSpotLineDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSpotLine", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampBattleTask row for id, after loading its dictionary if it has no
		/// entries.
		/// </summary>
		public CampBattleTask getCampBattleTask( int id )
		{
			CampBattleTask item = null;
			if( mCampBattleTaskDic.Count == 0 )
			{
				LoadCampBattleTask() ;
			}
            mCampBattleTaskDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleTask", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampBattleTaskOpen row; this table has its own dictionary and loader,
		/// separate from CampBattleTask.
		/// </summary>
		public CampBattleTaskOpen getCampBattleTaskOpen( int id )
		{
			CampBattleTaskOpen item = null;
			if( mCampBattleTaskOpenDic.Count == 0 )
			{
				LoadCampBattleTaskOpen() ;
			}
            mCampBattleTaskOpenDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleTaskOpen", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampGrain row for id, or null after logging a warning.
		/// </summary>
		public CampGrain getCampGrain( int id )
		{
			CampGrain item = null;
			if( mCampGrainDic.Count == 0 )
			{
				LoadCampGrain() ;
			}
            mCampGrainDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampGrain", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampMine row by id, with LoadCampMine run first on an empty mCampMineDic.
		/// </summary>
		public CampMine getCampMine( int id )
		{
			CampMine item = null;
			if( mCampMineDic.Count == 0 )
			{
				LoadCampMine() ;
			}
            mCampMineDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMine", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampMineProduction row for id; its dictionary is loaded independently of
		/// mCampMineDic.
		/// </summary>
		public CampMineProduction getCampMineProduction( int id )
		{
			CampMineProduction item = null;
			if( mCampMineProductionDic.Count == 0 )
			{
				LoadCampMineProduction() ;
			}
            mCampMineProductionDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineProduction", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampMineUnlock row, loading mCampMineUnlockDic only when it is empty.
		/// </summary>
		public CampMineUnlock getCampMineUnlock( int id )
		{
			CampMineUnlock item = null;
			if( mCampMineUnlockDic.Count == 0 )
			{
				LoadCampMineUnlock() ;
			}
            mCampMineUnlockDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineUnlock", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampMineUpgrade row for id, or null with a warning on a miss.
		/// </summary>
		public CampMineUpgrade getCampMineUpgrade( int id )
		{
			CampMineUpgrade item = null;
			if( mCampMineUpgradeDic.Count == 0 )
			{
				LoadCampMineUpgrade() ;
			}
            mCampMineUpgradeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineUpgrade", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampOfficeRank row by id through the same conditional load and lookup.
		/// </summary>
		public CampOfficeRank getCampOfficeRank( int id )
		{
			CampOfficeRank item = null;
			if( mCampOfficeRankDic.Count == 0 )
			{
				LoadCampOfficeRank() ;
			}
            mCampOfficeRankDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampOfficeRank", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampOfficeRight row for id, loading mCampOfficeRightDic through
		/// LoadCampOfficeRight while empty.
		/// </summary>
		public CampOfficeRight getCampOfficeRight( int id )
		{
			CampOfficeRight item = null;
			if( mCampOfficeRightDic.Count == 0 )
			{
				LoadCampOfficeRight() ;
			}
            mCampOfficeRightDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampOfficeRight", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampReward row; a miss logs a warning naming CampReward and returns null.
		/// </summary>
		public CampReward getCampReward( int id )
		{
			CampReward item = null;
			if( mCampRewardDic.Count == 0 )
			{
				LoadCampReward() ;
			}
            mCampRewardDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampReward", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampRoleReward row for id, with the usual load-on-empty step.
		/// </summary>
		public CampRoleReward getCampRoleReward( int id )
		{
			CampRoleReward item = null;
			if( mCampRoleRewardDic.Count == 0 )
			{
				LoadCampRoleReward() ;
			}
            mCampRoleRewardDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampRoleReward", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampThrough row by id and returns it or null.
		/// </summary>
		public CampThrough getCampThrough( int id )
		{
			CampThrough item = null;
			if( mCampThroughDic.Count == 0 )
			{
				LoadCampThrough() ;
			}
            mCampThroughDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampThrough", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CampThroughItem row for id from mCampThroughItemDic, which is separate from
		/// mCampThroughDic.
		/// </summary>
		public CampThroughItem getCampThroughItem( int id )
		{
			CampThroughItem item = null;
			if( mCampThroughItemDic.Count == 0 )
			{
				LoadCampThroughItem() ;
			}
            mCampThroughItemDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampThroughItem", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CampTurntable row, loading its dictionary first if it holds nothing.
		/// </summary>
		public CampTurntable getCampTurntable( int id )
		{
			CampTurntable item = null;
			if( mCampTurntableDic.Count == 0 )
			{
				LoadCampTurntable() ;
			}
            mCampTurntableDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampTurntable", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the ChannelBase row for id, or null after a warning when it is absent.
		/// </summary>
		public ChannelBase getChannelBase( int id )
		{
			ChannelBase item = null;
			if( mChannelBaseDic.Count == 0 )
			{
				LoadChannelBase() ;
			}
            mChannelBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ChannelBase", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a Chapter row by id; LoadChapter runs only while mChapterDic is empty.
		/// </summary>
		public Chapter getChapter( int id )
		{
			Chapter item = null;
			if( mChapterDic.Count == 0 )
			{
				LoadChapter() ;
			}
            mChapterDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Chapter", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the ChatBase row for id through the same load, lookup and warn sequence.
		/// </summary>
		public ChatBase getChatBase( int id )
		{
			ChatBase item = null;
			if( mChatBaseDic.Count == 0 )
			{
				LoadChatBase() ;
			}
            mChatBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ChatBase", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a ChatNotice row, logging a ChatNotice warning on a miss.
		/// </summary>
		public ChatNotice getChatNotice( int id )
		{
			ChatNotice item = null;
			if( mChatNoticeDic.Count == 0 )
			{
				LoadChatNotice() ;
			}
            mChatNoticeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ChatNotice", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Coin row for id, loading mCoinDic through LoadCoin when it is empty.
		/// </summary>
		public Coin getCoin( int id )
		{
			Coin item = null;
			if( mCoinDic.Count == 0 )
			{
				LoadCoin() ;
			}
            mCoinDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Coin", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a CoinLevel row by id, or returns null with a warning.
		/// </summary>
		public CoinLevel getCoinLevel( int id )
		{
			CoinLevel item = null;
			if( mCoinLevelDic.Count == 0 )
			{
				LoadCoinLevel() ;
			}
            mCoinLevelDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CoinLevel", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the CoinPurchase row for id after the conditional LoadCoinPurchase call.
		/// </summary>
		public CoinPurchase getCoinPurchase( int id )
		{
			CoinPurchase item = null;
			if( mCoinPurchaseDic.Count == 0 )
			{
				LoadCoinPurchase() ;
			}
            mCoinPurchaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CoinPurchase", id));
            }
            return item;
		}
		/// <summary>
		/// Unlike the other getters, this one is keyed by a string, so mCommitLikeDic is looked up
		/// with the string id as given, with no conversion to a number.
		/// </summary>
		public CommitLike getCommitLike( string id )
		{
			CommitLike item = null;
			if( mCommitLikeDic.Count == 0 )
			{
				LoadCommitLike() ;
			}
            mCommitLikeDic.TryGetValue(id, out item);
            if (item == null)
            {
                // The string key appears in the message as is: getCommitLike("a1") on a miss logs
                // "Not find id = a1  in CommitLike".
                Debug.LogWarning(string.Format("Not find id = {0}  in CommitLike", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the DailySumPayReward row for id, loading its dictionary on first use when
		/// empty.
		/// </summary>
		public DailySumPayReward getDailySumPayReward( int id )
		{
			DailySumPayReward item = null;
			if( mDailySumPayRewardDic.Count == 0 )
			{
				LoadDailySumPayReward() ;
			}
            mDailySumPayRewardDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in DailySumPayReward", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a DailyTask row by id, or returns null after a warning.
		/// </summary>
		public DailyTask getDailyTask( int id )
		{
			DailyTask item = null;
			if( mDailyTaskDic.Count == 0 )
			{
				LoadDailyTask() ;
			}
            mDailyTaskDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in DailyTask", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the DepreFactor row for id; LoadDepreFactor runs only while mDepreFactorDic is
		/// empty.
		/// </summary>
		public DepreFactor getDepreFactor( int id )
		{
			DepreFactor item = null;
			if( mDepreFactorDic.Count == 0 )
			{
				LoadDepreFactor() ;
			}
            mDepreFactorDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in DepreFactor", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a Drawing row using the same conditional load then lookup.
		/// </summary>
		public Drawing getDrawing( int id )
		{
			Drawing item = null;
			if( mDrawingDic.Count == 0 )
			{
				LoadDrawing() ;
			}
            mDrawingDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Drawing", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Dropbox row for id, or null with a Dropbox warning on a miss.
		/// </summary>
		public Dropbox getDropbox( int id )
		{
			Dropbox item = null;
			if( mDropboxDic.Count == 0 )
			{
				LoadDropbox() ;
			}
            mDropboxDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Dropbox", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an Email row by id, loading mEmailDic first if it has no entries.
		/// </summary>
		public Email getEmail( int id )
		{
			Email item = null;
			if( mEmailDic.Count == 0 )
			{
				LoadEmail() ;
			}
            mEmailDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Email", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Equip row for id; the Equip and EquipBase tables are loaded and queried
		/// separately.
		/// </summary>
		public Equip getEquip( int id )
		{
			Equip item = null;
			if( mEquipDic.Count == 0 )
			{
				LoadEquip() ;
			}
            mEquipDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Equip", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an EquipBase row, loading mEquipBaseDic through LoadEquipBase while it is
		/// empty.
		/// </summary>
		public EquipBase getEquipBase( int id )
		{
			EquipBase item = null;
			if( mEquipBaseDic.Count == 0 )
			{
				LoadEquipBase() ;
			}
            mEquipBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipBase", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the EquipCoinCost row for id, or null after logging a warning.
		/// </summary>
		public EquipCoinCost getEquipCoinCost( int id )
		{
			EquipCoinCost item = null;
			if( mEquipCoinCostDic.Count == 0 )
			{
				LoadEquipCoinCost() ;
			}
            mEquipCoinCostDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipCoinCost", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an EquipMaterialGroup row by id with the usual load-on-empty step.
		/// </summary>
		public EquipMaterialGroup getEquipMaterialGroup( int id )
		{
			EquipMaterialGroup item = null;
			if( mEquipMaterialGroupDic.Count == 0 )
			{
				LoadEquipMaterialGroup() ;
			}
            mEquipMaterialGroupDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipMaterialGroup", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the EquipRecycle row for id, loading its dictionary when empty.
		/// </summary>
		public EquipRecycle getEquipRecycle( int id )
		{
			EquipRecycle item = null;
			if( mEquipRecycleDic.Count == 0 )
			{
				LoadEquipRecycle() ;
			}
            mEquipRecycleDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipRecycle", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an Errorcode row by id; a missing code logs a warning and returns null rather
		/// than throwing.
		/// </summary>
		public Errorcode getErrorcode( int id )
		{
			Errorcode item = null;
			if( mErrorcodeDic.Count == 0 )
			{
				LoadErrorcode() ;
			}
            mErrorcodeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Errorcode", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the EventRecruit row for id through the shared load, lookup and warn steps.
		/// </summary>
		public EventRecruit getEventRecruit( int id )
		{
			EventRecruit item = null;
			if( mEventRecruitDic.Count == 0 )
			{
				LoadEventRecruit() ;
			}
            mEventRecruitDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EventRecruit", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up an Exchange row, loading mExchangeDic through LoadExchange if it is empty.
		/// </summary>
		public Exchange getExchange( int id )
		{
			Exchange item = null;
			if( mExchangeDic.Count == 0 )
			{
				LoadExchange() ;
			}
            mExchangeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Exchange", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the ExchangeBase row for id from its own dictionary, separate from mExchangeDic.
		/// </summary>
		public ExchangeBase getExchangeBase( int id )
		{
			ExchangeBase item = null;
			if( mExchangeBaseDic.Count == 0 )
			{
				LoadExchangeBase() ;
			}
            mExchangeBaseDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ExchangeBase", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a FemaleFirstName row by id, or returns null with a warning.
		/// </summary>
		public FemaleFirstName getFemaleFirstName( int id )
		{
			FemaleFirstName item = null;
			if( mFemaleFirstNameDic.Count == 0 )
			{
				LoadFemaleFirstName() ;
			}
            mFemaleFirstNameDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FemaleFirstName", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the FightBorn row for id, loading mFightBornDic first when it holds no entries.
		/// </summary>
		public FightBorn getFightBorn( int id )
		{
			FightBorn item = null;
			if( mFightBornDic.Count == 0 )
			{
				LoadFightBorn() ;
			}
            mFightBornDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FightBorn", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a FightGuide row using the same conditional load and lookup.
		/// </summary>
		public FightGuide getFightGuide( int id )
		{
			FightGuide item = null;
			if( mFightGuideDic.Count == 0 )
			{
				LoadFightGuide() ;
			}
            mFightGuideDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FightGuide", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the FightSet row for id, or null with a FightSet warning on a miss.
		/// </summary>
		public FightSet getFightSet( int id )
		{
			FightSet item = null;
			if( mFightSetDic.Count == 0 )
			{
				LoadFightSet() ;
			}
            mFightSetDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FightSet", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a Forge row by id; LoadForge runs only while mForgeDic is empty.
		/// </summary>
		public Forge getForge( int id )
		{
			Forge item = null;
			if( mForgeDic.Count == 0 )
			{
				LoadForge() ;
			}
            mForgeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Forge", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Form row for id, loading mFormDic on first use.
		/// </summary>
		public Form getForm( int id )
		{
			Form item = null;
			if( mFormDic.Count == 0 )
			{
				LoadForm() ;
			}
            mFormDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Form", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a FormRestrict row, warning with the table name FormRestrict when absent.
		/// </summary>
		public FormRestrict getFormRestrict( int id )
		{
			FormRestrict item = null;
			if( mFormRestrictDic.Count == 0 )
			{
				LoadFormRestrict() ;
			}
            mFormRestrictDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FormRestrict", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the FragConvert row for id, after loading its dictionary if empty.
		/// </summary>
		public FragConvert getFragConvert( int id )
		{
			FragConvert item = null;
			if( mFragConvertDic.Count == 0 )
			{
				LoadFragConvert() ;
			}
            mFragConvertDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FragConvert", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a Function row by id through the same load, lookup and warn sequence.
		/// </summary>
		public Function getFunction( int id )
		{
			Function item = null;
			if( mFunctionDic.Count == 0 )
			{
				LoadFunction() ;
			}
            mFunctionDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Function", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the FunctionOpen row for id from its own dictionary, separate from mFunctionDic.
		/// </summary>
		public FunctionOpen getFunctionOpen( int id )
		{
			FunctionOpen item = null;
			if( mFunctionOpenDic.Count == 0 )
			{
				LoadFunctionOpen() ;
			}
            mFunctionOpenDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FunctionOpen", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a Fund row, loading mFundDic through LoadFund while it is empty.
		/// </summary>
		public Fund getFund( int id )
		{
			Fund item = null;
			if( mFundDic.Count == 0 )
			{
				LoadFund() ;
			}
            mFundDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Fund", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Gem row for id, or null after a warning.
		/// </summary>
		public Gem getGem( int id )
		{
			Gem item = null;
			if( mGemDic.Count == 0 )
			{
				LoadGem() ;
			}
            mGemDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Gem", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a GemCellType row by id, loading mGemCellTypeDic first if it is empty.
		/// </summary>
		public GemCellType getGemCellType( int id )
		{
			GemCellType item = null;
			if( mGemCellTypeDic.Count == 0 )
			{
				LoadGemCellType() ;
			}
            mGemCellTypeDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in GemCellType", id));
            }
            return item;
		}
		/// <summary>
		/// Returns the Growing row for id with the usual conditional load.
		/// </summary>
		public Growing getGrowing( int id )
		{
			Growing item = null;
			if( mGrowingDic.Count == 0 )
			{
				LoadGrowing() ;
			}
            mGrowingDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Growing", id));
            }
            return item;
		}
		/// <summary>
		/// Looks up a GuideStep row; as with every getter here, a miss logs "Not find id = {id}  in
		/// GuideStep" and returns null.
		/// </summary>
		public GuideStep getGuideStep( int id )
		{
			GuideStep item = null;
			if( mGuideStepDic.Count == 0 )
			{
				LoadGuideStep() ;
			}
            mGuideStepDic.TryGetValue(id, out item);
            if (item == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in GuideStep", id));
            }
            // Returns the row or null; callers must handle null, since a miss logs a warning
            // without throwing.
            return item;
		}
	}
}
