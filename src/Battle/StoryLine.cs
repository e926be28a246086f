/*
 * Links story roles to battle slots and builds a story scene's chain of actions.
 * ReportBattlePosHashArr indexes each report's units by camp and grid, so a plot's InitNode can
 * find the actor standing on a slot. StoryLine walks the plot to place those actors and to collect
 * extern role ids.
 */
using System.Collections.Generic;
using Battle;
using SanGuo.DB;
using UnityEngine;

namespace Battle
{
	public class BattlePos
	{
		public Camp camp;
		// 1 ~ 6
		public int gridNumber;
	}

	public class RoleID
	{
		public enum Mode
		{
			Battle,
			Extern,
		}
		public Mode     mode;
		public BattlePos battlePos;
		// 外部阵亡单位的ID，但外部阵亡单位数量可能会超过10个台词编辑器的数量的(所以引入一个新的ID)
		public int oldExternId;
		public int newExternId;
	}

	public class ReportBattlePos
	{
		public int reportIdx;
		public BattlePos battlePos = new BattlePos();
		public int actorId;
		
		/// <summary>
		/// Turns a slot into array indices: report 2, Enemy camp, grid 3 gives [2, 1, 2]. Any camp
		/// other than Self uses index 1.
		/// </summary>
		public void GetHashIdx(out int idx0, out int idx1, out int idx2){
			idx0 = this.reportIdx;
			idx1 = this.battlePos.camp == Camp.Self ? 0 : 1;
			idx2 = this.battlePos.gridNumber - 1;
		}
	}
	
	public class ReportBattlePosHashArr
	{
		const int MAX_REPORT_COUNT = 5;
		
		/// <summary>
		/// Five reports by two camps by six grids; a report index of 5 or more, or a grid outside 1
		/// to 6, throws IndexOutOfRangeException.
		/// </summary>
		ReportBattlePos[ , , ] mMultiArr = new ReportBattlePos[MAX_REPORT_COUNT, 2, 6];
		
		public ReportBattlePosHashArr(){
			
		}

		public void InsertReportBattlePos(ReportBattlePos reportBattlePos){
			
			int idx0, idx1, idx2;
			reportBattlePos.GetHashIdx(out idx0, out idx1, out idx2);
			// A second unit on the same slot replaces the first.
			mMultiArr[idx0, idx1, idx2] = reportBattlePos;
			
		}
		
		public ReportBattlePos GetReportBattlePos(int reportIdx, Camp camp, int gridNumber){

			int idx0 = reportIdx;
			int idx1 = camp == Camp.Self ? 0 : 1;
			int idx2 = gridNumber - 1;
			
			ReportBattlePos reportBattlePos = mMultiArr[idx0, idx1, idx2];
			
			// An empty slot throws, naming the 1-based report, the camp and the grid.
			if (reportBattlePos == null) {
				throw new UnityException(string.Format("第{0}梯队,阵营={1},位置{2}上没有角色，某些节点引用了该角色\n", reportIdx + 1, camp, gridNumber));
			}
			
			return reportBattlePos;
		}

	}
}

namespace Battle
{
	/// <summary>
	/// Turns one story scene (a plot graph) into actions for the report it belongs to: its nodes
	/// play one after another from the start node. An InitNode puts the battle units it names on
	/// their spots; extern roles (PlotRole rows) are listed under their ids. The end action is also
	/// the exit taken when the player skips the scene.
	/// </summary>
	public class StoryLine
	{
		Dictionary<int, int> mFightActorIdDic;
		ReportBattlePosHashArr mReportBattlePosHashArr;
		int mReportIdx;

		EmptyAction mRootAc = new EmptyAction();
		EmptyAction mEndAc = new EmptyAction();

		public bool runningAfterPlot = true;
		public Action exitAction;
		public Dictionary<int, int> storyLineNewAndOldExternIdDic = new Dictionary<int, int>();
		public Dictionary<string, int> effectIdDic = new Dictionary<string, int>();
		public Dictionary<int, int> soundIdDic = new Dictionary<int, int>();

		public StoryLine(Dictionary<int, int> fightActorIdDic, int mainActorId, ReportBattlePosHashArr reportBattlePosHashArr, int reportIdx, bool beforeReportStart)
		{
			mFightActorIdDic = fightActorIdDic;
			mReportBattlePosHashArr = reportBattlePosHashArr;
			mReportIdx = reportIdx;
			exitAction = mEndAc;
		}

		public Action GetRootAction()
		{
			return mRootAc;
		}

		public Action GetEndAction()
		{
			return mEndAc;
		}

		public void AnalysisOnePlot(SanGuo.Plot.OnePlot onePlot)
		{
			// evt is where the next InitNode attaches; it starts at the root's end event and moves
			// to each InitNode's placed action.
			Event evt = mRootAc.GetEndEvent();
			HashSet<int> visited = new HashSet<int>();
			Queue<int> queue = new Queue<int>();
			queue.Enqueue(onePlot.startNodeID);
			while (queue.Count > 0)
			{
				int nodeId = queue.Dequeue();
				LogicBaseFNode node;
				// Nodes already seen, or ids missing from nodeDic, are skipped, so cycles and
				// dangling child ids do not stop the walk.
				if (!visited.Add(nodeId) || !onePlot.nodeDic.TryGetValue(nodeId, out node))
				{
					continue;
				}
				SanGuo.Plot.InitNode initNode = node as SanGuo.Plot.InitNode;
				if (initNode != null)
				{
					evt = AnalysisInitNode(evt, initNode);
				}
				foreach (int childId in node.childrenID)
				{
					queue.Enqueue(childId);
				}
			}
			// With no InitNode, the end action hangs directly on the root's end event.
			evt.AddTriggeredAction(mEndAc);
		}

		Event AnalysisInitNode(Event rootEvt, SanGuo.Plot.InitNode initNode)
		{
			// placedAc is attached to rootEvt and to the end event of every placement below; its
			// end event is returned for the next InitNode.
			EmptyAction placedAc = new EmptyAction();
			rootEvt.AddTriggeredAction(placedAc);
			foreach (SanGuo.Plot.RolePosNode rolePosNode in initNode.targetList)
			{
				SanGuo.Plot.RoleID id = rolePosNode.id;
				if (id.mode == SanGuo.Plot.RoleID.Mode.Extern)
				{
					// Extern id 0 and repeated ids are not recorded, and extern roles get no
					// placement action.
					if (id.externID != 0 && !storyLineNewAndOldExternIdDic.ContainsKey(id.externID))
					{
						storyLineNewAndOldExternIdDic.Add(id.externID, id.externID);
					}
					continue;
				}
				// Throws if no unit of this report stands on the slot.
				int actorId = mReportBattlePosHashArr.GetReportBattlePos(mReportIdx, id.camp, id.gridNumber).actorId;
				if (!mFightActorIdDic.ContainsKey(actorId))
				{
					continue;
				}
				PlaceActorAction placeAc = new PlaceActorAction();
				placeAc.actorId = actorId;
				placeAc.camp = id.camp;
				placeAc.spotIdx = rolePosNode.spotIdx;
				rootEvt.AddTriggeredAction(placeAc);
				placeAc.GetEndEvent().AddTriggeredAction(placedAc);
			}
			return placedAc.GetEndEvent();
		}
	}
}
