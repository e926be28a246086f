/*
 * Builds lookup dictionaries for a run of data tables, with one public loader per table and every
 * loader following the same two-route scheme. Each loader first empties its dictionary. When
 * loadFromXML is set, it hands LoadCommon four things: a path made of dbPath plus the table name,
 * the dictionary, the matching list on dbStoreList, and the row Type. Otherwise it fills that list
 * through LoadXMLData only when the list is null or empty, then builds the dictionary from the
 * list with GenDicFromList. The shared state is dbPath, loadFromXML and dbStoreList, and
 * dbStoreList must be non-null whenever a loader runs because each loader dereferences it.
 */
namespace SanGuo.DB
{
    public partial class DBStore
    {
		/// <summary>
		/// Loads the CampThroughItem table into mCampThroughItemDic, keyed by int, and returns the
		/// bool reported by whichever helper did the work. Every loader below repeats these exact
		/// steps with its own table name, dictionary and list, so the step notes here apply to all
		/// of them.
		/// </summary>
		public bool LoadCampThroughItem() 
		{
	   		// The table name is appended to dbPath by plain concatenation with no separator added.
	   		// For dbPath "cfg/" the result is "cfg/CampThroughItem", so any separator must already
	   		// be part of dbPath. This string is the one LoadCommon receives.
	   		string path = dbPath + "CampThroughItem";
			// Emptying the dictionary before either route runs means a second call starts from
			// nothing instead of adding to entries left by an earlier load.
			mCampThroughItemDic.Clear();
			// loadFromXML is a field read on each call, so changing it between calls switches the
			// route the next loader takes without touching any dictionary.
			if (loadFromXML) {
				// The dictionary, the dbStoreList list and the runtime Type go to LoadCommon
				// together, with int as the key type argument. Its bool becomes this method's
				// result.
				return LoadCommon<int, CampThroughItem>(path, mCampThroughItemDic, dbStoreList.listCampThroughItem,  typeof(CampThroughItem));
			}else {
				// The || short-circuits, so Count is read only on a non-null list. A list that
				// already holds rows is reused untouched, which makes dbStoreList serve as a cache
				// across repeated loads on this route.
				if ((dbStoreList.listCampThroughItem == null || dbStoreList.listCampThroughItem.Count == 0)) {
					// LoadXMLData receives the bare table name, not the dbPath-based string,
					// together with the list reference it is meant to fill.
					LoadXMLData<CampThroughItem>("CampThroughItem", dbStoreList.listCampThroughItem );
				}
				// The dictionary is built from whatever the list holds at this point. If
				// listCampThroughItem already had 12 rows, no reload happens and those same 12
				// rows are handed to GenDicFromList.
				return GenDicFromList<int, CampThroughItem>(mCampThroughItemDic, dbStoreList.listCampThroughItem, typeof(CampThroughItem));
			}
	   }
	  
		/// <summary>
		/// Loads the CampTurntable table into mCampTurntableDic by the same two routes. The int key
		/// type and the typeof(CampTurntable) argument must name the same row type that the
		/// dbStoreList list holds.
		/// </summary>
		public bool LoadCampTurntable() 
		{
	   		string path = dbPath + "CampTurntable";
			mCampTurntableDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, CampTurntable>(path, mCampTurntableDic, dbStoreList.listCampTurntable,  typeof(CampTurntable));
			}else {
				// A null list and an empty list both trigger LoadXMLData, and only a list with at
				// least one row skips it.
				if ((dbStoreList.listCampTurntable == null || dbStoreList.listCampTurntable.Count == 0)) {
					LoadXMLData<CampTurntable>("CampTurntable", dbStoreList.listCampTurntable );
				}
				return GenDicFromList<int, CampTurntable>(mCampTurntableDic, dbStoreList.listCampTurntable, typeof(CampTurntable));
			}
	   }
	  
		/// <summary>
		/// Loads ChannelBase rows into mChannelBaseDic, so on the list route a call reflects any
		/// rows already sitting in dbStoreList.listChannelBase.
		/// </summary>
		public bool LoadChannelBase() 
		{
	   		string path = dbPath + "ChannelBase";
			mChannelBaseDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, ChannelBase>(path, mChannelBaseDic, dbStoreList.listChannelBase,  typeof(ChannelBase));
			}else {
				if ((dbStoreList.listChannelBase == null || dbStoreList.listChannelBase.Count == 0)) {
					LoadXMLData<ChannelBase>("ChannelBase", dbStoreList.listChannelBase );
				}
				return GenDicFromList<int, ChannelBase>(mChannelBaseDic, dbStoreList.listChannelBase, typeof(ChannelBase));
			}
	   }
	  
		/// <summary>
		/// Loads Chapter rows into mChapterDic. The result is false or true exactly as LoadCommon
		/// or GenDicFromList reports, with nothing further checked here.
		/// </summary>
		public bool LoadChapter() 
		{
	   		string path = dbPath + "Chapter";
			// Clearing happens even when the later helper call fails, so a failed reload leaves
			// this dictionary without its earlier contents.
			mChapterDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Chapter>(path, mChapterDic, dbStoreList.listChapter,  typeof(Chapter));
			}else {
				if ((dbStoreList.listChapter == null || dbStoreList.listChapter.Count == 0)) {
					LoadXMLData<Chapter>("Chapter", dbStoreList.listChapter );
				}
				return GenDicFromList<int, Chapter>(mChapterDic, dbStoreList.listChapter, typeof(Chapter));
			}
	   }
	  
		/// <summary>
		/// Loads ChatBase rows into mChatBaseDic, with path built the same way as in every other
		/// loader in this file.
		/// </summary>
		public bool LoadChatBase() 
		{
	   		string path = dbPath + "ChatBase";
			mChatBaseDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, ChatBase>(path, mChatBaseDic, dbStoreList.listChatBase,  typeof(ChatBase));
			}else {
				if ((dbStoreList.listChatBase == null || dbStoreList.listChatBase.Count == 0)) {
					LoadXMLData<ChatBase>("ChatBase", dbStoreList.listChatBase );
				}
				return GenDicFromList<int, ChatBase>(mChatBaseDic, dbStoreList.listChatBase, typeof(ChatBase));
			}
	   }
	  
		/// <summary>
		/// Loads ChatNotice rows into mChatNoticeDic. If listChatNotice holds 5 rows with
		/// loadFromXML false, LoadXMLData is skipped and GenDicFromList receives those 5.
		/// </summary>
		public bool LoadChatNotice() 
		{
	   		string path = dbPath + "ChatNotice";
			mChatNoticeDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, ChatNotice>(path, mChatNoticeDic, dbStoreList.listChatNotice,  typeof(ChatNotice));
			}else {
				if ((dbStoreList.listChatNotice == null || dbStoreList.listChatNotice.Count == 0)) {
					LoadXMLData<ChatNotice>("ChatNotice", dbStoreList.listChatNotice );
				}
				return GenDicFromList<int, ChatNotice>(mChatNoticeDic, dbStoreList.listChatNotice, typeof(ChatNotice));
			}
	   }
	  
		/// <summary>
		/// Loads Coin rows into mCoinDic. Calling it twice on the list route reads the file data at
		/// most once, because the second call finds the list already filled.
		/// </summary>
		public bool LoadCoin() 
		{
	   		string path = dbPath + "Coin";
			mCoinDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Coin>(path, mCoinDic, dbStoreList.listCoin,  typeof(Coin));
			}else {
				if ((dbStoreList.listCoin == null || dbStoreList.listCoin.Count == 0)) {
					LoadXMLData<Coin>("Coin", dbStoreList.listCoin );
				}
				return GenDicFromList<int, Coin>(mCoinDic, dbStoreList.listCoin, typeof(Coin));
			}
	   }
	  
		/// <summary>
		/// Loads CoinLevel rows into mCoinLevelDic using the shared clear-then-load order.
		/// </summary>
		public bool LoadCoinLevel() 
		{
	   		string path = dbPath + "CoinLevel";
			mCoinLevelDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, CoinLevel>(path, mCoinLevelDic, dbStoreList.listCoinLevel,  typeof(CoinLevel));
			}else {
				if ((dbStoreList.listCoinLevel == null || dbStoreList.listCoinLevel.Count == 0)) {
					LoadXMLData<CoinLevel>("CoinLevel", dbStoreList.listCoinLevel );
				}
				return GenDicFromList<int, CoinLevel>(mCoinLevelDic, dbStoreList.listCoinLevel, typeof(CoinLevel));
			}
	   }
	  
		/// <summary>
		/// Loads CoinPurchase rows into mCoinPurchaseDic, passing the same list to either helper so
		/// both routes share one backing list.
		/// </summary>
		public bool LoadCoinPurchase() 
		{
	   		string path = dbPath + "CoinPurchase";
			mCoinPurchaseDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, CoinPurchase>(path, mCoinPurchaseDic, dbStoreList.listCoinPurchase,  typeof(CoinPurchase));
			}else {
				if ((dbStoreList.listCoinPurchase == null || dbStoreList.listCoinPurchase.Count == 0)) {
					LoadXMLData<CoinPurchase>("CoinPurchase", dbStoreList.listCoinPurchase );
				}
				return GenDicFromList<int, CoinPurchase>(mCoinPurchaseDic, dbStoreList.listCoinPurchase, typeof(CoinPurchase));
			}
	   }
	  
		/// <summary>
		/// Loads CommitLike rows into mCommitLikeDic. This is the only loader in this file that
		/// uses a string key, so both helper calls name string as their first type argument and the
		/// dictionary field must be declared with string keys to match.
		/// </summary>
		public bool LoadCommitLike() 
		{
	   		string path = dbPath + "CommitLike";
			mCommitLikeDic.Clear();
			if (loadFromXML) {
				// The string key type here must agree with the key type of mCommitLikeDic, or the
				// call will not compile.
				return LoadCommon<string, CommitLike>(path, mCommitLikeDic, dbStoreList.listCommitLike,  typeof(CommitLike));
			}else {
				if ((dbStoreList.listCommitLike == null || dbStoreList.listCommitLike.Count == 0)) {
					LoadXMLData<CommitLike>("CommitLike", dbStoreList.listCommitLike );
				}
				return GenDicFromList<string, CommitLike>(mCommitLikeDic, dbStoreList.listCommitLike, typeof(CommitLike));
			}
	   }
	  
		/// <summary>
		/// Loads DailySumPayReward rows into mDailySumPayRewardDic by the shared two-route scheme,
		/// keyed by int.
		/// </summary>
		public bool LoadDailySumPayReward() 
		{
	   		string path = dbPath + "DailySumPayReward";
			mDailySumPayRewardDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, DailySumPayReward>(path, mDailySumPayRewardDic, dbStoreList.listDailySumPayReward,  typeof(DailySumPayReward));
			}else {
				if ((dbStoreList.listDailySumPayReward == null || dbStoreList.listDailySumPayReward.Count == 0)) {
					LoadXMLData<DailySumPayReward>("DailySumPayReward", dbStoreList.listDailySumPayReward );
				}
				return GenDicFromList<int, DailySumPayReward>(mDailySumPayRewardDic, dbStoreList.listDailySumPayReward, typeof(DailySumPayReward));
			}
	   }
	  
		/// <summary>
		/// Loads DailyTask rows into mDailyTaskDic. On the list route the loaded data lives in
		/// dbStoreList.listDailyTask, and the dictionary is built from it.
		/// </summary>
		public bool LoadDailyTask() 
		{
	   		string path = dbPath + "DailyTask";
			mDailyTaskDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, DailyTask>(path, mDailyTaskDic, dbStoreList.listDailyTask,  typeof(DailyTask));
			}else {
				if ((dbStoreList.listDailyTask == null || dbStoreList.listDailyTask.Count == 0)) {
					LoadXMLData<DailyTask>("DailyTask", dbStoreList.listDailyTask );
				}
				return GenDicFromList<int, DailyTask>(mDailyTaskDic, dbStoreList.listDailyTask, typeof(DailyTask));
			}
	   }
	  
		/// <summary>
		/// Loads DepreFactor rows into mDepreFactorDic. As in every loader here, the Type passed is
		/// the same type given as the value type argument.
		/// </summary>
		public bool LoadDepreFactor() 
		{
	   		string path = dbPath + "DepreFactor";
			mDepreFactorDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, DepreFactor>(path, mDepreFactorDic, dbStoreList.listDepreFactor,  typeof(DepreFactor));
			}else {
				if ((dbStoreList.listDepreFactor == null || dbStoreList.listDepreFactor.Count == 0)) {
					LoadXMLData<DepreFactor>("DepreFactor", dbStoreList.listDepreFactor );
				}
				return GenDicFromList<int, DepreFactor>(mDepreFactorDic, dbStoreList.listDepreFactor, typeof(DepreFactor));
			}
	   }
	  
		/// <summary>
		/// Loads Drawing rows into mDrawingDic. When loadFromXML is true, LoadCommon gets dbPath +
		/// "Drawing" and the list.
		/// </summary>
		public bool LoadDrawing() 
		{
	   		string path = dbPath + "Drawing";
			mDrawingDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Drawing>(path, mDrawingDic, dbStoreList.listDrawing,  typeof(Drawing));
			}else {
				if ((dbStoreList.listDrawing == null || dbStoreList.listDrawing.Count == 0)) {
					LoadXMLData<Drawing>("Drawing", dbStoreList.listDrawing );
				}
				return GenDicFromList<int, Drawing>(mDrawingDic, dbStoreList.listDrawing, typeof(Drawing));
			}
	   }
	  
		/// <summary>
		/// Loads Dropbox rows into mDropboxDic. A non-empty listDropbox is taken as already loaded,
		/// whatever its source.
		/// </summary>
		public bool LoadDropbox() 
		{
	   		string path = dbPath + "Dropbox";
			mDropboxDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Dropbox>(path, mDropboxDic, dbStoreList.listDropbox,  typeof(Dropbox));
			}else {
				if ((dbStoreList.listDropbox == null || dbStoreList.listDropbox.Count == 0)) {
					LoadXMLData<Dropbox>("Dropbox", dbStoreList.listDropbox );
				}
				return GenDicFromList<int, Dropbox>(mDropboxDic, dbStoreList.listDropbox, typeof(Dropbox));
			}
	   }
	  
		/// <summary>
		/// Loads Email rows into mEmailDic, clearing the dictionary before choosing a route.
		/// </summary>
		public bool LoadEmail() 
		{
	   		string path = dbPath + "Email";
			mEmailDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Email>(path, mEmailDic, dbStoreList.listEmail,  typeof(Email));
			}else {
				if ((dbStoreList.listEmail == null || dbStoreList.listEmail.Count == 0)) {
					LoadXMLData<Email>("Email", dbStoreList.listEmail );
				}
				return GenDicFromList<int, Email>(mEmailDic, dbStoreList.listEmail, typeof(Email));
			}
	   }
	  
		/// <summary>
		/// Loads Equip rows into mEquipDic, keyed by int.
		/// </summary>
		public bool LoadEquip() 
		{
	   		string path = dbPath + "Equip";
			mEquipDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Equip>(path, mEquipDic, dbStoreList.listEquip,  typeof(Equip));
			}else {
				if ((dbStoreList.listEquip == null || dbStoreList.listEquip.Count == 0)) {
					LoadXMLData<Equip>("Equip", dbStoreList.listEquip );
				}
				return GenDicFromList<int, Equip>(mEquipDic, dbStoreList.listEquip, typeof(Equip));
			}
	   }
	  
		/// <summary>
		/// Loads EquipBase rows into mEquipBaseDic. It is separate from LoadEquip, with its own
		/// list, dictionary and table name.
		/// </summary>
		public bool LoadEquipBase() 
		{
	   		string path = dbPath + "EquipBase";
			mEquipBaseDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, EquipBase>(path, mEquipBaseDic, dbStoreList.listEquipBase,  typeof(EquipBase));
			}else {
				if ((dbStoreList.listEquipBase == null || dbStoreList.listEquipBase.Count == 0)) {
					LoadXMLData<EquipBase>("EquipBase", dbStoreList.listEquipBase );
				}
				return GenDicFromList<int, EquipBase>(mEquipBaseDic, dbStoreList.listEquipBase, typeof(EquipBase));
			}
	   }
	  
		/// <summary>
		/// Loads EquipCoinCost rows into mEquipCoinCostDic using the shared clear, choose route,
		/// then build order.
		/// </summary>
		public bool LoadEquipCoinCost() 
		{
	   		string path = dbPath + "EquipCoinCost";
			mEquipCoinCostDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, EquipCoinCost>(path, mEquipCoinCostDic, dbStoreList.listEquipCoinCost,  typeof(EquipCoinCost));
			}else {
				if ((dbStoreList.listEquipCoinCost == null || dbStoreList.listEquipCoinCost.Count == 0)) {
					LoadXMLData<EquipCoinCost>("EquipCoinCost", dbStoreList.listEquipCoinCost );
				}
				return GenDicFromList<int, EquipCoinCost>(mEquipCoinCostDic, dbStoreList.listEquipCoinCost, typeof(EquipCoinCost));
			}
	   }
	  
		/// <summary>
		/// Loads EquipMaterialGroup rows into mEquipMaterialGroupDic. With an empty list and
		/// loadFromXML false, LoadXMLData runs first and GenDicFromList then reads the result.
		/// </summary>
		public bool LoadEquipMaterialGroup() 
		{
	   		string path = dbPath + "EquipMaterialGroup";
			mEquipMaterialGroupDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, EquipMaterialGroup>(path, mEquipMaterialGroupDic, dbStoreList.listEquipMaterialGroup,  typeof(EquipMaterialGroup));
			}else {
				if ((dbStoreList.listEquipMaterialGroup == null || dbStoreList.listEquipMaterialGroup.Count == 0)) {
					LoadXMLData<EquipMaterialGroup>("EquipMaterialGroup", dbStoreList.listEquipMaterialGroup );
				}
				return GenDicFromList<int, EquipMaterialGroup>(mEquipMaterialGroupDic, dbStoreList.listEquipMaterialGroup, typeof(EquipMaterialGroup));
			}
	   }
	  
		/// <summary>
		/// Loads EquipRecycle rows into mEquipRecycleDic, returning the helper's bool unchanged.
		/// </summary>
		public bool LoadEquipRecycle() 
		{
	   		string path = dbPath + "EquipRecycle";
			mEquipRecycleDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, EquipRecycle>(path, mEquipRecycleDic, dbStoreList.listEquipRecycle,  typeof(EquipRecycle));
			}else {
				if ((dbStoreList.listEquipRecycle == null || dbStoreList.listEquipRecycle.Count == 0)) {
					LoadXMLData<EquipRecycle>("EquipRecycle", dbStoreList.listEquipRecycle );
				}
				return GenDicFromList<int, EquipRecycle>(mEquipRecycleDic, dbStoreList.listEquipRecycle, typeof(EquipRecycle));
			}
	   }
	  
		/// <summary>
		/// Loads Errorcode rows into mErrorcodeDic, keyed by int, through the same two routes as
		/// the others.
		/// </summary>
		public bool LoadErrorcode() 
		{
	   		string path = dbPath + "Errorcode";
			mErrorcodeDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Errorcode>(path, mErrorcodeDic, dbStoreList.listErrorcode,  typeof(Errorcode));
			}else {
				if ((dbStoreList.listErrorcode == null || dbStoreList.listErrorcode.Count == 0)) {
					LoadXMLData<Errorcode>("Errorcode", dbStoreList.listErrorcode );
				}
				return GenDicFromList<int, Errorcode>(mErrorcodeDic, dbStoreList.listErrorcode, typeof(Errorcode));
			}
	   }
	  
		/// <summary>
		/// Loads EventRecruit rows into mEventRecruitDic. The path string is built on each call, so
		/// a changed dbPath takes effect on the next call.
		/// </summary>
		public bool LoadEventRecruit() 
		{
	   		string path = dbPath + "EventRecruit";
			mEventRecruitDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, EventRecruit>(path, mEventRecruitDic, dbStoreList.listEventRecruit,  typeof(EventRecruit));
			}else {
				if ((dbStoreList.listEventRecruit == null || dbStoreList.listEventRecruit.Count == 0)) {
					LoadXMLData<EventRecruit>("EventRecruit", dbStoreList.listEventRecruit );
				}
				return GenDicFromList<int, EventRecruit>(mEventRecruitDic, dbStoreList.listEventRecruit, typeof(EventRecruit));
			}
	   }
	  
		/// <summary>
		/// Loads Exchange rows into mExchangeDic using the shared pattern.
		/// </summary>
		public bool LoadExchange() 
		{
	   		string path = dbPath + "Exchange";
			mExchangeDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Exchange>(path, mExchangeDic, dbStoreList.listExchange,  typeof(Exchange));
			}else {
				if ((dbStoreList.listExchange == null || dbStoreList.listExchange.Count == 0)) {
					LoadXMLData<Exchange>("Exchange", dbStoreList.listExchange );
				}
				return GenDicFromList<int, Exchange>(mExchangeDic, dbStoreList.listExchange, typeof(Exchange));
			}
	   }
	  
		/// <summary>
		/// Loads ExchangeBase rows into mExchangeBaseDic, independent of LoadExchange's list and
		/// dictionary.
		/// </summary>
		public bool LoadExchangeBase() 
		{
	   		string path = dbPath + "ExchangeBase";
			mExchangeBaseDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, ExchangeBase>(path, mExchangeBaseDic, dbStoreList.listExchangeBase,  typeof(ExchangeBase));
			}else {
				if ((dbStoreList.listExchangeBase == null || dbStoreList.listExchangeBase.Count == 0)) {
					LoadXMLData<ExchangeBase>("ExchangeBase", dbStoreList.listExchangeBase );
				}
				return GenDicFromList<int, ExchangeBase>(mExchangeBaseDic, dbStoreList.listExchangeBase, typeof(ExchangeBase));
			}
	   }
	  
		/// <summary>
		/// Loads FemaleFirstName rows into mFemaleFirstNameDic, keyed by int.
		/// </summary>
		public bool LoadFemaleFirstName() 
		{
	   		string path = dbPath + "FemaleFirstName";
			mFemaleFirstNameDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, FemaleFirstName>(path, mFemaleFirstNameDic, dbStoreList.listFemaleFirstName,  typeof(FemaleFirstName));
			}else {
				if ((dbStoreList.listFemaleFirstName == null || dbStoreList.listFemaleFirstName.Count == 0)) {
					LoadXMLData<FemaleFirstName>("FemaleFirstName", dbStoreList.listFemaleFirstName );
				}
				return GenDicFromList<int, FemaleFirstName>(mFemaleFirstNameDic, dbStoreList.listFemaleFirstName, typeof(FemaleFirstName));
			}
	   }
	  
		/// <summary>
		/// Loads FightBorn rows into mFightBornDic. The list check lets an already filled
		/// listFightBorn be reused without reloading.
		/// </summary>
		public bool LoadFightBorn() 
		{
	   		string path = dbPath + "FightBorn";
			mFightBornDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, FightBorn>(path, mFightBornDic, dbStoreList.listFightBorn,  typeof(FightBorn));
			}else {
				if ((dbStoreList.listFightBorn == null || dbStoreList.listFightBorn.Count == 0)) {
					LoadXMLData<FightBorn>("FightBorn", dbStoreList.listFightBorn );
				}
				return GenDicFromList<int, FightBorn>(mFightBornDic, dbStoreList.listFightBorn, typeof(FightBorn));
			}
	   }
	  
		/// <summary>
		/// Loads FightGuide rows into mFightGuideDic through the shared two routes.
		/// </summary>
		public bool LoadFightGuide() 
		{
	   		string path = dbPath + "FightGuide";
			mFightGuideDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, FightGuide>(path, mFightGuideDic, dbStoreList.listFightGuide,  typeof(FightGuide));
			}else {
				if ((dbStoreList.listFightGuide == null || dbStoreList.listFightGuide.Count == 0)) {
					LoadXMLData<FightGuide>("FightGuide", dbStoreList.listFightGuide );
				}
				return GenDicFromList<int, FightGuide>(mFightGuideDic, dbStoreList.listFightGuide, typeof(FightGuide));
			}
	   }
	  
		/// <summary>
		/// Loads FightSet rows into mFightSetDic. The returned bool comes straight from the helper.
		/// </summary>
		public bool LoadFightSet() 
		{
	   		string path = dbPath + "FightSet";
			mFightSetDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, FightSet>(path, mFightSetDic, dbStoreList.listFightSet,  typeof(FightSet));
			}else {
				if ((dbStoreList.listFightSet == null || dbStoreList.listFightSet.Count == 0)) {
					LoadXMLData<FightSet>("FightSet", dbStoreList.listFightSet );
				}
				return GenDicFromList<int, FightSet>(mFightSetDic, dbStoreList.listFightSet, typeof(FightSet));
			}
	   }
	  
		/// <summary>
		/// Loads Forge rows into mForgeDic, clearing the dictionary first so that no stale entries
		/// survive a reload.
		/// </summary>
		public bool LoadForge() 
		{
	   		string path = dbPath + "Forge";
			mForgeDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Forge>(path, mForgeDic, dbStoreList.listForge,  typeof(Forge));
			}else {
				if ((dbStoreList.listForge == null || dbStoreList.listForge.Count == 0)) {
					LoadXMLData<Forge>("Forge", dbStoreList.listForge );
				}
				return GenDicFromList<int, Forge>(mForgeDic, dbStoreList.listForge, typeof(Forge));
			}
	   }
	  
		/// <summary>
		/// Loads Form rows into mFormDic, keyed by int.
		/// </summary>
		public bool LoadForm() 
		{
	   		string path = dbPath + "Form";
			mFormDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Form>(path, mFormDic, dbStoreList.listForm,  typeof(Form));
			}else {
				if ((dbStoreList.listForm == null || dbStoreList.listForm.Count == 0)) {
					LoadXMLData<Form>("Form", dbStoreList.listForm );
				}
				return GenDicFromList<int, Form>(mFormDic, dbStoreList.listForm, typeof(Form));
			}
	   }
	  
		/// <summary>
		/// Loads FormRestrict rows into mFormRestrictDic by the same clear-then-load steps as
		/// LoadForm, but with its own list.
		/// </summary>
		public bool LoadFormRestrict() 
		{
	   		string path = dbPath + "FormRestrict";
			mFormRestrictDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, FormRestrict>(path, mFormRestrictDic, dbStoreList.listFormRestrict,  typeof(FormRestrict));
			}else {
				if ((dbStoreList.listFormRestrict == null || dbStoreList.listFormRestrict.Count == 0)) {
					LoadXMLData<FormRestrict>("FormRestrict", dbStoreList.listFormRestrict );
				}
				return GenDicFromList<int, FormRestrict>(mFormRestrictDic, dbStoreList.listFormRestrict, typeof(FormRestrict));
			}
	   }
	  
		/// <summary>
		/// Loads FragConvert rows into mFragConvertDic. With listFragConvert null, the
		/// short-circuit avoids reading Count and LoadXMLData is called.
		/// </summary>
		public bool LoadFragConvert() 
		{
	   		string path = dbPath + "FragConvert";
			mFragConvertDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, FragConvert>(path, mFragConvertDic, dbStoreList.listFragConvert,  typeof(FragConvert));
			}else {
				if ((dbStoreList.listFragConvert == null || dbStoreList.listFragConvert.Count == 0)) {
					LoadXMLData<FragConvert>("FragConvert", dbStoreList.listFragConvert );
				}
				return GenDicFromList<int, FragConvert>(mFragConvertDic, dbStoreList.listFragConvert, typeof(FragConvert));
			}
	   }
	  
		/// <summary>
		/// Loads Function rows into mFunctionDic using the shared pattern.
		/// </summary>
		public bool LoadFunction() 
		{
	   		string path = dbPath + "Function";
			mFunctionDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Function>(path, mFunctionDic, dbStoreList.listFunction,  typeof(Function));
			}else {
				if ((dbStoreList.listFunction == null || dbStoreList.listFunction.Count == 0)) {
					LoadXMLData<Function>("Function", dbStoreList.listFunction );
				}
				return GenDicFromList<int, Function>(mFunctionDic, dbStoreList.listFunction, typeof(Function));
			}
	   }
	  
		/// <summary>
		/// Loads FunctionOpen rows into mFunctionOpenDic, independent of LoadFunction's data.
		/// </summary>
		public bool LoadFunctionOpen() 
		{
	   		string path = dbPath + "FunctionOpen";
			mFunctionOpenDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, FunctionOpen>(path, mFunctionOpenDic, dbStoreList.listFunctionOpen,  typeof(FunctionOpen));
			}else {
				if ((dbStoreList.listFunctionOpen == null || dbStoreList.listFunctionOpen.Count == 0)) {
					LoadXMLData<FunctionOpen>("FunctionOpen", dbStoreList.listFunctionOpen );
				}
				return GenDicFromList<int, FunctionOpen>(mFunctionOpenDic, dbStoreList.listFunctionOpen, typeof(FunctionOpen));
			}
	   }
	  
		/// <summary>
		/// Loads Fund rows into mFundDic, keyed by int.
		/// </summary>
		public bool LoadFund() 
		{
	   		string path = dbPath + "Fund";
			mFundDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Fund>(path, mFundDic, dbStoreList.listFund,  typeof(Fund));
			}else {
				if ((dbStoreList.listFund == null || dbStoreList.listFund.Count == 0)) {
					LoadXMLData<Fund>("Fund", dbStoreList.listFund );
				}
				return GenDicFromList<int, Fund>(mFundDic, dbStoreList.listFund, typeof(Fund));
			}
	   }
	  
		/// <summary>
		/// Loads Gem rows into mGemDic. On the list route, two calls in a row give the same rows
		/// unless the list was changed in between.
		/// </summary>
		public bool LoadGem() 
		{
	   		string path = dbPath + "Gem";
			mGemDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Gem>(path, mGemDic, dbStoreList.listGem,  typeof(Gem));
			}else {
				if ((dbStoreList.listGem == null || dbStoreList.listGem.Count == 0)) {
					LoadXMLData<Gem>("Gem", dbStoreList.listGem );
				}
				return GenDicFromList<int, Gem>(mGemDic, dbStoreList.listGem, typeof(Gem));
			}
	   }
	  
		/// <summary>
		/// Loads GemCellType rows into mGemCellTypeDic through the shared two routes.
		/// </summary>
		public bool LoadGemCellType() 
		{
	   		string path = dbPath + "GemCellType";
			mGemCellTypeDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GemCellType>(path, mGemCellTypeDic, dbStoreList.listGemCellType,  typeof(GemCellType));
			}else {
				if ((dbStoreList.listGemCellType == null || dbStoreList.listGemCellType.Count == 0)) {
					LoadXMLData<GemCellType>("GemCellType", dbStoreList.listGemCellType );
				}
				return GenDicFromList<int, GemCellType>(mGemCellTypeDic, dbStoreList.listGemCellType, typeof(GemCellType));
			}
	   }
	  
		/// <summary>
		/// Loads Growing rows into mGrowingDic, returning whatever the chosen helper reports.
		/// </summary>
		public bool LoadGrowing() 
		{
	   		string path = dbPath + "Growing";
			mGrowingDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, Growing>(path, mGrowingDic, dbStoreList.listGrowing,  typeof(Growing));
			}else {
				if ((dbStoreList.listGrowing == null || dbStoreList.listGrowing.Count == 0)) {
					LoadXMLData<Growing>("Growing", dbStoreList.listGrowing );
				}
				return GenDicFromList<int, Growing>(mGrowingDic, dbStoreList.listGrowing, typeof(Growing));
			}
	   }
	  
		/// <summary>
		/// Loads GuideStep rows into mGuideStepDic, keyed by int.
		/// </summary>
		public bool LoadGuideStep() 
		{
	   		string path = dbPath + "GuideStep";
			mGuideStepDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuideStep>(path, mGuideStepDic, dbStoreList.listGuideStep,  typeof(GuideStep));
			}else {
				if ((dbStoreList.listGuideStep == null || dbStoreList.listGuideStep.Count == 0)) {
					LoadXMLData<GuideStep>("GuideStep", dbStoreList.listGuideStep );
				}
				return GenDicFromList<int, GuideStep>(mGuideStepDic, dbStoreList.listGuideStep, typeof(GuideStep));
			}
	   }
	  
		/// <summary>
		/// Loads GuideSubStep rows into mGuideSubStepDic, with its own list separate from
		/// LoadGuideStep's.
		/// </summary>
		public bool LoadGuideSubStep() 
		{
	   		string path = dbPath + "GuideSubStep";
			mGuideSubStepDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuideSubStep>(path, mGuideSubStepDic, dbStoreList.listGuideSubStep,  typeof(GuideSubStep));
			}else {
				if ((dbStoreList.listGuideSubStep == null || dbStoreList.listGuideSubStep.Count == 0)) {
					LoadXMLData<GuideSubStep>("GuideSubStep", dbStoreList.listGuideSubStep );
				}
				return GenDicFromList<int, GuideSubStep>(mGuideSubStepDic, dbStoreList.listGuideSubStep, typeof(GuideSubStep));
			}
	   }
	  
		/// <summary>
		/// Loads GuildBase rows into mGuildBaseDic using the shared clear, choose route, then build
		/// order.
		/// </summary>
		public bool LoadGuildBase() 
		{
	   		string path = dbPath + "GuildBase";
			mGuildBaseDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuildBase>(path, mGuildBaseDic, dbStoreList.listGuildBase,  typeof(GuildBase));
			}else {
				if ((dbStoreList.listGuildBase == null || dbStoreList.listGuildBase.Count == 0)) {
					LoadXMLData<GuildBase>("GuildBase", dbStoreList.listGuildBase );
				}
				return GenDicFromList<int, GuildBase>(mGuildBaseDic, dbStoreList.listGuildBase, typeof(GuildBase));
			}
	   }
	  
		/// <summary>
		/// Loads GuildBattleChat rows into mGuildBattleChatDic, keyed by int.
		/// </summary>
		public bool LoadGuildBattleChat() 
		{
	   		string path = dbPath + "GuildBattleChat";
			mGuildBattleChatDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuildBattleChat>(path, mGuildBattleChatDic, dbStoreList.listGuildBattleChat,  typeof(GuildBattleChat));
			}else {
				if ((dbStoreList.listGuildBattleChat == null || dbStoreList.listGuildBattleChat.Count == 0)) {
					LoadXMLData<GuildBattleChat>("GuildBattleChat", dbStoreList.listGuildBattleChat );
				}
				return GenDicFromList<int, GuildBattleChat>(mGuildBattleChatDic, dbStoreList.listGuildBattleChat, typeof(GuildBattleChat));
			}
	   }
	  
		/// <summary>
		/// Loads GuildBattleCity rows into mGuildBattleCityDic through the shared two routes.
		/// </summary>
		public bool LoadGuildBattleCity() 
		{
	   		string path = dbPath + "GuildBattleCity";
			mGuildBattleCityDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuildBattleCity>(path, mGuildBattleCityDic, dbStoreList.listGuildBattleCity,  typeof(GuildBattleCity));
			}else {
				if ((dbStoreList.listGuildBattleCity == null || dbStoreList.listGuildBattleCity.Count == 0)) {
					LoadXMLData<GuildBattleCity>("GuildBattleCity", dbStoreList.listGuildBattleCity );
				}
				return GenDicFromList<int, GuildBattleCity>(mGuildBattleCityDic, dbStoreList.listGuildBattleCity, typeof(GuildBattleCity));
			}
	   }
	  
		/// <summary>
		/// Loads GuildBattlePersonRank rows into mGuildBattlePersonRankDic, with the table name,
		/// list and dictionary all matching the method name.
		/// </summary>
		public bool LoadGuildBattlePersonRank() 
		{
	   		string path = dbPath + "GuildBattlePersonRank";
			mGuildBattlePersonRankDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuildBattlePersonRank>(path, mGuildBattlePersonRankDic, dbStoreList.listGuildBattlePersonRank,  typeof(GuildBattlePersonRank));
			}else {
				if ((dbStoreList.listGuildBattlePersonRank == null || dbStoreList.listGuildBattlePersonRank.Count == 0)) {
					LoadXMLData<GuildBattlePersonRank>("GuildBattlePersonRank", dbStoreList.listGuildBattlePersonRank );
				}
				return GenDicFromList<int, GuildBattlePersonRank>(mGuildBattlePersonRankDic, dbStoreList.listGuildBattlePersonRank, typeof(GuildBattlePersonRank));
			}
	   }
	  
		/// <summary>
		/// Loads GuildBattleRank rows into mGuildBattleRankDic, keyed by int.
		/// </summary>
		public bool LoadGuildBattleRank() 
		{
	   		string path = dbPath + "GuildBattleRank";
			mGuildBattleRankDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuildBattleRank>(path, mGuildBattleRankDic, dbStoreList.listGuildBattleRank,  typeof(GuildBattleRank));
			}else {
				if ((dbStoreList.listGuildBattleRank == null || dbStoreList.listGuildBattleRank.Count == 0)) {
					LoadXMLData<GuildBattleRank>("GuildBattleRank", dbStoreList.listGuildBattleRank );
				}
				return GenDicFromList<int, GuildBattleRank>(mGuildBattleRankDic, dbStoreList.listGuildBattleRank, typeof(GuildBattleRank));
			}
	   }
	  
		/// <summary>
		/// Loads GuildBattleSeverPersonRank rows into mGuildBattleSeverPersonRankDic. This name is
		/// spelled identically in the table string, the list and the dictionary, so a rename must
		/// change all three together.
		/// </summary>
		public bool LoadGuildBattleSeverPersonRank() 
		{
	   		string path = dbPath + "GuildBattleSeverPersonRank";
			mGuildBattleSeverPersonRankDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuildBattleSeverPersonRank>(path, mGuildBattleSeverPersonRankDic, dbStoreList.listGuildBattleSeverPersonRank,  typeof(GuildBattleSeverPersonRank));
			}else {
				if ((dbStoreList.listGuildBattleSeverPersonRank == null || dbStoreList.listGuildBattleSeverPersonRank.Count == 0)) {
					LoadXMLData<GuildBattleSeverPersonRank>("GuildBattleSeverPersonRank", dbStoreList.listGuildBattleSeverPersonRank );
				}
				return GenDicFromList<int, GuildBattleSeverPersonRank>(mGuildBattleSeverPersonRankDic, dbStoreList.listGuildBattleSeverPersonRank, typeof(GuildBattleSeverPersonRank));
			}
	   }
	  
		/// <summary>
		/// Loads GuildChapter rows into mGuildChapterDic using the same steps as every other loader
		/// in this file.
		/// </summary>
		public bool LoadGuildChapter() 
		{
	   		string path = dbPath + "GuildChapter";
			mGuildChapterDic.Clear();
			if (loadFromXML) {
				return LoadCommon<int, GuildChapter>(path, mGuildChapterDic, dbStoreList.listGuildChapter,  typeof(GuildChapter));
			}else {
				if ((dbStoreList.listGuildChapter == null || dbStoreList.listGuildChapter.Count == 0)) {
					LoadXMLData<GuildChapter>("GuildChapter", dbStoreList.listGuildChapter );
				}
				return GenDicFromList<int, GuildChapter>(mGuildChapterDic, dbStoreList.listGuildChapter, typeof(GuildChapter));
			}
	   }
	  }   
}
