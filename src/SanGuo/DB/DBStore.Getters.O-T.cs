/*
 * Looks up records by id in a set of per-table dictionaries held by the partial DBStore class,
 * with one public getter per table. Each getter checks whether its dictionary is empty and, if so,
 * calls the matching Load method before the lookup. Callers therefore need no separate setup step,
 * and the first lookup for a table pays for that load call. A miss is not an error: the getter
 * logs a Unity warning naming the id and the table, then returns null, so every caller must check
 * the result. Every getter takes an int key except the SkillSound getter, which takes a string.
 */
using UnityEngine;

namespace SanGuo.DB
{
	public partial class DBStore
	{
		/// <summary>
		/// Worked case: with mOfficeBaseDic empty, getOfficeBase(3) calls LoadOfficeBase and then
		/// looks up 3. If no entry has key 3, it logs "Not find id = 3  in OfficeBase" and returns
		/// null.
		/// </summary>
		public OfficeBase getOfficeBase(int id)
		{  
			// The null start value matches the miss result. TryGetValue assigns ins on both
			// outcomes, and leaves it null when the key is absent.
			OfficeBase ins = null;
			// An empty dictionary is the only sign that a table is not loaded. If the dictionary
			// is still empty after LoadOfficeBase, every later call repeats the load attempt.
			if(mOfficeBaseDic.Count == 0)
			{
				LoadOfficeBase();
			}
			// The bool result of TryGetValue is ignored, and the null check below decides found
			// versus missing. A key stored with a null value is therefore treated as missing and
			// logged.
			mOfficeBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				// Only a warning is written and no exception is thrown, so execution continues and
				// the caller receives null.
				Debug.LogWarning(string.Format("Not find id = {0}  in OfficeBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// The first call on an empty mOfficePrestigeLevelDic runs LoadOfficePrestigeLevel; later
		/// calls go straight to the lookup.
		/// </summary>
		public OfficePrestigeLevel getOfficePrestigeLevel(int id)
		{  
			OfficePrestigeLevel ins = null;
			if(mOfficePrestigeLevelDic.Count == 0)
			{
				LoadOfficePrestigeLevel();
			}
			mOfficePrestigeLevelDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in OfficePrestigeLevel", id));
			}
			return ins;
		 }
		/// <summary>
		/// Id 0 gets no special handling: getOfficeType(0) returns the stored entry, or null plus a
		/// warning.
		/// </summary>
		public OfficeType getOfficeType(int id)
		{  
			OfficeType ins = null;
			if(mOfficeTypeDic.Count == 0)
			{
				LoadOfficeType();
			}
			mOfficeTypeDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in OfficeType", id));
			}
			return ins;
		 }
		/// <summary>
		/// Negative ids reach the lookup unchanged, so getParameters(-1) yields null and a warning
		/// unless -1 is a key.
		/// </summary>
		public Parameters getParameters(int id)
		{  
			Parameters ins = null;
			if(mParametersDic.Count == 0)
			{
				LoadParameters();
			}
			mParametersDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Parameters", id));
			}
			return ins;
		 }
		public Pay getPay(int id)
		{  
			Pay ins = null;
			// A single stored entry is enough to skip LoadPay on every later call.
			if(mPayDic.Count == 0)
			{
				LoadPay();
			}
			mPayDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Pay", id));
			}
			return ins;
		 }
		/// <summary>
		/// For a missing id 7 the warning reads "Not find id = 7  in PeakArena"; the table name is
		/// fixed text in the message.
		/// </summary>
		public PeakArena getPeakArena(int id)
		{  
			PeakArena ins = null;
			if(mPeakArenaDic.Count == 0)
			{
				LoadPeakArena();
			}
			mPeakArenaDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PeakArena", id));
			}
			return ins;
		 }
		public PeakArenaAddTimesCost getPeakArenaAddTimesCost(int id)
		{  
			PeakArenaAddTimesCost ins = null;
			// A non-empty dictionary is taken as fully loaded, and no count or completeness check
			// follows.
			if(mPeakArenaAddTimesCostDic.Count == 0)
			{
				LoadPeakArenaAddTimesCost();
			}
			mPeakArenaAddTimesCostDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaAddTimesCost", id));
			}
			return ins;
		 }
		/// <summary>
		/// Callers should test the result for null before reading members, since a missing id
		/// returns null rather than throwing.
		/// </summary>
		public PeakArenaBase getPeakArenaBase(int id)
		{  
			PeakArenaBase ins = null;
			if(mPeakArenaBaseDic.Count == 0)
			{
				LoadPeakArenaBase();
			}
			mPeakArenaBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: with mPeakArenaFormatDic already filled, getPeakArenaFormat(12) does one
		/// lookup and no load, and logs only if 12 is absent.
		/// </summary>
		public PeakArenaFormat getPeakArenaFormat(int id)
		{  
			PeakArenaFormat ins = null;
			if(mPeakArenaFormatDic.Count == 0)
			{
				LoadPeakArenaFormat();
			}
			mPeakArenaFormatDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaFormat", id));
			}
			return ins;
		 }
		public PeakArenaMatch getPeakArenaMatch(int id)
		{  
			PeakArenaMatch ins = null;
			// Once the table holds data, this emptiness test is the only extra work each call does
			// before the lookup.
			if(mPeakArenaMatchDic.Count == 0)
			{
				LoadPeakArenaMatch();
			}
			mPeakArenaMatchDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaMatch", id));
			}
			return ins;
		 }
		/// <summary>
		/// Looking up the same missing id again logs a warning each time, because nothing records
		/// earlier misses.
		/// </summary>
		public PeakArenaReward getPeakArenaReward(int id)
		{  
			PeakArenaReward ins = null;
			if(mPeakArenaRewardDic.Count == 0)
			{
				LoadPeakArenaReward();
			}
			mPeakArenaRewardDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PeakArenaReward", id));
			}
			return ins;
		 }
		/// <summary>
		/// getPlot returns whatever the dictionary holds for the id, or null when the key is
		/// absent.
		/// </summary>
		public Plot getPlot(int id)
		{  
			Plot ins = null;
			if(mPlotDic.Count == 0)
			{
				LoadPlot();
			}
			mPlotDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Plot", id));
			}
			return ins;
		 }
		/// <summary>
		/// The load runs inside the first getPlotRole call, so that call waits for LoadPlotRole to
		/// finish.
		/// </summary>
		public PlotRole getPlotRole(int id)
		{  
			PlotRole ins = null;
			if(mPlotRoleDic.Count == 0)
			{
				LoadPlotRole();
			}
			mPlotRoleDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PlotRole", id));
			}
			return ins;
		 }
		/// <summary>
		/// Ids are matched by exact key lookup, with no fallback to a nearby or default id.
		/// </summary>
		public PowerSet getPowerSet(int id)
		{  
			PowerSet ins = null;
			if(mPowerSetDic.Count == 0)
			{
				LoadPowerSet();
			}
			mPowerSetDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PowerSet", id));
			}
			return ins;
		 }
		/// <summary>
		/// getPrologueSubtitle touches only mPrologueSubtitleDic and LoadPrologueSubtitle.
		/// </summary>
		public PrologueSubtitle getPrologueSubtitle(int id)
		{  
			PrologueSubtitle ins = null;
			if(mPrologueSubtitleDic.Count == 0)
			{
				LoadPrologueSubtitle();
			}
			mPrologueSubtitleDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PrologueSubtitle", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: on a fresh store, getPromotionsBase(1) calls LoadPromotionsBase once; a
		/// following getPromotionsBase(2) only looks up 2.
		/// </summary>
		public PromotionsBase getPromotionsBase(int id)
		{  
			PromotionsBase ins = null;
			if(mPromotionsBaseDic.Count == 0)
			{
				LoadPromotionsBase();
			}
			mPromotionsBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PromotionsBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// A null result means either the id is absent or its stored value is null, and both cases
		/// log the same warning.
		/// </summary>
		public PropTransformation getPropTransformation(int id)
		{  
			PropTransformation ins = null;
			if(mPropTransformationDic.Count == 0)
			{
				LoadPropTransformation();
			}
			mPropTransformationDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PropTransformation", id));
			}
			return ins;
		 }
		/// <summary>
		/// Only LoadPushMessages is called here; other tables stay unloaded by this call.
		/// </summary>
		public PushMessages getPushMessages(int id)
		{  
			PushMessages ins = null;
			if(mPushMessagesDic.Count == 0)
			{
				LoadPushMessages();
			}
			mPushMessagesDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in PushMessages", id));
			}
			return ins;
		 }
		/// <summary>
		/// The id reaches the warning through string.Format, so getQuenchProp(404) logs "Not find
		/// id = 404  in QuenchProp".
		/// </summary>
		public QuenchProp getQuenchProp(int id)
		{  
			QuenchProp ins = null;
			if(mQuenchPropDic.Count == 0)
			{
				LoadQuenchProp();
			}
			mQuenchPropDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in QuenchProp", id));
			}
			return ins;
		 }
		/// <summary>
		/// A miss returns null, so chaining a member access onto the result raises a
		/// NullReferenceException.
		/// </summary>
		public QuestionRank getQuestionRank(int id)
		{  
			QuestionRank ins = null;
			if(mQuestionRankDic.Count == 0)
			{
				LoadQuestionRank();
			}
			mQuestionRankDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in QuestionRank", id));
			}
			return ins;
		 }
		/// <summary>
		/// A large id such as int.MaxValue is just another key and returns null with a warning when
		/// not stored.
		/// </summary>
		public Ranking getRanking(int id)
		{  
			Ranking ins = null;
			if(mRankingDic.Count == 0)
			{
				LoadRanking();
			}
			mRankingDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Ranking", id));
			}
			return ins;
		 }
		/// <summary>
		/// The Count check runs before the lookup, so the first lookup sees the loaded data instead
		/// of an empty dictionary.
		/// </summary>
		public RecruitBase getRecruitBase(int id)
		{  
			RecruitBase ins = null;
			if(mRecruitBaseDic.Count == 0)
			{
				LoadRecruitBase();
			}
			mRecruitBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RecruitBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getRecruitShowList(8) with key 8 present returns that entry and logs
		/// nothing.
		/// </summary>
		public RecruitShowList getRecruitShowList(int id)
		{  
			RecruitShowList ins = null;
			if(mRecruitShowListDic.Count == 0)
			{
				LoadRecruitShowList();
			}
			mRecruitShowListDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RecruitShowList", id));
			}
			return ins;
		 }
		/// <summary>
		/// Logging happens after the lookup and only on a miss, so a hit on a loaded table costs no
		/// logging.
		/// </summary>
		public RelicsStrength getRelicsStrength(int id)
		{  
			RelicsStrength ins = null;
			if(mRelicsStrengthDic.Count == 0)
			{
				LoadRelicsStrength();
			}
			mRelicsStrengthDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RelicsStrength", id));
			}
			return ins;
		 }
		/// <summary>
		/// A miss does not trigger a reload: once mRelicsTaskDic has entries, a missing id stays
		/// missing until the dictionary contents change.
		/// </summary>
		public RelicsTask getRelicsTask(int id)
		{  
			RelicsTask ins = null;
			if(mRelicsTaskDic.Count == 0)
			{
				LoadRelicsTask();
			}
			mRelicsTaskDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RelicsTask", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: if LoadRelicsUpgrade leaves the dictionary empty, getRelicsUpgrade(4)
		/// returns null, and the next request calls the load again.
		/// </summary>
		public RelicsUpgrade getRelicsUpgrade(int id)
		{  
			RelicsUpgrade ins = null;
			if(mRelicsUpgradeDic.Count == 0)
			{
				LoadRelicsUpgrade();
			}
			mRelicsUpgradeDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RelicsUpgrade", id));
			}
			return ins;
		 }
		/// <summary>
		/// getRising reads mRisingDic, and fills it through LoadRising only while it is empty.
		/// </summary>
		public Rising getRising(int id)
		{  
			Rising ins = null;
			if(mRisingDic.Count == 0)
			{
				LoadRising();
			}
			mRisingDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Rising", id));
			}
			return ins;
		 }
		/// <summary>
		/// Warnings go through UnityEngine.Debug, so they appear in the Unity log rather than as
		/// exceptions.
		/// </summary>
		public RoleAvatar getRoleAvatar(int id)
		{  
			RoleAvatar ins = null;
			if(mRoleAvatarDic.Count == 0)
			{
				LoadRoleAvatar();
			}
			mRoleAvatarDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RoleAvatar", id));
			}
			return ins;
		 }
		/// <summary>
		/// Any int is accepted, and the only check on the id is whether it exists as a key.
		/// </summary>
		public RoleBase getRoleBase(int id)
		{  
			RoleBase ins = null;
			if(mRoleBaseDic.Count == 0)
			{
				LoadRoleBase();
			}
			mRoleBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RoleBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: if the table's keys run 1 to 40, getRoleExp(50) logs "Not find id = 50  in
		/// RoleExp" and returns null.
		/// </summary>
		public RoleExp getRoleExp(int id)
		{  
			RoleExp ins = null;
			if(mRoleExpDic.Count == 0)
			{
				LoadRoleExp();
			}
			mRoleExpDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RoleExp", id));
			}
			return ins;
		 }
		/// <summary>
		/// When the dictionary starts empty, the first call pays for LoadRoleModel whether its
		/// lookup then hits or misses.
		/// </summary>
		public RoleModel getRoleModel(int id)
		{  
			RoleModel ins = null;
			if(mRoleModelDic.Count == 0)
			{
				LoadRoleModel();
			}
			mRoleModelDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RoleModel", id));
			}
			return ins;
		 }
		/// <summary>
		/// Each call repeats the Count check and the lookup; no result is cached outside the
		/// dictionary.
		/// </summary>
		public RoleNameBase getRoleNameBase(int id)
		{  
			RoleNameBase ins = null;
			if(mRoleNameBaseDic.Count == 0)
			{
				LoadRoleNameBase();
			}
			mRoleNameBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RoleNameBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// A found id returns with no log output; only misses reach Debug.LogWarning.
		/// </summary>
		public Rules getRules(int id)
		{  
			Rules ins = null;
			if(mRulesDic.Count == 0)
			{
				LoadRules();
			}
			mRulesDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Rules", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: calling getRulesAward(2) twice loads at most once and performs two lookups.
		/// </summary>
		public RulesAward getRulesAward(int id)
		{  
			RulesAward ins = null;
			if(mRulesAwardDic.Count == 0)
			{
				LoadRulesAward();
			}
			mRulesAwardDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in RulesAward", id));
			}
			return ins;
		 }
		/// <summary>
		/// getScene uses the same load-on-empty rule, and a miss for id 100 logs "Not find id = 100
		/// in Scene".
		/// </summary>
		public Scene getScene(int id)
		{  
			Scene ins = null;
			if(mSceneDic.Count == 0)
			{
				LoadScene();
			}
			mSceneDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Scene", id));
			}
			return ins;
		 }
		/// <summary>
		/// The emptiness test is made per table, so a filled mSevenDayShopDic says nothing about
		/// whether other tables are loaded.
		/// </summary>
		public SevenDayShop getSevenDayShop(int id)
		{  
			SevenDayShop ins = null;
			if(mSevenDayShopDic.Count == 0)
			{
				LoadSevenDayShop();
			}
			mSevenDayShopDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SevenDayShop", id));
			}
			return ins;
		 }
		/// <summary>
		/// The return value alone cannot tell a failed table load from a missing id, since both
		/// give null.
		/// </summary>
		public SevenDayTask getSevenDayTask(int id)
		{  
			SevenDayTask ins = null;
			if(mSevenDayTaskDic.Count == 0)
			{
				LoadSevenDayTask();
			}
			mSevenDayTaskDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SevenDayTask", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getShareBase(6) on an empty table calls LoadShareBase, finds key 6, and
		/// returns it without logging.
		/// </summary>
		public ShareBase getShareBase(int id)
		{  
			ShareBase ins = null;
			if(mShareBaseDic.Count == 0)
			{
				LoadShareBase();
			}
			mShareBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in ShareBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// getShieldWord looks up a single entry by int id and does no text matching of its own.
		/// </summary>
		public ShieldWord getShieldWord(int id)
		{  
			ShieldWord ins = null;
			if(mShieldWordDic.Count == 0)
			{
				LoadShieldWord();
			}
			mShieldWordDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in ShieldWord", id));
			}
			return ins;
		 }
		/// <summary>
		/// As with the other getters, an absent id gives null rather than a default record.
		/// </summary>
		public ShopReset getShopReset(int id)
		{  
			ShopReset ins = null;
			if(mShopResetDic.Count == 0)
			{
				LoadShopReset();
			}
			mShopResetDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in ShopReset", id));
			}
			return ins;
		 }
		/// <summary>
		/// LoadShopitem runs only for an empty mShopitemDic; a partly filled dictionary is used as
		/// it is.
		/// </summary>
		public Shopitem getShopitem(int id)
		{  
			Shopitem ins = null;
			if(mShopitemDic.Count == 0)
			{
				LoadShopitem();
			}
			mShopitemDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Shopitem", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: once the table is loaded, getShopturn(0) costs one Count check and one
		/// lookup.
		/// </summary>
		public Shopturn getShopturn(int id)
		{  
			Shopturn ins = null;
			if(mShopturnDic.Count == 0)
			{
				LoadShopturn();
			}
			mShopturnDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Shopturn", id));
			}
			return ins;
		 }
		/// <summary>
		/// A missing id is reported at warning level only, and execution continues with null.
		/// </summary>
		public SignPay getSignPay(int id)
		{  
			SignPay ins = null;
			if(mSignPayDic.Count == 0)
			{
				LoadSignPay();
			}
			mSignPayDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SignPay", id));
			}
			return ins;
		 }
		/// <summary>
		/// getSignReward shares no state with getSignPay, since each has its own dictionary and
		/// load call.
		/// </summary>
		public SignReward getSignReward(int id)
		{  
			SignReward ins = null;
			if(mSignRewardDic.Count == 0)
			{
				LoadSignReward();
			}
			mSignRewardDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SignReward", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getSkill(1001) with no key 1001 logs "Not find id = 1001  in Skill" and the
		/// caller gets null.
		/// </summary>
		public Skill getSkill(int id)
		{  
			Skill ins = null;
			if(mSkillDic.Count == 0)
			{
				LoadSkill();
			}
			mSkillDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Skill", id));
			}
			return ins;
		 }
		/// <summary>
		/// The same null-on-miss rule applies, so callers should not assume every referenced id
		/// resolves.
		/// </summary>
		public SkillBase getSkillBase(int id)
		{  
			SkillBase ins = null;
			if(mSkillBaseDic.Count == 0)
			{
				LoadSkillBase();
			}
			mSkillBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SkillBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// The load call sits behind the Count test, so it is skipped once mSkillElementDic holds
		/// any entry.
		/// </summary>
		public SkillElement getSkillElement(int id)
		{  
			SkillElement ins = null;
			if(mSkillElementDic.Count == 0)
			{
				LoadSkillElement();
			}
			mSkillElementDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SkillElement", id));
			}
			return ins;
		 }
		/// <summary>
		/// No record is created for an unknown id; the getter only looks up and warns.
		/// </summary>
		public SkillGift getSkillGift(int id)
		{  
			SkillGift ins = null;
			if(mSkillGiftDic.Count == 0)
			{
				LoadSkillGift();
			}
			mSkillGiftDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SkillGift", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getSkillPoint(3) returns only the entry under key 3 and never substitutes
		/// ids 2 or 4.
		/// </summary>
		public SkillPoint getSkillPoint(int id)
		{  
			SkillPoint ins = null;
			if(mSkillPointDic.Count == 0)
			{
				LoadSkillPoint();
			}
			mSkillPointDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SkillPoint", id));
			}
			return ins;
		 }
		/// <summary>
		/// Unlike the other getters, this one takes a string key, so a match depends on string
		/// equality under mSkillSoundDic's key comparison.
		/// </summary>
		public SkillSound getSkillSound(string id)
		{  
			SkillSound ins = null;
			if(mSkillSoundDic.Count == 0)
			{
				LoadSkillSound();
			}
			mSkillSoundDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				// The string id is inserted as given, so a miss on "hit" logs "Not find id = hit
				// in SkillSound".
				Debug.LogWarning(string.Format("Not find id = {0}  in SkillSound", id));
			}
			return ins;
		 }
		/// <summary>
		/// getSkillTree goes back to the int-keyed pattern used by the other getters.
		/// </summary>
		public SkillTree getSkillTree(int id)
		{  
			SkillTree ins = null;
			if(mSkillTreeDic.Count == 0)
			{
				LoadSkillTree();
			}
			mSkillTreeDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SkillTree", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: two callers asking getSkin(9) on a filled table both look up key 9 in the
		/// same dictionary and see the same entry.
		/// </summary>
		public Skin getSkin(int id)
		{  
			Skin ins = null;
			if(mSkinDic.Count == 0)
			{
				LoadSkin();
			}
			mSkinDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Skin", id));
			}
			return ins;
		 }
		/// <summary>
		/// Loading depends only on emptiness, so if mSnowmanBaseDic were emptied later, the next
		/// call would load again.
		/// </summary>
		public SnowmanBase getSnowmanBase(int id)
		{  
			SnowmanBase ins = null;
			if(mSnowmanBaseDic.Count == 0)
			{
				LoadSnowmanBase();
			}
			mSnowmanBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SnowmanBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// A missing question id yields null and one warning per call.
		/// </summary>
		public SnowmanQuestion getSnowmanQuestion(int id)
		{  
			SnowmanQuestion ins = null;
			if(mSnowmanQuestionDic.Count == 0)
			{
				LoadSnowmanQuestion();
			}
			mSnowmanQuestionDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SnowmanQuestion", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getSoulCost(15) with key 15 present skips the if block and returns the
		/// entry without logging.
		/// </summary>
		public SoulCost getSoulCost(int id)
		{  
			SoulCost ins = null;
			if(mSoulCostDic.Count == 0)
			{
				LoadSoulCost();
			}
			mSoulCostDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SoulCost", id));
			}
			return ins;
		 }
		/// <summary>
		/// The steps always run in this order: Count check, optional LoadSoulSkill, TryGetValue,
		/// null check, return.
		/// </summary>
		public SoulSkill getSoulSkill(int id)
		{  
			SoulSkill ins = null;
			if(mSoulSkillDic.Count == 0)
			{
				LoadSoulSkill();
			}
			mSoulSkillDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SoulSkill", id));
			}
			return ins;
		 }
		/// <summary>
		/// getSound is int-keyed, unlike getSkillSound, so the two are not interchangeable.
		/// </summary>
		public Sound getSound(int id)
		{  
			Sound ins = null;
			if(mSoundDic.Count == 0)
			{
				LoadSound();
			}
			mSoundDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Sound", id));
			}
			return ins;
		 }
		/// <summary>
		/// The result may be null, so check it before using its fields.
		/// </summary>
		public SoundGroup getSoundGroup(int id)
		{  
			SoundGroup ins = null;
			if(mSoundGroupDic.Count == 0)
			{
				LoadSoundGroup();
			}
			mSoundGroupDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SoundGroup", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getSpeBase(2) on an empty dictionary runs LoadSpeBase first, then searches
		/// for key 2.
		/// </summary>
		public SpeBase getSpeBase(int id)
		{  
			SpeBase ins = null;
			if(mSpeBaseDic.Count == 0)
			{
				LoadSpeBase();
			}
			mSpeBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SpeBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// An absent id produces "Not find id = {id}  in SpeRefCost", with the id substituted into
		/// the message.
		/// </summary>
		public SpeRefCost getSpeRefCost(int id)
		{  
			SpeRefCost ins = null;
			if(mSpeRefCostDic.Count == 0)
			{
				LoadSpeRefCost();
			}
			mSpeRefCostDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SpeRefCost", id));
			}
			return ins;
		 }
		/// <summary>
		/// getSpiritPurchase reads mSpiritPurchaseDic, and calls LoadSpiritPurchase only while it
		/// is empty.
		/// </summary>
		public SpiritPurchase getSpiritPurchase(int id)
		{  
			SpiritPurchase ins = null;
			if(mSpiritPurchaseDic.Count == 0)
			{
				LoadSpiritPurchase();
			}
			mSpiritPurchaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SpiritPurchase", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getStaminaPurchase(-5) is handled like any other key and returns null with
		/// a warning when -5 is absent.
		/// </summary>
		public StaminaPurchase getStaminaPurchase(int id)
		{  
			StaminaPurchase ins = null;
			if(mStaminaPurchaseDic.Count == 0)
			{
				LoadStaminaPurchase();
			}
			mStaminaPurchaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in StaminaPurchase", id));
			}
			return ins;
		 }
		/// <summary>
		/// No range is enforced on the id; being a key in mStaminaRewardDic is the only test.
		/// </summary>
		public StaminaReward getStaminaReward(int id)
		{  
			StaminaReward ins = null;
			if(mStaminaRewardDic.Count == 0)
			{
				LoadStaminaReward();
			}
			mStaminaRewardDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in StaminaReward", id));
			}
			return ins;
		 }
		/// <summary>
		/// Unknown ids get a log line and null, never a placeholder record.
		/// </summary>
		public StarCondition getStarCondition(int id)
		{  
			StarCondition ins = null;
			if(mStarConditionDic.Count == 0)
			{
				LoadStarCondition();
			}
			mStarConditionDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in StarCondition", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getSysSwitch(1) on a filled table returns the entry for key 1, or null and
		/// a warning naming SysSwitch.
		/// </summary>
		public SysSwitch getSysSwitch(int id)
		{  
			SysSwitch ins = null;
			if(mSysSwitchDic.Count == 0)
			{
				LoadSysSwitch();
			}
			mSysSwitchDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in SysSwitch", id));
			}
			return ins;
		 }
		/// <summary>
		/// getTalent and getTalentBase use separate dictionaries, so loading one does not fill the
		/// other.
		/// </summary>
		public Talent getTalent(int id)
		{  
			Talent ins = null;
			if(mTalentDic.Count == 0)
			{
				LoadTalent();
			}
			mTalentDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Talent", id));
			}
			return ins;
		 }
		/// <summary>
		/// Because the only test is for emptiness, this getter never reloads a filled
		/// mTalentBaseDic.
		/// </summary>
		public TalentBase getTalentBase(int id)
		{  
			TalentBase ins = null;
			if(mTalentBaseDic.Count == 0)
			{
				LoadTalentBase();
			}
			mTalentBaseDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TalentBase", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getTalentDrawChooseItem(11) with key 11 missing logs "Not find id = 11  in
		/// TalentDrawChooseItem".
		/// </summary>
		public TalentDrawChooseItem getTalentDrawChooseItem(int id)
		{  
			TalentDrawChooseItem ins = null;
			if(mTalentDrawChooseItemDic.Count == 0)
			{
				LoadTalentDrawChooseItem();
			}
			mTalentDrawChooseItemDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TalentDrawChooseItem", id));
			}
			return ins;
		 }
		/// <summary>
		/// The first call pays for LoadTalentDrawFirst when the table starts empty; later calls do
		/// not.
		/// </summary>
		public TalentDrawFirst getTalentDrawFirst(int id)
		{  
			TalentDrawFirst ins = null;
			if(mTalentDrawFirstDic.Count == 0)
			{
				LoadTalentDrawFirst();
			}
			mTalentDrawFirstDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TalentDrawFirst", id));
			}
			return ins;
		 }
		/// <summary>
		/// A hit returns silently, and only misses write to the log.
		/// </summary>
		public TalentSkill getTalentSkill(int id)
		{  
			TalentSkill ins = null;
			if(mTalentSkillDic.Count == 0)
			{
				LoadTalentSkill();
			}
			mTalentSkillDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TalentSkill", id));
			}
			return ins;
		 }
		/// <summary>
		/// getTask(0) is an ordinary key lookup; zero returns null and logs unless it is stored.
		/// </summary>
		public Task getTask(int id)
		{  
			Task ins = null;
			if(mTaskDic.Count == 0)
			{
				LoadTask();
			}
			mTaskDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in Task", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getTaskType(4) on an empty table calls LoadTaskType, then returns the entry
		/// for 4 or null.
		/// </summary>
		public TaskType getTaskType(int id)
		{  
			TaskType ins = null;
			if(mTaskTypeDic.Count == 0)
			{
				LoadTaskType();
			}
			mTaskTypeDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TaskType", id));
			}
			return ins;
		 }
		/// <summary>
		/// getTeamChallengeLevel touches only mTeamChallengeLevelDic and LoadTeamChallengeLevel.
		/// </summary>
		public TeamChallengeLevel getTeamChallengeLevel(int id)
		{  
			TeamChallengeLevel ins = null;
			if(mTeamChallengeLevelDic.Count == 0)
			{
				LoadTeamChallengeLevel();
			}
			mTeamChallengeLevelDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeLevel", id));
			}
			return ins;
		 }
		/// <summary>
		/// Each repeated miss on the same id writes a new warning; nothing limits how many are
		/// logged.
		/// </summary>
		public TeamChallengeLevelSearch getTeamChallengeLevelSearch(int id)
		{  
			TeamChallengeLevelSearch ins = null;
			if(mTeamChallengeLevelSearchDic.Count == 0)
			{
				LoadTeamChallengeLevelSearch();
			}
			mTeamChallengeLevelSearchDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeLevelSearch", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getTeamChallengeMonster(30) after the table is loaded does one lookup and
		/// no load.
		/// </summary>
		public TeamChallengeMonster getTeamChallengeMonster(int id)
		{  
			TeamChallengeMonster ins = null;
			if(mTeamChallengeMonsterDic.Count == 0)
			{
				LoadTeamChallengeMonster();
			}
			mTeamChallengeMonsterDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeMonster", id));
			}
			return ins;
		 }
		/// <summary>
		/// Unknown ids give null, so callers must check the result before use.
		/// </summary>
		public TeamChallengePrecious getTeamChallengePrecious(int id)
		{  
			TeamChallengePrecious ins = null;
			if(mTeamChallengePreciousDic.Count == 0)
			{
				LoadTeamChallengePrecious();
			}
			mTeamChallengePreciousDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengePrecious", id));
			}
			return ins;
		 }
		public TeamChallengeReward getTeamChallengeReward(int id)
		{  
			TeamChallengeReward ins = null;
			// The load call depends on nothing but Count being zero.
			if(mTeamChallengeRewardDic.Count == 0)
			{
				LoadTeamChallengeReward();
			}
			mTeamChallengeRewardDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TeamChallengeReward", id));
			}
			return ins;
		 }
		/// <summary>
		/// A miss is reported with the table name written as "ToolResult" in the message text.
		/// </summary>
		public ToolResult getToolResult(int id)
		{  
			ToolResult ins = null;
			if(mToolResultDic.Count == 0)
			{
				LoadToolResult();
			}
			mToolResultDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in ToolResult", id));
			}
			return ins;
		 }
		/// <summary>
		/// Worked case: getTopCupReward(1) on an empty table calls LoadTopCupReward, looks up 1,
		/// and logs "Not find id = 1  in TopCupReward" only when 1 is absent.
		/// </summary>
		public TopCupReward getTopCupReward(int id)
		{  
			TopCupReward ins = null;
			if(mTopCupRewardDic.Count == 0)
			{
				LoadTopCupReward();
			}
			mTopCupRewardDic.TryGetValue(id, out ins);
			if(ins == null)
			{
				Debug.LogWarning(string.Format("Not find id = {0}  in TopCupReward", id));
			}
			return ins;
		 }
	}
}
