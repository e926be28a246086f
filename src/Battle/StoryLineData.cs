/*
 * Builds and holds every story scene of a battle. Prepare records each unit's slot per report and
 * loads the scene's plots in order: before report 0, after report 0, before report 1, and so on.
 * It collects the PlotRole rows of extern roles, then runs CreateStoryline for both phases of each
 * report. Every per-scene list is indexed as reportIdx * 2, plus 0 before the report or 1 after
 * it. Extern, effect and sound ids from all scenes are merged into the public dictionaries, and
 * the first entry for a key wins.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using SanGuo.DB;
using SanGuo.Battle;


namespace Battle{

public class StoryLineData{

	/// <summary>
	/// One entry per scene slot, null where that slot has no plot.
	/// </summary>
	List<StoryLineActionTree> mStoryLineActionTreeList = new List<StoryLineActionTree>();
	/// <summary>
	/// One flag per report, taken from the scene played before it.
	/// </summary>
	List<bool> mRunningAfterStoryLineList = new List<bool>();
	List<Action> mStoryLineExitActionList = new List<Action>();

	/// <summary>
	/// Unit uids of all reports, used as a set; keys and values are equal.
	/// </summary>
	Dictionary<int, int> mFightActorIdDic = new Dictionary<int, int>();

	Scene mDBScene;
	List<Plot> mDBPlotList;
	List<SanGuo.Plot.OnePlot> mPlotList;
	List<List<PlotRole>> mDBPlotRoleMultiList;

	/// <summary>
	/// Maps a PlotRole id to its unit; it is filled in Prepare before any StoryLine is built.
	/// </summary>
	Dictionary<int, ExternUnitEx> mStoryLineOldExternIdAndExternUnitExDic;

	public Dictionary<int, ExternUnitEx> storyLineNewExternIdAndExternUnitExDic;
	public Dictionary<string, int> storyLineEffectIdDic;
	public Dictionary<int, int> storyLineSoundIdDic;

	ReportBattlePosHashArr mReportBattlePosHashArr;

	public bool IsRunningAfterStoryLine(int reportIdx){
		if (reportIdx < mRunningAfterStoryLineList.Count) {
			return mRunningAfterStoryLineList[reportIdx];
		}
		// Reports beyond the prepared range count as running.
		return true;
	}

	public StoryLineActionTree GetStoryLineActionTree(int reportIdx, bool beforeReportStart){
		// Example: report 1, after it starts, gives index 3.
		int idx = reportIdx * 2 + (beforeReportStart ? 0 : 1);
		return mStoryLineActionTreeList[idx];
	}

	/// <summary>
	/// Exists the story line.
	/// </summary>
	/// <returns><c>true</c>, if story line was existed, <c>false</c> otherwise.</returns>
	/// <param name="reportIdx">Report index.</param>
	/// <param name="beforeReportStart">If set to <c>true</c> before report start.</param>
	public bool ExistStoryLine(int reportIdx, bool beforeReportStart){
		int idx = reportIdx * 2 + (beforeReportStart ? 0 : 1);
		if (mStoryLineActionTreeList[idx] == null) {
			return false;
		}
		return true;
	}

	public Action GetExitAction(int plotIdx){
		return mStoryLineExitActionList[plotIdx];
	}

	/// <summary>
	/// Walks children depth-first from the start node and stops at the first InitNode reached,
	/// returning its non-zero extern ids; InitNodes further on are not read. Returns null, with an
	/// error logged, when no InitNode is reachable.
	/// </summary>
	List<int> AnalysisExternPlotRoleIdList(SanGuo.Plot.OnePlot onePlot){
		List<int> list = new List<int>();
		Dictionary<int , int> nodeDic = new Dictionary<int, int>();
		Stack<int> stack = new Stack<int>();
		stack.Push(onePlot.startNodeID);
		while(stack.Count > 0){
			int nodeId = stack.Pop();
			if(!nodeDic.ContainsKey(nodeId)){
				// Unlike StoryLine's walk, a missing child id here throws KeyNotFoundException.
				LogicBaseFNode node = onePlot.nodeDic[nodeId];
				if(node is SanGuo.Plot.InitNode){
					SanGuo.Plot.InitNode initNode = node as SanGuo.Plot.InitNode;
					foreach(SanGuo.Plot.RolePosNode rolePosNode in initNode.targetList){
						if(rolePosNode.id.mode == SanGuo.Plot.RoleID.Mode.Extern
						   && rolePosNode.id.externID != 0){
							list.Add(rolePosNode.id.externID);
						}
					}
					return list;
				}else{
					foreach(var childrenId in node.childrenID){
						stack.Push(childrenId);
					}
					nodeDic.Add(nodeId, 0);
				}
			}
		}
		Debug.LogError("没有InitNode");
		return null;
	}

	public void Prepare(int sceneId, UnitExInfo unitExInfo, int reportCount){
		// Stays 0 when no self unit is an Actor; with several Actors, the last one seen wins.
		int mainActorId = 0;

		mFightActorIdDic.Clear();

		mReportBattlePosHashArr = new ReportBattlePosHashArr();

		#region Get ReportIdxToActorRootAction from unitExInfo

		int reportIdx = 0;
		// Each entry of enemyUnitDicList is one report, so its position in the list is the report
		// index.
		foreach(Dictionary<uint , UnitEX> enemyUnitDic in unitExInfo.enemyUnitDicList){
			foreach(KeyValuePair<uint , UnitEX> kv in enemyUnitDic){

				UnitEX unitEX = kv.Value;
				int actorId = (int)unitEX.uid;

				// Dictionary.Add throws if two units share a uid.
				mFightActorIdDic.Add(actorId, actorId);

				ReportBattlePos rbp = new ReportBattlePos();
				rbp.reportIdx = reportIdx;
				rbp.battlePos.camp = Camp.Enemy;
				// Unit positions are 0-based while grid numbers run from 1 to 6.
				rbp.battlePos.gridNumber = unitEX.pos + 1;
				rbp.actorId = actorId;
				mReportBattlePosHashArr.InsertReportBattlePos(rbp);
			}
			++reportIdx;
		}

		// Self units are known only for the first report, so they are all stored under report 0.
		foreach(KeyValuePair<uint , UnitEX> kv in unitExInfo.selfUnitInFirstReportDic){

			UnitEX unitEX = kv.Value;
			int actorId = (int)unitEX.uid;
			if(unitEX.unitType == UnitEX.UnitType.Actor){
				mainActorId = actorId;
			}

			mFightActorIdDic.Add(actorId, actorId);

			ReportBattlePos rbp = new ReportBattlePos();
			rbp.reportIdx = 0;
			rbp.battlePos.camp = Camp.Self;
			rbp.battlePos.gridNumber = unitEX.pos + 1;
			rbp.actorId = actorId;
			mReportBattlePosHashArr.InsertReportBattlePos(rbp);
		}
		#endregion

		#region Prepare data

		mDBScene = DBStore.instance.getScene(sceneId);

		mPlotList = new List<SanGuo.Plot.OnePlot>();
		mDBPlotRoleMultiList = new List<List<PlotRole>>();
		mStoryLineOldExternIdAndExternUnitExDic = new Dictionary<int, ExternUnitEx>();
		storyLineNewExternIdAndExternUnitExDic = new Dictionary<int, ExternUnitEx>();
		storyLineEffectIdDic = new Dictionary<string, int>();
		storyLineSoundIdDic = new Dictionary<int, int>();

		// Checked after the dictionaries are renewed, so a missing scene leaves them empty.
		if (mDBScene == null) {
			throw new UnityException(string.Format("SceneId {0} 在Scene表中不存在)", sceneId));
		}

		List<PlotRole> dBplotRoleList;
		foreach(string plotId in mDBScene.PlotID){
			// "0" marks a scene slot with no plot; the null entries keep the indices of later
			// slots aligned.
			if (plotId == "0") {

				mPlotList.Add(null);
				mDBPlotRoleMultiList.Add(null);

				continue;
			}
			
			SanGuo.Plot.OnePlot onePlot = new SanGuo.Plot.OnePlot();
			if (onePlot.Load("DB/Plot/" + plotId)) {
				Debug.LogWarning("plotId = " + plotId);
				mPlotList.Add(onePlot);

				dBplotRoleList = new List<PlotRole>();
				mDBPlotRoleMultiList.Add(dBplotRoleList);
				List<int> externPlotRoleIdList = AnalysisExternPlotRoleIdList(onePlot);
				foreach(int externPlotRoleId in externPlotRoleIdList){
					PlotRole dBplotRole;
					dBplotRole = DBStore.instance.getPlotRole(externPlotRoleId);
					// A missing row is only logged; the null is still added to the list.
					if (dBplotRole == null) {
						Debug.LogError("在PlotRole表中没有查到 , plotRoleId = " + externPlotRoleId);
					}
					dBplotRoleList.Add(dBplotRole);
					
					// The first plot to use a role creates its unit; later plots reuse it.
					if (!mStoryLineOldExternIdAndExternUnitExDic.ContainsKey(externPlotRoleId)) {
						ExternUnitEx externUnitEx = new ExternUnitEx();
						externUnitEx.model = dBplotRole.Model;
						externUnitEx.name = dBplotRole.NameID;
						externUnitEx.oldExternId = externPlotRoleId;
						mStoryLineOldExternIdAndExternUnitExDic.Add(externPlotRoleId, externUnitEx);
					}
				}
				Debug.LogWarning(string.Format("剧情 {0} 准备好", plotId));
			} else {
				Debug.LogError(string.Format("剧情 {0} 不存在", plotId));
				mPlotList.Add(null);
				mDBPlotRoleMultiList.Add(null);
			}
		}

		#endregion
		
		for (int i = 0; i < reportCount; ++i) {
			mRunningAfterStoryLineList.Add(true);
			// Two slots per report, one for each phase, so CreateStoryline can write by scene
			// index.
			mStoryLineExitActionList.Add(null);	// 初始化为空，然后队列化
			mStoryLineExitActionList.Add(null);
		}

		for (int i = 0; i < reportCount; ++i) {

			Action rootAc;
			Action endAc;
			// Each report adds exactly two tree entries, before and then after, matching the index
			// rule used by the getters.
			if(CreateStoryline(i, true, mainActorId, out rootAc, out endAc)){
				StoryLineActionTree tree = new StoryLineActionTree();
				tree.rootAc = rootAc;
				tree.endAc = endAc;
				mStoryLineActionTreeList.Add(tree);
			}else{
				mStoryLineActionTreeList.Add(null);
			}
			if(CreateStoryline(i, false, mainActorId, out rootAc, out endAc)){
				StoryLineActionTree tree = new StoryLineActionTree();
				tree.rootAc = rootAc;
				tree.endAc = endAc;
				mStoryLineActionTreeList.Add(tree);
			}else{
				mStoryLineActionTreeList.Add(null);
			}

		}
	}


	bool CreateStoryline(int reportIdx, bool beforeReportStart, int mainActorId, out Action rootAc, out Action endAc){

		int plotListIdx;
		if (beforeReportStart) {
			plotListIdx = reportIdx * 2 + 0;
		}else{
			plotListIdx = reportIdx * 2 + 1;
		}
		// A slot past the end of the scene's plot list means that phase has no story.
		if (plotListIdx >= mPlotList.Count) {
			rootAc = null;
			endAc = null;
			return false;
		}

		if (mPlotList[plotListIdx] == null) {
			rootAc = null;
			endAc = null;
			return false;
		}

		StoryLine storyLine = new StoryLine(mFightActorIdDic, mainActorId, mReportBattlePosHashArr, reportIdx, beforeReportStart);

		storyLine.AnalysisOnePlot(mPlotList[plotListIdx]);

		if (beforeReportStart) {
			// Only the scene before a report sets that report's running flag.
			mRunningAfterStoryLineList[reportIdx] = storyLine.runningAfterPlot;	// 一个report只有一行剧情控制
		}
		mStoryLineExitActionList[plotListIdx] = storyLine.exitAction;


		#region Collect DBItem to PlotItem

		int newExternId;
		int oldExternId;
		foreach(KeyValuePair<int , int> kv in storyLine.storyLineNewAndOldExternIdDic){
			newExternId = kv.Key;
			oldExternId = kv.Value;
			// New ids already merged from an earlier scene keep their first unit.
			if (!storyLineNewExternIdAndExternUnitExDic.ContainsKey(newExternId)) {
				ExternUnitEx unit;
				if (mStoryLineOldExternIdAndExternUnitExDic.TryGetValue(oldExternId, out unit)) {
					unit.newExternId = newExternId;
					storyLineNewExternIdAndExternUnitExDic.Add(newExternId, unit);
				}else{
					// Throws when an extern id has no unit, which happens for ids that appear only
					// in InitNodes AnalysisExternPlotRoleIdList did not read.
					throw new UnityException(string.Format("剧情编辑器中的某些外部角色ID在InitNode节点中没有 ID = {0}", oldExternId));
				}
			}
		}

		// Effect and sound ids keep the first value seen for each key across scenes.
		foreach(KeyValuePair<string , int> kv in storyLine.effectIdDic){
			if (!storyLineEffectIdDic.ContainsKey(kv.Key)) {
				storyLineEffectIdDic.Add(kv.Key, kv.Value);
			}
		}

		foreach(KeyValuePair<int , int> kv in storyLine.soundIdDic){
			if (!storyLineSoundIdDic.ContainsKey(kv.Key)) {
				storyLineSoundIdDic.Add(kv.Key, kv.Value);
			}
		}

		#endregion

		rootAc = storyLine.GetRootAction();
		endAc = storyLine.GetEndAction();

		return true;
	}

	public class StoryLineActionTree{
		public Action rootAc;
		public Action endAc;
	}
	
}

}
