/*
 * Closes a whole attack by triggering an end-of-turn action from the root, plus a
 * guide-preparation action in scene 1 at report 1. It returns the root itself, so nothing chained
 * after it waits for these actions.
 */
using UnityEngine;
using SanGuo.Battle;
using SanGuo.DB;

namespace Battle
{
	/**
	 * 攻后动作
	 */
	public class PostWholeAtkStage
	{
		public PostWholeAtkStage()
		{
		}
		
		public Event GenerateActionTree(Event rootEvt, WholeAttackInfo wholeAtkInfo)
		{
			EndTurnHeadAction endTurnHeadAction = new EndTurnHeadAction();
			rootEvt.AddTriggeredAction(endTurnHeadAction);

			if (BattleGlobal.SceneID == 1 && BattleGlobal.curReportIdx == 1)
			{
				PrepareGuideAction prepareGuideAction = new PrepareGuideAction();
				rootEvt.AddTriggeredAction(prepareGuideAction);
			}
			
			return rootEvt;
		}
		
	}
}
