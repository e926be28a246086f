using UnityEngine;

namespace SanGuo.DB
{
    public partial class DBStore
    {

		/// <summary>
		/// Looks up one Arms row by id and loads the Arms table first if its dictionary is still
		/// empty. Every other getter in this file follows the same pattern, each with its own
		/// dictionary and loader. A miss logs a warning and returns null, so callers must check the
		/// result before using it.
		/// </summary>
		public Arms getArms( int id )
		{
			Arms t = null;
			// The load trigger is an empty dictionary, not a loaded flag. If a table has no rows
			// after loading, every call runs its loader again.
			if( mArmsDic.Count == 0 )
			{
				LoadArms() ;
			}
            // The return value of TryGetValue is ignored. On a miss it sets t to null, so the null
            // check below covers both a missing key and a key stored with a null value.
            mArmsDic.TryGetValue(id, out t);
            if (t == null)
            {
                // The warning is logged on every miss, with no throttling, so repeated lookups of
                // an absent id log once per call.
                Debug.LogWarning(string.Format("Not find id = {0}  in Arms", id));
            }
            return t;
		}
		/// <summary>
		/// Same pattern for ArmsProp. Its table loads separately from Arms, so a loaded Arms table
		/// says nothing about whether ArmsProp has been loaded.
		/// </summary>
		public ArmsProp getArmsProp( int id )
		{
			ArmsProp t = null;
			if( mArmsPropDic.Count == 0 )
			{
				LoadArmsProp() ;
			}
            mArmsPropDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArmsProp", id));
            }
            return t;
		}
		public ArmsSkill getArmsSkill( int id )
		{
			ArmsSkill t = null;
			if( mArmsSkillDic.Count == 0 )
			{
				LoadArmsSkill() ;
			}
            mArmsSkillDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArmsSkill", id));
            }
            return t;
		}
		/// <summary>
		/// The Artifact tables (Artifact, ArtifactSlot, ArtifactStar, ArtifactStrengthen,
		/// ArtifactUpgrade, ArtifactWash) each load on their own first use. Looking up ArtifactStar
		/// does not load Artifact.
		/// </summary>
		public Artifact getArtifact( int id )
		{
			Artifact t = null;
			if( mArtifactDic.Count == 0 )
			{
				LoadArtifact() ;
			}
            mArtifactDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Artifact", id));
            }
            return t;
		}
		public ArtifactSlot getArtifactSlot( int id )
		{
			ArtifactSlot t = null;
			if( mArtifactSlotDic.Count == 0 )
			{
				LoadArtifactSlot() ;
			}
            mArtifactSlotDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactSlot", id));
            }
            return t;
		}
		public ArtifactStar getArtifactStar( int id )
		{
			ArtifactStar t = null;
			if( mArtifactStarDic.Count == 0 )
			{
				LoadArtifactStar() ;
			}
            mArtifactStarDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactStar", id));
            }
            return t;
		}
		public ArtifactStrengthen getArtifactStrengthen( int id )
		{
			ArtifactStrengthen t = null;
			if( mArtifactStrengthenDic.Count == 0 )
			{
				LoadArtifactStrengthen() ;
			}
            mArtifactStrengthenDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactStrengthen", id));
            }
            return t;
		}
		public ArtifactUpgrade getArtifactUpgrade( int id )
		{
			ArtifactUpgrade t = null;
			if( mArtifactUpgradeDic.Count == 0 )
			{
				LoadArtifactUpgrade() ;
			}
            mArtifactUpgradeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactUpgrade", id));
            }
            return t;
		}
		public ArtifactWash getArtifactWash( int id )
		{
			ArtifactWash t = null;
			if( mArtifactWashDic.Count == 0 )
			{
				LoadArtifactWash() ;
			}
            mArtifactWashDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactWash", id));
            }
            return t;
		}
		public Awake getAwake( int id )
		{
			Awake t = null;
			if( mAwakeDic.Count == 0 )
			{
				LoadAwake() ;
			}
            mAwakeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Awake", id));
            }
            return t;
		}
		public BackGift getBackGift( int id )
		{
			BackGift t = null;
			if( mBackGiftDic.Count == 0 )
			{
				LoadBackGift() ;
			}
            mBackGiftDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackGift", id));
            }
            return t;
		}
		public BackLogin getBackLogin( int id )
		{
			BackLogin t = null;
			if( mBackLoginDic.Count == 0 )
			{
				LoadBackLogin() ;
			}
            mBackLoginDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackLogin", id));
            }
            return t;
		}
		public BackPay getBackPay( int id )
		{
			BackPay t = null;
			if( mBackPayDic.Count == 0 )
			{
				LoadBackPay() ;
			}
            mBackPayDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackPay", id));
            }
            return t;
		}
		/// <summary>
		/// The Barbarian tables follow the same pattern. Each of the related tables below loads
		/// independently when its own getter is first called.
		/// </summary>
		public Barbarian getBarbarian( int id )
		{
			Barbarian t = null;
			if( mBarbarianDic.Count == 0 )
			{
				LoadBarbarian() ;
			}
            mBarbarianDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Barbarian", id));
            }
            return t;
		}
		public BarbarianBase getBarbarianBase( int id )
		{
			BarbarianBase t = null;
			if( mBarbarianBaseDic.Count == 0 )
			{
				LoadBarbarianBase() ;
			}
            mBarbarianBaseDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianBase", id));
            }
            return t;
		}
		public BarbarianEvent getBarbarianEvent( int id )
		{
			BarbarianEvent t = null;
			if( mBarbarianEventDic.Count == 0 )
			{
				LoadBarbarianEvent() ;
			}
            mBarbarianEventDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianEvent", id));
            }
            return t;
		}
		public BarbarianMonster getBarbarianMonster( int id )
		{
			BarbarianMonster t = null;
			if( mBarbarianMonsterDic.Count == 0 )
			{
				LoadBarbarianMonster() ;
			}
            mBarbarianMonsterDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianMonster", id));
            }
            return t;
		}
		public BarbarianRank getBarbarianRank( int id )
		{
			BarbarianRank t = null;
			if( mBarbarianRankDic.Count == 0 )
			{
				LoadBarbarianRank() ;
			}
            mBarbarianRankDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianRank", id));
            }
            return t;
		}
		public BarbarianTimesAward getBarbarianTimesAward( int id )
		{
			BarbarianTimesAward t = null;
			if( mBarbarianTimesAwardDic.Count == 0 )
			{
				LoadBarbarianTimesAward() ;
			}
            mBarbarianTimesAwardDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianTimesAward", id));
            }
            return t;
		}
		public BossDrop getBossDrop( int id )
		{
			BossDrop t = null;
			if( mBossDropDic.Count == 0 )
			{
				LoadBossDrop() ;
			}
            mBossDropDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BossDrop", id));
            }
            return t;
		}
		public BoxN getBoxN( int id )
		{
			BoxN t = null;
			if( mBoxNDic.Count == 0 )
			{
				LoadBoxN() ;
			}
            mBoxNDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BoxN", id));
            }
            return t;
		}
		public BuffList getBuffList( int id )
		{
			BuffList t = null;
			if( mBuffListDic.Count == 0 )
			{
				LoadBuffList() ;
			}
            mBuffListDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BuffList", id));
            }
            return t;
		}
		/// <summary>
		/// The Camp tables follow the same pattern. The first call to each getter pays for that
		/// table's load, which can cause a one-off delay wherever it first happens.
		/// </summary>
		public CampActOpen getCampActOpen( int id )
		{
			CampActOpen t = null;
			if( mCampActOpenDic.Count == 0 )
			{
				LoadCampActOpen() ;
			}
            mCampActOpenDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampActOpen", id));
            }
            return t;
		}
		public CampBase getCampBase( int id )
		{
			CampBase t = null;
			if( mCampBaseDic.Count == 0 )
			{
				LoadCampBase() ;
			}
            mCampBaseDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBase", id));
            }
            return t;
		}
		public CampBattlePersonalTask getCampBattlePersonalTask( int id )
		{
			CampBattlePersonalTask t = null;
			if( mCampBattlePersonalTaskDic.Count == 0 )
			{
				LoadCampBattlePersonalTask() ;
			}
            mCampBattlePersonalTaskDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattlePersonalTask", id));
            }
            return t;
		}
		public CampBattleSlot getCampBattleSlot( int id )
		{
			CampBattleSlot t = null;
			if( mCampBattleSlotDic.Count == 0 )
			{
				LoadCampBattleSlot() ;
			}
            mCampBattleSlotDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSlot", id));
            }
            return t;
		}
		public CampBattleSpot getCampBattleSpot( int id )
		{
			CampBattleSpot t = null;
			if( mCampBattleSpotDic.Count == 0 )
			{
				LoadCampBattleSpot() ;
			}
            mCampBattleSpotDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSpot", id));
            }
            return t;
		}
		public CampBattleSpotLine getCampBattleSpotLine( int id )
		{
			CampBattleSpotLine t = null;
			if( mCampBattleSpotLineDic.Count == 0 )
			{
				LoadCampBattleSpotLine() ;
			}
            mCampBattleSpotLineDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSpotLine", id));
            }
            return t;
		}
		public CampBattleTask getCampBattleTask( int id )
		{
			CampBattleTask t = null;
			if( mCampBattleTaskDic.Count == 0 )
			{
				LoadCampBattleTask() ;
			}
            mCampBattleTaskDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleTask", id));
            }
            return t;
		}
		public CampBattleTaskOpen getCampBattleTaskOpen( int id )
		{
			CampBattleTaskOpen t = null;
			if( mCampBattleTaskOpenDic.Count == 0 )
			{
				LoadCampBattleTaskOpen() ;
			}
            mCampBattleTaskOpenDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleTaskOpen", id));
            }
            return t;
		}
		public CampGrain getCampGrain( int id )
		{
			CampGrain t = null;
			if( mCampGrainDic.Count == 0 )
			{
				LoadCampGrain() ;
			}
            mCampGrainDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampGrain", id));
            }
            return t;
		}
		public CampMine getCampMine( int id )
		{
			CampMine t = null;
			if( mCampMineDic.Count == 0 )
			{
				LoadCampMine() ;
			}
            mCampMineDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMine", id));
            }
            return t;
		}
		public CampMineProduction getCampMineProduction( int id )
		{
			CampMineProduction t = null;
			if( mCampMineProductionDic.Count == 0 )
			{
				LoadCampMineProduction() ;
			}
            mCampMineProductionDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineProduction", id));
            }
            return t;
		}
		public CampMineUnlock getCampMineUnlock( int id )
		{
			CampMineUnlock t = null;
			if( mCampMineUnlockDic.Count == 0 )
			{
				LoadCampMineUnlock() ;
			}
            mCampMineUnlockDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineUnlock", id));
            }
            return t;
		}
		public CampMineUpgrade getCampMineUpgrade( int id )
		{
			CampMineUpgrade t = null;
			if( mCampMineUpgradeDic.Count == 0 )
			{
				LoadCampMineUpgrade() ;
			}
            mCampMineUpgradeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineUpgrade", id));
            }
            return t;
		}
		public CampOfficeRank getCampOfficeRank( int id )
		{
			CampOfficeRank t = null;
			if( mCampOfficeRankDic.Count == 0 )
			{
				LoadCampOfficeRank() ;
			}
            mCampOfficeRankDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampOfficeRank", id));
            }
            return t;
		}
		public CampOfficeRight getCampOfficeRight( int id )
		{
			CampOfficeRight t = null;
			if( mCampOfficeRightDic.Count == 0 )
			{
				LoadCampOfficeRight() ;
			}
            mCampOfficeRightDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampOfficeRight", id));
            }
            return t;
		}
		public CampReward getCampReward( int id )
		{
			CampReward t = null;
			if( mCampRewardDic.Count == 0 )
			{
				LoadCampReward() ;
			}
            mCampRewardDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampReward", id));
            }
            return t;
		}
		public CampRoleReward getCampRoleReward( int id )
		{
			CampRoleReward t = null;
			if( mCampRoleRewardDic.Count == 0 )
			{
				LoadCampRoleReward() ;
			}
            mCampRoleRewardDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampRoleReward", id));
            }
            return t;
		}
		public CampThrough getCampThrough( int id )
		{
			CampThrough t = null;
			if( mCampThroughDic.Count == 0 )
			{
				LoadCampThrough() ;
			}
            mCampThroughDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampThrough", id));
            }
            return t;
		}
		public CampThroughItem getCampThroughItem( int id )
		{
			CampThroughItem t = null;
			if( mCampThroughItemDic.Count == 0 )
			{
				LoadCampThroughItem() ;
			}
            mCampThroughItemDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampThroughItem", id));
            }
            return t;
		}
		public CampTurntable getCampTurntable( int id )
		{
			CampTurntable t = null;
			if( mCampTurntableDic.Count == 0 )
			{
				LoadCampTurntable() ;
			}
            mCampTurntableDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampTurntable", id));
            }
            return t;
		}
		public ChannelBase getChannelBase( int id )
		{
			ChannelBase t = null;
			if( mChannelBaseDic.Count == 0 )
			{
				LoadChannelBase() ;
			}
            mChannelBaseDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ChannelBase", id));
            }
            return t;
		}
		public Chapter getChapter( int id )
		{
			Chapter t = null;
			if( mChapterDic.Count == 0 )
			{
				LoadChapter() ;
			}
            mChapterDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Chapter", id));
            }
            return t;
		}
		public ChatBase getChatBase( int id )
		{
			ChatBase t = null;
			if( mChatBaseDic.Count == 0 )
			{
				LoadChatBase() ;
			}
            mChatBaseDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ChatBase", id));
            }
            return t;
		}
		public ChatNotice getChatNotice( int id )
		{
			ChatNotice t = null;
			if( mChatNoticeDic.Count == 0 )
			{
				LoadChatNotice() ;
			}
            mChatNoticeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ChatNotice", id));
            }
            return t;
		}
		public Coin getCoin( int id )
		{
			Coin t = null;
			if( mCoinDic.Count == 0 )
			{
				LoadCoin() ;
			}
            mCoinDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Coin", id));
            }
            return t;
		}
		public CoinLevel getCoinLevel( int id )
		{
			CoinLevel t = null;
			if( mCoinLevelDic.Count == 0 )
			{
				LoadCoinLevel() ;
			}
            mCoinLevelDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CoinLevel", id));
            }
            return t;
		}
		public CoinPurchase getCoinPurchase( int id )
		{
			CoinPurchase t = null;
			if( mCoinPurchaseDic.Count == 0 )
			{
				LoadCoinPurchase() ;
			}
            mCoinPurchaseDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CoinPurchase", id));
            }
            return t;
		}
		/// <summary>
		/// This is the only getter here keyed by string instead of int. Dictionary.TryGetValue
		/// throws ArgumentNullException on a null key, so a null id fails here instead of logging a
		/// warning. An id that differs only in case is a different key under the default comparer.
		/// </summary>
		public CommitLike getCommitLike( string id )
		{
			CommitLike t = null;
			// The loader runs before the key is used, so even a call that is going to throw still
			// triggers the CommitLike load first.
			if( mCommitLikeDic.Count == 0 )
			{
				LoadCommitLike() ;
			}
            mCommitLikeDic.TryGetValue(id, out t);
            if (t == null)
            {
                // string.Format prints a null id as an empty string, but the lookup above would
                // already have thrown before this line runs.
                Debug.LogWarning(string.Format("Not find id = {0}  in CommitLike", id));
            }
            return t;
		}
		public DailySumPayReward getDailySumPayReward( int id )
		{
			DailySumPayReward t = null;
			if( mDailySumPayRewardDic.Count == 0 )
			{
				LoadDailySumPayReward() ;
			}
            mDailySumPayRewardDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in DailySumPayReward", id));
            }
            return t;
		}
		public DailyTask getDailyTask( int id )
		{
			DailyTask t = null;
			if( mDailyTaskDic.Count == 0 )
			{
				LoadDailyTask() ;
			}
            mDailyTaskDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in DailyTask", id));
            }
            return t;
		}
		public DepreFactor getDepreFactor( int id )
		{
			DepreFactor t = null;
			if( mDepreFactorDic.Count == 0 )
			{
				LoadDepreFactor() ;
			}
            mDepreFactorDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in DepreFactor", id));
            }
            return t;
		}
		public Drawing getDrawing( int id )
		{
			Drawing t = null;
			if( mDrawingDic.Count == 0 )
			{
				LoadDrawing() ;
			}
            mDrawingDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Drawing", id));
            }
            return t;
		}
		public Dropbox getDropbox( int id )
		{
			Dropbox t = null;
			if( mDropboxDic.Count == 0 )
			{
				LoadDropbox() ;
			}
            mDropboxDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Dropbox", id));
            }
            return t;
		}
		public Email getEmail( int id )
		{
			Email t = null;
			if( mEmailDic.Count == 0 )
			{
				LoadEmail() ;
			}
            mEmailDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Email", id));
            }
            return t;
		}
		public Equip getEquip( int id )
		{
			Equip t = null;
			if( mEquipDic.Count == 0 )
			{
				LoadEquip() ;
			}
            mEquipDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Equip", id));
            }
            return t;
		}
		public EquipBase getEquipBase( int id )
		{
			EquipBase t = null;
			if( mEquipBaseDic.Count == 0 )
			{
				LoadEquipBase() ;
			}
            mEquipBaseDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipBase", id));
            }
            return t;
		}
		public EquipCoinCost getEquipCoinCost( int id )
		{
			EquipCoinCost t = null;
			if( mEquipCoinCostDic.Count == 0 )
			{
				LoadEquipCoinCost() ;
			}
            mEquipCoinCostDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipCoinCost", id));
            }
            return t;
		}
		public EquipMaterialGroup getEquipMaterialGroup( int id )
		{
			EquipMaterialGroup t = null;
			if( mEquipMaterialGroupDic.Count == 0 )
			{
				LoadEquipMaterialGroup() ;
			}
            mEquipMaterialGroupDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipMaterialGroup", id));
            }
            return t;
		}
		public EquipRecycle getEquipRecycle( int id )
		{
			EquipRecycle t = null;
			if( mEquipRecycleDic.Count == 0 )
			{
				LoadEquipRecycle() ;
			}
            mEquipRecycleDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EquipRecycle", id));
            }
            return t;
		}
		/// <summary>
		/// Errorcode lookups follow the same miss rule. A code that is absent from the table yields
		/// null plus a warning, not a fallback entry.
		/// </summary>
		public Errorcode getErrorcode( int id )
		{
			Errorcode t = null;
			if( mErrorcodeDic.Count == 0 )
			{
				LoadErrorcode() ;
			}
            mErrorcodeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Errorcode", id));
            }
            return t;
		}
		public EventRecruit getEventRecruit( int id )
		{
			EventRecruit t = null;
			if( mEventRecruitDic.Count == 0 )
			{
				LoadEventRecruit() ;
			}
            mEventRecruitDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in EventRecruit", id));
            }
            return t;
		}
		public Exchange getExchange( int id )
		{
			Exchange t = null;
			if( mExchangeDic.Count == 0 )
			{
				LoadExchange() ;
			}
            mExchangeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Exchange", id));
            }
            return t;
		}
		public ExchangeBase getExchangeBase( int id )
		{
			ExchangeBase t = null;
			if( mExchangeBaseDic.Count == 0 )
			{
				LoadExchangeBase() ;
			}
            mExchangeBaseDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ExchangeBase", id));
            }
            return t;
		}
		/// <summary>
		/// Same pattern for FemaleFirstName, keyed by a numeric id and not by the name text.
		/// </summary>
		public FemaleFirstName getFemaleFirstName( int id )
		{
			FemaleFirstName t = null;
			if( mFemaleFirstNameDic.Count == 0 )
			{
				LoadFemaleFirstName() ;
			}
            mFemaleFirstNameDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FemaleFirstName", id));
            }
            return t;
		}
		public FightBorn getFightBorn( int id )
		{
			FightBorn t = null;
			if( mFightBornDic.Count == 0 )
			{
				LoadFightBorn() ;
			}
            mFightBornDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FightBorn", id));
            }
            return t;
		}
		public FightGuide getFightGuide( int id )
		{
			FightGuide t = null;
			if( mFightGuideDic.Count == 0 )
			{
				LoadFightGuide() ;
			}
            mFightGuideDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FightGuide", id));
            }
            return t;
		}
		public FightSet getFightSet( int id )
		{
			FightSet t = null;
			if( mFightSetDic.Count == 0 )
			{
				LoadFightSet() ;
			}
            mFightSetDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FightSet", id));
            }
            return t;
		}
		public Forge getForge( int id )
		{
			Forge t = null;
			if( mForgeDic.Count == 0 )
			{
				LoadForge() ;
			}
            mForgeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Forge", id));
            }
            return t;
		}
		public Form getForm( int id )
		{
			Form t = null;
			if( mFormDic.Count == 0 )
			{
				LoadForm() ;
			}
            mFormDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Form", id));
            }
            return t;
		}
		public FormRestrict getFormRestrict( int id )
		{
			FormRestrict t = null;
			if( mFormRestrictDic.Count == 0 )
			{
				LoadFormRestrict() ;
			}
            mFormRestrictDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FormRestrict", id));
            }
            return t;
		}
		public FragConvert getFragConvert( int id )
		{
			FragConvert t = null;
			if( mFragConvertDic.Count == 0 )
			{
				LoadFragConvert() ;
			}
            mFragConvertDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FragConvert", id));
            }
            return t;
		}
		public Function getFunction( int id )
		{
			Function t = null;
			if( mFunctionDic.Count == 0 )
			{
				LoadFunction() ;
			}
            mFunctionDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Function", id));
            }
            return t;
		}
		public FunctionOpen getFunctionOpen( int id )
		{
			FunctionOpen t = null;
			if( mFunctionOpenDic.Count == 0 )
			{
				LoadFunctionOpen() ;
			}
            mFunctionOpenDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in FunctionOpen", id));
            }
            return t;
		}
		public Fund getFund( int id )
		{
			Fund t = null;
			if( mFundDic.Count == 0 )
			{
				LoadFund() ;
			}
            mFundDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Fund", id));
            }
            return t;
		}
		public Gem getGem( int id )
		{
			Gem t = null;
			if( mGemDic.Count == 0 )
			{
				LoadGem() ;
			}
            mGemDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Gem", id));
            }
            return t;
		}
		public GemCellType getGemCellType( int id )
		{
			GemCellType t = null;
			if( mGemCellTypeDic.Count == 0 )
			{
				LoadGemCellType() ;
			}
            mGemCellTypeDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in GemCellType", id));
            }
            return t;
		}
		public Growing getGrowing( int id )
		{
			Growing t = null;
			if( mGrowingDic.Count == 0 )
			{
				LoadGrowing() ;
			}
            mGrowingDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Growing", id));
            }
            return t;
		}
		/// <summary>
		/// GuideStep follows the same pattern. Each step is looked up by id, so a gap in the step
		/// ids returns null and logs a warning instead of skipping ahead to the next step.
		/// </summary>
		public GuideStep getGuideStep( int id )
		{
			GuideStep t = null;
			if( mGuideStepDic.Count == 0 )
			{
				LoadGuideStep() ;
			}
            mGuideStepDic.TryGetValue(id, out t);
            if (t == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in GuideStep", id));
            }
            return t;
		}
	}
}
