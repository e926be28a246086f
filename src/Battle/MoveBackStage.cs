/*
 * Builds the part of the action tree that returns an attacker to its own slot after attacking. The
 * move is triggered straight from the given event, or for a special-camera attack only after the
 * shared placeholder actions 70 and 80 have run. On arrival the attacker starts an Idle animation
 * without cross-fade. As that animation starts, the attacker is turned at once to face its camp's
 * forward direction, and the end of that turn is the returned event.
 */
using System;
using UnityEngine;
using SanGuo.Battle;
using SanGuo.DB;

namespace Battle
{
	/**
	 * 归位
	 */
	public class MoveBackStage
	{	
		public MoveBackStage()
		{
		}
		
		public Event GenerateActionTree(Event rootEvt, AttackInfo atkInfo)
		{
			// This empty action is triggered both directly by rootEvt and by the end of the move
			// back. It is not the event handed to the caller.
			EmptyAction nextEvtEmptyAction = new EmptyAction();
			rootEvt.AddTriggeredAction(nextEvtEmptyAction);
			
			Event atkEvt = rootEvt;
			
			// loop action : idle or run
			UnLoopAnimAction idleOrRunUnLoopAnimAction = new UnLoopAnimAction();
			idleOrRunUnLoopAnimAction.actorId = (int) atkInfo.attackerUnit.uid;
			idleOrRunUnLoopAnimAction.anim = "Idle";
			

			{
				UnitEX attackerUnit = atkInfo.battleAction.GetUnitByID(atkInfo.attackerUnit.uid);
					idleOrRunUnLoopAnimAction.isCross = false;
			}
			
			// original attack pos
			MoveActorToSpotAction moveBackAction = new MoveActorToSpotAction();
			moveBackAction.actorMovingToSpotInfo.moveActorId = (int) atkInfo.attackerUnit.uid;
			moveBackAction.actorMovingToSpotInfo.changeDirBeforeMove = false;
			moveBackAction.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
			moveBackAction.actorMovingToSpotInfo.useMoveSpeed = false;
			moveBackAction.actorMovingToSpotInfo.moveSpeedOrMoveTime = 0;
			if (atkInfo.attackerUnit.isSelf)
			{
				moveBackAction.actorMovingToSpotInfo.destSpotCamp = Camp.Self;
			}
			else
			{
				moveBackAction.actorMovingToSpotInfo.destSpotCamp = Camp.Enemy;
			}
			// The target slot is the attacker's stored pos within its own camp: Self when isSelf,
			// otherwise Enemy.
			moveBackAction.actorMovingToSpotInfo.destSpotIdx = atkInfo.attackerUnit.pos;
			moveBackAction.actorMovingToSpotInfo.isForAtk = false;
			moveBackAction.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Origin;
			moveBackAction.GetEndEvent().AddTriggeredAction(nextEvtEmptyAction);
			
			// Counter actions never get a special camera in CollectAtkInfo, so this branch and the
			// final else both hang the move directly on the root.
			if (atkInfo.atk.type == Attack.eType.ACTION) // counter atk type
			{
				atkEvt.AddTriggeredAction(moveBackAction);
			}
			else if (atkInfo.specialCamera)
			{
				Action specialCamStartEmptyAction = atkInfo.globalEvtActionDic[70];
				Action afterCloseUpEmptyAction = atkInfo.globalEvtActionDic[80];
				
				atkEvt.AddTriggeredAction(specialCamStartEmptyAction);
				// Chaining through placeholders 70 and 80 lets another stage's special-camera
				// actions, hung on the same placeholders, finish before the attacker walks back.
				specialCamStartEmptyAction.GetEndEvent().AddTriggeredAction(afterCloseUpEmptyAction);
				afterCloseUpEmptyAction.GetEndEvent().AddTriggeredAction(moveBackAction);
			}
			else
			{
				atkEvt.AddTriggeredAction(moveBackAction);
			}
			
			moveBackAction.GetEndEvent().AddTriggeredAction(idleOrRunUnLoopAnimAction);
			
			ChangeActorLookDirAction changeActorLookDirAction = new ChangeActorLookDirAction();
			changeActorLookDirAction.actorId = (int) atkInfo.attackerUnit.uid;
			changeActorLookDirAction.isInstant = true;
			changeActorLookDirAction.changeActorDirMode = ChangeActorDirMode.UseCampForward;
			if (atkInfo.attackerUnit.isSelf)
			{
				changeActorLookDirAction.campThatUsedItsForward = Camp.Self;
			}
			else
			{
				changeActorLookDirAction.campThatUsedItsForward = Camp.Enemy;
			}
			// The turn hangs on the animation's start event, so the facing is fixed as soon as
			// Idle begins.
			idleOrRunUnLoopAnimAction.GetStartEvent().AddTriggeredAction(changeActorLookDirAction);
			
			atkEvt = changeActorLookDirAction.GetEndEvent();
			
			return atkEvt;
		}
		
	}
}
