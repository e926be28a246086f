/*
 * Builds the wrap-up after an attack and its counters. It ends any brave buff effect and sends
 * each guarder and its guarded unit back to their slots in parallel. For a self hero or NPC it
 * reports the finished skill, and it closes a special camera. Every branch joins on one empty
 * action, whose end event is returned. mAtkInfo is set at the start of GenerateActionTree because
 * CreateUnguardActionTree reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Battle;
using SanGuo.DB;

namespace Battle
{
	/**
	 * 群反攻击后动作
	 */
	public class PostAllCounterAtksStage
	{
		/// <summary>
		/// Only valid once GenerateActionTree has begun. CreateUnguardActionTree uses it to look up
		/// units.
		/// </summary>
		AttackInfo mAtkInfo;
		
		public PostAllCounterAtksStage()
		{
		}
		
		public Event GenerateActionTree(Event rootEvt, AttackInfo atkInfo)
		{
			mAtkInfo = atkInfo;
			
			// This join action is triggered by the root, by the end of each unguard tree and by
			// the end of the main chain below.
			EmptyAction curStageEndedEmptyAction = new EmptyAction();
			rootEvt.AddTriggeredAction(curStageEndedEmptyAction);
			
			Event atkEvt = rootEvt;

			// The brave flag and braveSkillElemId come from CollectAtkInfo. The effect is stopped
			// only when its name maps to a non-empty resource, but the flag is always cleared.
			if (atkInfo.attackerUnit.isBrave)
			{
				SkillElement e = ((DBStore)DBStore.instance).getSkillElement((int) atkInfo.braveSkillElemId);
				if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[e.BuffEffect]))
				{
					// reset
					ForeverActorEffectIdRecorder.Instance.Remove((int) atkInfo.attackerUnit.uid, e.BuffEffect);
					BattleAction.CreateStopActorEffectActionTree(atkEvt, (int) atkInfo.attackerUnit.uid, e.BuffEffect);
				}
				atkInfo.attackerUnit.isBrave = false;
			}
			
			// "Unguard" animations playing simultaneously
			Event endUnguardEvt;
			// Every unguard tree hangs on the same root event, so all guard pairs move back at the
			// same time.
			foreach (Guard guard in atkInfo.atk.guards)
			{
				endUnguardEvt = CreateUnguardActionTree(atkEvt, guard);
				endUnguardEvt.AddTriggeredAction(curStageEndedEmptyAction);
			}

			if (atkInfo.attackerUnit.unitType == UnitEX.UnitType.Hero
			    || atkInfo.attackerUnit.unitType == UnitEX.UnitType.Npc)
			{
				// Counter actions from self heroes or NPCs send no finish notice. When a notice is
				// sent, the camera steps below wait for it.
				if (atkInfo.attackerUnit.isSelf && atkInfo.atk.type != Attack.eType.ACTION)
				{
					NotifyHeroFinishSkill notifyHeroFinishSkillAction = new NotifyHeroFinishSkill();
					notifyHeroFinishSkillAction.mUID = atkInfo.atk.attacker;
					notifyHeroFinishSkillAction.mType = atkInfo.atk.type;
					atkEvt.AddTriggeredAction(notifyHeroFinishSkillAction);
					atkEvt = notifyHeroFinishSkillAction.GetEndEvent();
				}
			}
			
			if (atkInfo.specialCamera)
			{
				// CollectAtkInfo never sets specialCamera for ACTION attacks, so this throw guards
				// that combination.
				if (atkInfo.atk.type == Attack.eType.ACTION)
				{
					throw new UnityException("wrong!");
				}
				
				Action specialCamEndEmptyAction = atkInfo.globalEvtActionDic[90];
				Action resetActorPosAfterSkillEmptyAction = atkInfo.globalEvtActionDic[100];

				atkEvt.AddTriggeredAction(specialCamEndEmptyAction);
				specialCamEndEmptyAction.GetEndEvent().AddTriggeredAction(resetActorPosAfterSkillEmptyAction);
				
				atkEvt = resetActorPosAfterSkillEmptyAction.GetEndEvent();
				
				EnterOrExitCameraSpecialModeAction exitSpecialMode = new EnterOrExitCameraSpecialModeAction();
				exitSpecialMode.enter = false;
				
				CameraCfg cfg = BattleCameraCfgMgr.Instance.GetCameraCfg(atkInfo.camId);
				exitSpecialMode.transparentMarkId = cfg.transparentMaskId;
				
				// The attacker is registered with true and every other receiver with false. An
				// attacker that is also a target is added only once.
				exitSpecialMode.AddActorId((int) atkInfo.attackerUnit.uid, true);

				foreach (UnitEX unit in atkInfo.destUnitExArr)
				{
					if (unit.uid != atkInfo.attackerUnit.uid)
					{
						exitSpecialMode.AddActorId((int) unit.uid, false);
					}
				}
				
				atkEvt.AddTriggeredAction(exitSpecialMode);
				atkEvt = exitSpecialMode.GetEndEvent();
			}
			
			atkEvt.AddTriggeredAction(curStageEndedEmptyAction);
			atkEvt = curStageEndedEmptyAction.GetEndEvent();
			
			return atkEvt;
		}
		
		/// <summary>
		/// Returns the event that marks this guard pair as settled. When the guarder is alive, that
		/// event is the end of the guarder's turn, and the guarded unit's own move hangs off the
		/// guarder's rotation rather than this returned chain.
		/// </summary>
		private Event CreateUnguardActionTree(Event rootEvt, Guard guard)
		{
			if (BattleHudSys.BattleDebugSign)
			Debug.Log("开始下一个动作");
			UnitEX unit = mAtkInfo.battleAction.GetUnitByID(guard.unit);
			UnitEX guarder;
			
			// stop Guard animation, go to original pos
			MoveActorToSpotAction moveUnitToOrigin = new MoveActorToSpotAction();
			moveUnitToOrigin.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
			moveUnitToOrigin.actorMovingToSpotInfo.changeDirBeforeMove = false;
			if (unit.isSelf)
			{
				moveUnitToOrigin.actorMovingToSpotInfo.destSpotCamp = Camp.Self;
			}
			else
			{
				moveUnitToOrigin.actorMovingToSpotInfo.destSpotCamp = Camp.Enemy;
			}
			moveUnitToOrigin.actorMovingToSpotInfo.destSpotIdx = unit.pos;
			moveUnitToOrigin.actorMovingToSpotInfo.isForAtk = false;
			moveUnitToOrigin.actorMovingToSpotInfo.moveActorId = (int) guard.unit;
			moveUnitToOrigin.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Origin;
			moveUnitToOrigin.actorMovingToSpotInfo.useMoveSpeed = true;
			// Both moves use a speed of 15, because useMoveSpeed is true.
			moveUnitToOrigin.actorMovingToSpotInfo.moveSpeedOrMoveTime = 15;
			
			// back run
			guarder = mAtkInfo.battleAction.GetUnitByID(guard.guarder);
			// The guarder's slot and flag are restored while the tree is being built, not when the
			// animation plays. The destination below already reads the restored pos.
			guarder.pos = guarder.posBeforeGuardIfIsGuarder;
			guarder.isGuarder = false; // is guardee now
			// A dead guarder does not move, so only the guarded unit walks back and its arrival is
			// the returned event.
			if (guarder.isDead)
			{
				rootEvt.AddTriggeredAction(moveUnitToOrigin);
				return moveUnitToOrigin.GetEndEvent();
			}
			
			MoveActorToSpotAction moveGuarderToOrigin = new MoveActorToSpotAction();
			moveGuarderToOrigin.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
			moveGuarderToOrigin.actorMovingToSpotInfo.changeDirBeforeMove = true;
			if (guarder.isSelf)
			{
				moveGuarderToOrigin.actorMovingToSpotInfo.destSpotCamp = Camp.Self;
			}
			else
			{
				moveGuarderToOrigin.actorMovingToSpotInfo.destSpotCamp = Camp.Enemy;
			}
			moveGuarderToOrigin.actorMovingToSpotInfo.destSpotIdx = guarder.pos;
			moveGuarderToOrigin.actorMovingToSpotInfo.isForAtk = false;
			moveGuarderToOrigin.actorMovingToSpotInfo.moveActorId = (int) guard.guarder;
			moveGuarderToOrigin.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Origin;
			moveGuarderToOrigin.actorMovingToSpotInfo.useMoveSpeed = true;
			moveGuarderToOrigin.actorMovingToSpotInfo.moveSpeedOrMoveTime = 15;
			
			rootEvt.AddTriggeredAction(moveGuarderToOrigin);
			// The guarded unit starts moving once the guarder has finished turning before its own
			// move.
			moveGuarderToOrigin.GetRotateEndBeforeMoveEvent().AddTriggeredAction(moveUnitToOrigin);
			
			UnLoopAnimAction RunAnimAction = new UnLoopAnimAction();
			RunAnimAction.actorId = (int) guard.guarder;
			RunAnimAction.anim = "Run";
			if (BattleHudSys.BattleDebugSign)
			Debug.Log("开始Run");
			RunAnimAction.isCross = false;
			moveGuarderToOrigin.GetStartEvent().AddTriggeredAction(RunAnimAction);

			string idleOrGuard;
			// Dizzy takes priority over Guard, and Idle is the fallback. The chosen animation
			// cross-fades in over 0.05 on arrival.
			if (guarder.isDizzy)
			{
				idleOrGuard = "Dizzy";
			}
			else if (guarder.isGuard)
			{
				idleOrGuard = "Guard";
			}
			else
			{
				idleOrGuard = "Idle";
			}
			UnLoopAnimAction idleOrGuardAnimAction = new UnLoopAnimAction();
			idleOrGuardAnimAction.actorId = (int) guard.guarder;
			idleOrGuardAnimAction.anim = idleOrGuard;
			idleOrGuardAnimAction.isCross = true;
			idleOrGuardAnimAction.fadeLength = 0.05f;
			moveGuarderToOrigin.GetEndEvent().AddTriggeredAction(idleOrGuardAnimAction);
			
			
			// change look
			ChangeActorLookDirAction changeActorLookDirAction = new ChangeActorLookDirAction();
			changeActorLookDirAction.actorId = (int) guard.guarder;
			changeActorLookDirAction.changeActorDirMode = ChangeActorDirMode.UseCampForward;
			changeActorLookDirAction.campThatUsedItsForward = guarder.isSelf ? Camp.Self : Camp.Enemy;
			changeActorLookDirAction.isInstant = false;
			moveGuarderToOrigin.GetEndEvent().AddTriggeredAction(changeActorLookDirAction);
			
			return changeActorLookDirAction.GetEndEvent();
		}
		
	}
}
