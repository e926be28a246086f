/*
 * Builds the tree of battle actions that plays out one attack. It covers camera special mode, the
 * start, move and attack animations, effects, hit reactions, HP and anger HUD changes, buffs,
 * death or rebirth, and nested attacks. GenerateActionTree is the entry point: it stores the
 * AttackInfo, then hangs each new action on the start, end or named time event of an earlier
 * action. Branches that must finish are routed into one empty action, and that action's end event
 * is returned. While building, it writes hp, anger, absorbHP, isDizzy, isGuard and isDead on the
 * unit objects, so each later step sees the values left by earlier ones. The private helpers build
 * the move-and-turn group, the attacker-side and destination effects, nested attack trees and
 * per-target damage grouping.
 */
using System;
using System.Collections.Generic;
using SanGuo.Battle;
using SanGuo.DB;
using UnityEngine;

namespace Battle
{
	/// <summary>
	/// One instance keeps the AttackInfo and attack-animation end event from the most recent
	/// GenerateActionTree call; each call overwrites both, so GetAtkAnimEndEvt reflects only the
	/// last tree built.
	/// </summary>
	public class AtkStage
	{
		/// <summary>
		/// Property ids compared against Property.prop in damage, damage-other and passive-effect
		/// records; each branch of the per-hit property loop dispatches on one of these values as
		/// given.
		/// </summary>
		private const uint PropHp = 6;
		private const uint PropAnger = 7;
		private const uint PropPreventSelfHeal = 82;
		private const uint PropPreventSomebodyElseHeal = 83;
		private const uint PropExAtk = 84;
		private const uint PropMagAtk = 85;
		private const uint PropPhyAtk = 86;
		private const uint PropAngerSuckDamage = 500;
		private const uint PropReflectedExDmg = 501;
		private const uint PropReflectedPhyDmg = 502;
		private const uint PropKillSlainGetAnger = 503;
		private const uint PropPenetrationHpDamage = 504;
		private const uint PropPreventHp = 505;
		private const uint PropReflectedMagDmg = 506;

		/// <summary>
		/// Set first thing in GenerateActionTree; the nested-attack helpers and the non-attacker
		/// passive buff branch read battleAction from here instead of a parameter, so they only
		/// work after that assignment.
		/// </summary>
		private AttackInfo mAtkInfo;
		/// <summary>
		/// Either the attack animation's end event (when the skill has an AttackAction) or the
		/// running tail event reached before the attack phase; null until GenerateActionTree has
		/// run once.
		/// </summary>
		private Event mAtkEndEvt;

		#region 枚举
		/// <summary>
		/// Chooses what each hit's reaction hangs on: the attack animation's named time events
		/// "AtkHit1", "AtkHit2", ... or the end events of destination effects, keyed by their
		/// attackId, reached through ppFlyTimeDic.
		/// </summary>
		private enum HitTimePoint
		{
			TriggeredByAtkAnimTimeEvent,
			TriggeredByAtkEffectArriveEvent
		}
		#endregion

		public AtkStage()
		{
		}

		/// <summary>
		/// Read by the caller to learn when the attacker's attack animation is over; meaningful
		/// only after GenerateActionTree.
		/// </summary>
		public Event GetAtkAnimEndEvt()
		{
			return mAtkEndEvt;
		}

		/// <summary>
		/// Large shake used when the skill has a DelayTime or ShakeTime: amplitude 0.6 over ten
		/// cycles of skill.ShakeTime each, started with the hit animation; its end feeds the shared
		/// per-hit join action so the attack is not counted as finished mid-shake.
		/// </summary>
		private void ShakeCameraL(EmptyAction allEnemyHitFinishAc, SanGuo.DB.Skill skil, UnLoopAnimAction hitAnimAc)
		{
			ShakeCameraAction hurtShakeAc = new ShakeCameraAction();
			hurtShakeAc.GetEndEvent().AddTriggeredAction(allEnemyHitFinishAc);
			hurtShakeAc.maxAmplitude = 0.6f;
			hurtShakeAc.cycleTime = skil.ShakeTime;
			hurtShakeAc.cycleCount = 10;
			hitAnimAc.GetStartEvent().AddTriggeredAction(hurtShakeAc);
		}

		/// <summary>
		/// 创建所有动作的事件树
		/// </summary>
		public Event GenerateActionTree(Event rootEvt, AttackInfo atkInfo)
		{
			// Everything below reads atkInfo; the stored copy lets the nested-attack helpers reach
			// the same battleAction and unit lookup later in this call.
			mAtkInfo = atkInfo;

			#region 所有事件的起点：rootEmptyAc
			// Join point of the whole tree: every branch that must end before the attack counts as
			// done routes its end event here, and this action's end event is what the method
			// returns.
			EmptyAction rootEmptyAc = new EmptyAction();
			// Hooked to rootEvt before anything else so the join is always started, even when no
			// other branch connects it.
			rootEvt.AddTriggeredAction(rootEmptyAc);
			#endregion

			#region GlobalEvent
			// 全局性事件1（BeginAtk）
			Event regularEvt = rootEvt;

			// 全局性事件2（AtkStageActionRoot）
			Event endEvt = rootEvt;

			// Two running tails follow: regularEvt threads the attacker-side anger HUD chain,
			// endEvt is the tail of the main sequence, and both start at rootEvt. The global
			// counter rises once per built tree and becomes part of each target's time event name,
			// so forever fly-word ids differ between attacks, e.g. target 12 in the fifth attack
			// gives "12_5_2".
			BattleGlobal.attackerNumber++;
			#endregion

			#region 如果是烈子攻击则显示特效(此时相机应该还没播放特写)
			// For an attacker flagged isBrave, the buff effect of its brave skill element is
			// recorded as a forever effect and played first; endEvt moves to that effect tree's
			// end, so the rest of the attack waits for it.
			if (atkInfo.attackerUnit.isBrave)
			{
				SkillElement skillEle = DBStore.instance.getSkillElement((int)atkInfo.braveSkillElemId);
				if (!String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skillEle.BuffEffect]))
				{
					ForeverActorEffectIdRecorder.Instance.Record((int)atkInfo.attackerUnit.uid, skillEle.BuffEffect);
					endEvt = BattleAction.CreateActorEffectActionTree(endEvt, skillEle.BuffEffect, (int)atkInfo.attackerUnit.uid, 0, true).endEvt;
				}
			}
			#endregion

			#region 设置黑幕打开指令
			// Darkens the scene for ordinary skill attacks with an attack animation, keeping only
			// the attacker bright; it is undone at the first hit's time event, and its end feeds
			// the root join.
			if (!atkInfo.specialCamera && atkInfo.atk.type == Attack.eType.Skill && !String.IsNullOrEmpty(atkInfo.skill.AttackAction))
			{
				SetDarkActiveAction setDarkAc = new SetDarkActiveAction();
				setDarkAc.active = true;
				setDarkAc.brightActorIdListIfActiveIsTrue.Add((int)atkInfo.attackerUnit.uid);
				rootEvt.AddTriggeredAction(setDarkAc);
				setDarkAc.GetEndEvent().AddTriggeredAction(rootEmptyAc);
			}
			#endregion

			UnLoopAnimAction atkAnimAc = null;
			UnLoopAnimAction idleAnimAc = null;

			#region 触发特写事件

			#region 进入特写模式事件
			// 控制进入特写事件时间段的事件
			Event regularEvt_inSpecialCamera;
			// Special camera mode: a camera template is cloned and its actions are filled in with
			// this attack's actor ids, then wired to the attack's global event actions. A counter
			// attack cannot use this mode and raises an exception.
			if (atkInfo.specialCamera)
			{
				if (atkInfo.atk.type == Attack.eType.Counter)
				{
					throw new UnityException("wrong!");
				}
				//根据camId获取特写模版
				CameraCfg camCfg = BattleCameraCfgMgr.Instance.GetCameraCfg(atkInfo.camId);
				//根据特写模版clone出所有的Action和触发的事件，然后进行修改
				camCfg.CloneAllAction();

				//攻击者进入特写模式
				EnterOrExitCameraSpecialModeAction enterSpecialCam = new EnterOrExitCameraSpecialModeAction();
				// The attacker enters special mode first; both endEvt and the in-special-camera
				// event move to the end of this action, so the later steps and the skin/label
				// displays start after entry.
				enterSpecialCam.enter = true;
				enterSpecialCam.transparentMarkId = camCfg.transparentMaskId;
				enterSpecialCam.AddActorId((int)atkInfo.attackerUnit.uid, true);
				endEvt.AddTriggeredAction(enterSpecialCam);
				endEvt = enterSpecialCam.GetEndEvent();

				regularEvt_inSpecialCamera = enterSpecialCam.GetEndEvent();

				#region 修改需要更换镜头焦点（相机LookAt对象）的事件
				List<ChangeCameraFocusAction> camFocusActionList = camCfg.GetChangeCamFocusActionList();

				// Fills each focus action by its entity: Attacker and
				// AttackerTargetCenterBeforeAttack get the attacker id (the latter also the attack
				// anim and all targets), Target gets every target, the two team-center cases only
				// get attackerId, and AttackerTargetCenterWhenAttack gets the attacker and targets
				// as focus without attackerId.
				foreach (ChangeCameraFocusAction changeCamFocusAc in camFocusActionList)
				{
					switch (changeCamFocusAc.cameraFocusEntity)
					{
					case CameraFocusEntity.Attacker:
						changeCamFocusAc.attackerId = (int)atkInfo.attackerUnit.uid;
						changeCamFocusAc.focusActorIdList.Add((int)atkInfo.attackerUnit.uid);
						break;
					case CameraFocusEntity.Target:
						changeCamFocusAc.attackerId = (int)atkInfo.attackerUnit.uid;
						foreach (UnitEX tempUnitEx in atkInfo.destUnitExArr)
						{
							changeCamFocusAc.focusActorIdList.Add((int)tempUnitEx.uid);
						}
						break;
					case CameraFocusEntity.TargetTeamCenter:
						changeCamFocusAc.attackerId = (int)atkInfo.attackerUnit.uid;
						break;
					case CameraFocusEntity.AttackerTeamCenter:
						changeCamFocusAc.attackerId = (int)atkInfo.attackerUnit.uid;
						break;
					case CameraFocusEntity.AttackerTargetCenterBeforeAttack:
						changeCamFocusAc.attackerId = (int)atkInfo.attackerUnit.uid;
						changeCamFocusAc.atkAnim = atkInfo.skill.AttackAction;
						foreach (UnitEX tempUnitEx in atkInfo.destUnitExArr)
						{
							changeCamFocusAc.focusActorIdList.Add((int)tempUnitEx.uid);
						}
						break;
					case CameraFocusEntity.AttackerTargetCenterWhenAttack:
						changeCamFocusAc.focusActorIdList.Add((int)atkInfo.attackerUnit.uid);
						foreach (UnitEX tempUnitEx in atkInfo.destUnitExArr)
						{
							changeCamFocusAc.focusActorIdList.Add((int)tempUnitEx.uid);
						}
						break;
					}
				}
				#endregion

				#region 修改需要更换镜头位置的事件
				List<ChangeCameraPositionAction> camPosActionList = camCfg.GetChangeCamPositionActionList();

				// Each relative camera curve point is bound by its coordinate system:
				// attacker-based systems get the attacker id, TargetForward appends every target,
				// and the two attacker/target systems get both.
				foreach (ChangeCameraPositionAction camPosAc in camPosActionList)
				{
					foreach (RelativeAnimCurvePos relativeAnimCurvePos in camPosAc.relativePosList)
					{
						switch (relativeAnimCurvePos.coordinateSys)
						{
						case CoordinateSystem.AttackerForward:
						case CoordinateSystem.AttackerCampForward:
						case CoordinateSystem.AttackerOriginForward:
							relativeAnimCurvePos.attackActorId = (int)atkInfo.attackerUnit.uid;
							break;
						case CoordinateSystem.TargetForward:
							foreach (UnitEX tempUnitEx in atkInfo.destUnitExArr)
							{
								relativeAnimCurvePos.targetActorIdList.Add((int)tempUnitEx.uid);
							}
							break;
						case CoordinateSystem.AttackerToTarget:
						case CoordinateSystem.TargetToAttacker:
							relativeAnimCurvePos.attackActorId = (int)atkInfo.attackerUnit.uid;
							foreach (UnitEX tempUnitEx in atkInfo.destUnitExArr)
							{
								relativeAnimCurvePos.targetActorIdList.Add((int)tempUnitEx.uid);
							}
							break;
						}
					}
				}
				#endregion

				#region 修改相机的跟踪对象的事件
				List<ChangeCameraTraceAction> camTraceActionList = camCfg.GetChangeCamTraceActionList();
				// Only trace actions whose entity is Attacker are bound; others keep whatever the
				// template holds.
				foreach (ChangeCameraTraceAction camTraceAc in camTraceActionList)
				{
					switch (camTraceAc.camTraceEnt)
					{
					case CameraTraceEntity.Attacker:
						camTraceAc.traceActorId = (int)atkInfo.attackerUnit.uid;
						break;
					}
				}
				#endregion

				#region 修改退出相机特写模式的事件
				//退出相机特写模式的事件
				List<EnterOrExitCameraSpecialModeAction> exitCamActionList = camCfg.GetExitCamActionList();
				// Every exit action of the template must release the attacker, matching the
				// AddActorId made on entry.
				foreach (EnterOrExitCameraSpecialModeAction exitCamAc in exitCamActionList)
				{
					exitCamAc.AddActorId((int)atkInfo.attackerUnit.uid, true);
				}
				#endregion

				#region 修改其他通用事件的所在的事件树触发方式
				List<CameraCfg.EventDesc> endEvtDescList = camCfg.GetEndEvtDescList();
				// Links template events to the attack's global event actions in both directions:
				// each listed template event triggers the global action keyed by its globalEvent,
				// and each template root empty action waits for the end of the global action with
				// its key. Every key the template uses must already be in globalEvtActionDic.
				foreach (CameraCfg.EventDesc evtDesc in endEvtDescList)
				{
					int globalEvent = (int)evtDesc.evtInfo.globalEvent;
					evtDesc.evt.AddTriggeredAction(atkInfo.globalEvtActionDic[globalEvent]);
				}
				Dictionary<int, EmptyAction> rootEmptyAcDic = camCfg.GetRootEmptyAcDic();
				foreach (KeyValuePair<int, EmptyAction> keyValue in rootEmptyAcDic)
				{
					int evtKey = keyValue.Key;
					atkInfo.globalEvtActionDic[evtKey].GetEndEvent().AddTriggeredAction(keyValue.Value);
				}
				#endregion
			}
			else
			{
				// Without a special camera the skin and label displays hang directly on the root
				// event.
				regularEvt_inSpecialCamera = rootEvt;
			}
			#endregion

			#region 友军相机镜头对准攻击者、离开攻击的盯住的人群 || 特写相机镜头开始移动，由触发本次攻击的那个全局性事件20触发
			// Chains global actions 10 then 20 after the special-mode entry; endEvt moves to the
			// end of 20 and that end also feeds the root join. The same pattern repeats below for
			// 30/40 and 50/60.
			if (atkInfo.specialCamera)
			{
				Action beforeReturnGlobalEvtAction1 = atkInfo.globalEvtActionDic[10];
				Action beforeReturnGlobalEvtAction2 = atkInfo.globalEvtActionDic[20];
				endEvt.AddTriggeredAction(beforeReturnGlobalEvtAction1);
				beforeReturnGlobalEvtAction1.GetEndEvent().AddTriggeredAction(beforeReturnGlobalEvtAction2);
				endEvt = beforeReturnGlobalEvtAction2.GetEndEvent();
				endEvt.AddTriggeredAction(rootEmptyAc);
			}
			#endregion

			#region 显示奥义皮肤
			if (atkInfo.atk.type == Attack.eType.Skill)
			{
				// The anger skin is shown only when the skill record for atk.skill exists and has
				// an AngerPic; the displayed name and id come from atkInfo.skill.
				SanGuo.DB.Skill skillAng = DBStore.instance.getSkill((int)atkInfo.atk.skill);
				if (skillAng != null && !String.IsNullOrEmpty(skillAng.AngerPic))
				{
					AngerAttackAction angerAttackAc = new AngerAttackAction();
					angerAttackAc.skillName = string.Format("[b]{0}", Game.GetLanguageByKey(atkInfo.skill.NameID));
					angerAttackAc.skillid = atkInfo.skill.ID;
					angerAttackAc.angerHeroIcon = skillAng.AngerPic;
					angerAttackAc.HasSelf = atkInfo.attackerUnit.isSelf;
					regularEvt_inSpecialCamera.AddTriggeredAction(angerAttackAc);
				}
			}
			#endregion

			#region 显示组标签
			// The group label shows only once RoundIndex exceeds 3 and the skill has at least one
			// element; only Element[0] is checked for SilkBagShow text.
			if(BattleGlobal.RoundIndex>3 && atkInfo.skill.Element.Count>0)
			{
				SkillElement skillEle = DBStore.instance.getSkillElement(atkInfo.skill.Element[0]);
				
				if(skillEle!=null&&!string.IsNullOrEmpty(skillEle.SilkBagShow))
				{
                    ShowSpecialTextAction bagComboDescAc = new ShowSpecialTextAction();
                    bagComboDescAc.actorId = (int)atkInfo.attackerUnit.uid;
                    bagComboDescAc.textId = (skillEle.SilkBagShow);
                    bagComboDescAc.flyWordStyle = "Crit";
                    bagComboDescAc.isQueuedShow = true;
                    bagComboDescAc.queueId = (int)atkInfo.attackerUnit.uid;
                    bagComboDescAc.queuePriority = 1;
                    bagComboDescAc.strokeCustomEffect = true;
                    bagComboDescAc.strokeEffectStyle = UILabel.Effect.Outline;
                    bagComboDescAc.strokeColor = new Color(0.20392157f, 0.13725491f, 0f);
                    bagComboDescAc.frontCustomSize = 20;
                    bagComboDescAc.frontStyle = FontStyle.Normal;
                    bagComboDescAc.applyCustomGradient = true;
                    bagComboDescAc.gradientTopColor = new Color(1f, 0.9137255f, 0.6117647f);
                    bagComboDescAc.gradientBottomColor = new Color(1f, 0.42352942f, 0f);
					regularEvt_inSpecialCamera.AddTriggeredAction(bagComboDescAc);
				}
			}
			#endregion

			#region 如果是反打动作，则显示反击
			if (atkInfo.atk.type == Attack.eType.Counter)
			{
				// The "Counter" text hangs on the main tail at this point, so it appears before
				// the start phase; it is queued per attacker with priority 1000, against 1 for the
				// group label.
				ShowSpecialTextAction counterAc = new ShowSpecialTextAction();
				counterAc.actorId = (int)atkInfo.attackerUnit.uid;
				counterAc.textId = ("Counter");
				counterAc.flyWordStyle = "6";
				counterAc.isQueuedShow = true;
				counterAc.queueId = (int)atkInfo.attackerUnit.uid;
				counterAc.queuePriority = 1000;
				endEvt.AddTriggeredAction(counterAc);
			}
			#endregion

			#region 添加攻击开始动作所需的EmptyAc
			//startActionEmptyAc
			EmptyAction startActionEmptyAc = new EmptyAction();
			endEvt.AddTriggeredAction(startActionEmptyAc);
			#endregion

			#region 提前把攻击者朝向设置到受击者那边
			// For MoveType 4 with a start animation, the attacker turns toward all targets before
			// starting, except when the only target is the attacker itself, e.g. destUnitExArr
			// holding just the attacker's uid leaves the turn out.
			if (atkInfo.skill.MoveType == 4 && !String.IsNullOrEmpty(atkInfo.skill.StartAction))
			{
				//跳过对自己释放技能的情况|| 如果只攻击自己，就不用改变朝向为自己
				if (atkInfo.destUnitExArr.Length == 1 && atkInfo.destUnitExArr[0].uid == atkInfo.attackerUnit.uid)
				{
					
				}
				else
				{
					ChangeActorLookDirAction preChangeDirToDestAc = new ChangeActorLookDirAction();
					preChangeDirToDestAc.actorId = (int)atkInfo.attackerUnit.uid;
					preChangeDirToDestAc.isInstant = false;
					preChangeDirToDestAc.changeActorDirMode = ChangeActorDirMode.UseActorId;
					foreach (UnitEX tempUnitEx in atkInfo.destUnitExArr)
					{
						preChangeDirToDestAc.destActorIdList.Add((int)tempUnitEx.uid);
					}
					preChangeDirToDestAc.GetEndEvent().AddTriggeredAction(startActionEmptyAc);
					endEvt.AddTriggeredAction(preChangeDirToDestAc);
					endEvt = preChangeDirToDestAc.GetEndEvent();
				}
				
			}
			#endregion

			#region StartAction和StartEffect 如果有起手则播起手动作
			// The start animation cross-fades in over 0.1 s; endEvt moves to its start event so
			// the start effect begins together with the animation.
			if (!String.IsNullOrEmpty(atkInfo.skill.StartAction))
			{
				UnLoopAnimAction startActionAc = new UnLoopAnimAction();
				startActionAc.actorId = (int)atkInfo.attackerUnit.uid;
				startActionAc.anim = atkInfo.skill.StartAction;
				startActionAc.isCross = true;
				startActionAc.fadeLength = 0.1f;
				startActionAc.GetEndEvent().AddTriggeredAction(startActionEmptyAc);
				endEvt.AddTriggeredAction(startActionAc);
				endEvt = startActionAc.GetStartEvent();
			}

			// The start effect plays only when a start animation also exists and the effect maps
			// to a non-empty resource name; its asset id is recorded with BattlePlayer.
			if (!String.IsNullOrEmpty(atkInfo.skill.StartAction) && !String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[atkInfo.skill.StartEffect]))
			{
				//如果有起手特效的话 播起手特效【攻击者的特效】
				BattleAction.CreateActorEffectActionTree(endEvt, atkInfo.skill.StartEffect, (int)atkInfo.attackerUnit.uid, 0, false);
				BattlePlayer.RecordEffectAssetId(atkInfo.skill.StartEffect);
			}
			#endregion

			#region 攻击前的相机动作
			// From here the main tail continues after the start phase; with a special camera,
			// global actions 30 then 40 run before anything else.
			endEvt = startActionEmptyAc.GetEndEvent();
			if (atkInfo.specialCamera)
			{
				Action beforeReturnGlobalEvtAction1 = atkInfo.globalEvtActionDic[30];
				Action beforeReturnGlobalEvtAction2 = atkInfo.globalEvtActionDic[40];
				endEvt.AddTriggeredAction(beforeReturnGlobalEvtAction1);
				beforeReturnGlobalEvtAction1.GetEndEvent().AddTriggeredAction(beforeReturnGlobalEvtAction2);
				endEvt = beforeReturnGlobalEvtAction2.GetEndEvent();
				endEvt.AddTriggeredAction(rootEmptyAc);
			}
			#endregion

			#endregion

			#region 设置攻击者的朝向 ForChangeDirAndMoveToOri
			// Move-and-turn toward the targets is built for every attack with an animation except
			// MoveType 4, which turned beforehand. The returned action is the turn fired after the
			// move, and endEvt moves to its end.
			if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.skill.MoveType != 4)
			{
				Action groupAc = CreateChangeDirAndMoveActorActionForAttack(endEvt, atkInfo.attackerUnit, atkInfo.skill.AttackAction, atkInfo.destUnitExArr, atkInfo.skill, atkInfo.atk.type == Attack.eType.Counter);
				if (groupAc != null)
				{
					endEvt = groupAc.GetEndEvent();

					#region 根据移动的方式，决定是否播放Idle动作
					// After moving, the attacker cross-fades to Idle unless MoveType is 3, and the
					// attack animation is then triggered from Idle's start, not its end.
					if (atkInfo.skill.MoveType != 3)
					{
						idleAnimAc = new UnLoopAnimAction();
						idleAnimAc.actorId = (int)atkInfo.attackerUnit.uid;
						idleAnimAc.anim = "Idle";
						idleAnimAc.isCross = true;
						idleAnimAc.fadeLength = 0.1f;
						endEvt.AddTriggeredAction(idleAnimAc);
						endEvt = idleAnimAc.GetStartEvent();
					}
					#endregion
				}
			}
			#endregion

			#region 如果有攻击动作 AttackAction
			if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction))
			{
				#region 如果是特写相机宿主的人，开特写相机开关
				// The special-camera host runs global actions 50 then 60 just before the attack
				// animation.
				if (atkInfo.specialCamera)
				{
					Action beforeReturnGlobalEvtAction1 = atkInfo.globalEvtActionDic[50];
					Action beforeReturnGlobalEvtAction2 = atkInfo.globalEvtActionDic[60];
					endEvt.AddTriggeredAction(beforeReturnGlobalEvtAction1);
					beforeReturnGlobalEvtAction1.GetEndEvent().AddTriggeredAction(beforeReturnGlobalEvtAction2);
					endEvt = beforeReturnGlobalEvtAction2.GetEndEvent();
					endEvt.AddTriggeredAction(rootEmptyAc);
				}
				#endregion

				#region 攻击动作
				// The attack animation cannot be interrupted and cross-fades in over 0.05 s; its
				// end feeds the root join, and the hit timing below uses its named time events.
				atkAnimAc = new UnLoopAnimAction();
				atkAnimAc.GetEndEvent().AddTriggeredAction(rootEmptyAc);
				atkAnimAc.actorId = (int)atkInfo.attackerUnit.uid;
				atkAnimAc.anim = atkInfo.skill.AttackAction;
				atkAnimAc.isCross = true;
				atkAnimAc.fadeLength = 0.05f;
				atkAnimAc.canBeInterrupted = false;
				endEvt.AddTriggeredAction(atkAnimAc);
				endEvt = atkAnimAc.GetEndEvent();

				#region 如果是技能攻击，暂停战斗所有动作
				// Skill attacks pause the battle when the attack animation starts; the matching
				// resume is added at the first hit time event.
				if (atkInfo.atk.type == Attack.eType.Skill)
				{
					BattlePauseEffect battlePauseEffect = new BattlePauseEffect();
					battlePauseEffect.attackerID = (int)atkInfo.atk.attacker;
					atkAnimAc.GetStartEvent().AddTriggeredAction(battlePauseEffect);
				}
				#endregion

				// The attacker returns to Idle when the attack animation ends; idleAnimAc is
				// reassigned and is not needed later.
				idleAnimAc = new UnLoopAnimAction();
				idleAnimAc.actorId = (int)atkInfo.attackerUnit.uid;
				idleAnimAc.anim = "Idle";
				idleAnimAc.isCross = true;
				idleAnimAc.fadeLength = 0.1f;
				endEvt.AddTriggeredAction(idleAnimAc);

				// 重要的事件，主要用于attackInfo.Flow 看攻击者的攻击动作何时播完
				mAtkEndEvt = endEvt;
				#endregion
			}
			#endregion

			#region 如果没有攻击动作 AttackAction
			else
			{
				// Without an attack animation the caller's end event is simply the tail reached so
				// far.
				mAtkEndEvt = endEvt;
			}
			#endregion

			#region 记录下攻击者开始播放攻击动作前的血量 hp
			// Snapshot used at the end of the method to check the attacker's tracked hp against
			// attackerHpBeforeAtk + atk.hp.
			int attackerHpBeforeAtk = atkInfo.attackerUnit.hp;
			#endregion

			#region 如果攻击动作为突刺(MoveType == 4)，reset其发起攻击的方向

			if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.skill.MoveType == 4)
			{
				// After a MoveType 4 attack animation, the attacker turns to its own camp's
				// forward (Self or Enemy by isSelf); the turn feeds the root join.
				ChangeActorLookDirAction changeToCampForwardAc = new ChangeActorLookDirAction();
				changeToCampForwardAc.GetEndEvent().AddTriggeredAction(rootEmptyAc);
				changeToCampForwardAc.actorId = (int)atkInfo.attackerUnit.uid;
				changeToCampForwardAc.isInstant = false;
				changeToCampForwardAc.changeActorDirMode = ChangeActorDirMode.UseCampForward;
				if (atkInfo.attackerUnit.isSelf)
				{
					changeToCampForwardAc.campThatUsedItsForward = Camp.Self;
				}
				else
				{
					changeToCampForwardAc.campThatUsedItsForward = Camp.Enemy;
				}
				endEvt.AddTriggeredAction(changeToCampForwardAc);
				endEvt = changeToCampForwardAc.GetEndEvent();
			}

			#endregion

			#region 受击特效与受击动作
			// Hits default to the attack animation's time events; hasDestEffect can switch them to
			// destination-effect arrival.
			HitTimePoint atkHitTimePoint = HitTimePoint.TriggeredByAtkAnimTimeEvent;
			bool hasDestEffect = false;

			#region 创建AttackEffect
			// Starts the attack effect's attacker-side parts together with the attack animation.
			// Sub-effects with a destination are left for the per-target loop, and only their
			// presence is reported through hasDestEffect.
			if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction) && !String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[atkInfo.skill.AttackEffect]))
			{
				// CreateActorEffectActionTreeExcludeDestEffect 会创建没有目标点的effect
				endEvt = CreateActorEffectActionTreeExcludeDestEffect(atkAnimAc.GetStartEvent(), atkInfo.skill.AttackEffect, (int)atkInfo.attackerUnit.uid, out hasDestEffect).GetEndEvent();
				endEvt.AddTriggeredAction(rootEmptyAc);
			}
			#endregion
			#region 如果是英雄攻击，显示英雄攻击时身上的特效
			// Skill attacks also play "AngerEffect" on the attacker; its destination flag goes to
			// a separate variable, so it never changes the hit timing.
			if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.atk.type == Attack.eType.Skill)
			{
				bool heroAtkEffectHasDestEffect = false;
				endEvt = CreateActorEffectActionTreeExcludeDestEffect(atkAnimAc.GetStartEvent(), "AngerEffect", (int)atkInfo.attackerUnit.uid, out heroAtkEffectHasDestEffect).GetEndEvent();
				endEvt.AddTriggeredAction(rootEmptyAc);
			}
			#endregion
			if (hasDestEffect)
			{
				atkHitTimePoint = HitTimePoint.TriggeredByAtkEffectArriveEvent;
			}

			Dictionary<int, Event> ppFlyTimeDic = null;

			#region 受击特效的emptyAc 宿主，受击动作使用
			Event curDestTimeEvt = null;
			Event regularCurDestTimeEvt = null;//打击表现的时间点
			string timeEvtNamePrefix = "AtkHit";
			EmptyAction curHitEnAc = new EmptyAction();
			curHitEnAc.GetEndEvent().AddTriggeredAction(rootEmptyAc);
			// One-shot flags that persist across all targets: attack anger is applied once, the
			// scene hitting effect tree is built only for the first target, resume/undark fire
			// once, and passive effects are processed once. delayBeforeDoSth keeps the delay
			// returned by the first scene effect so later targets can wait the same time.
			bool sendAtkAnger = false;
			bool hasSendSceneHittingEffectActionTree = false;
			float delayBeforeDoSth = 0f;

			bool showAttackerAmAction = false;
			bool sendResumeEffect = false;
			bool sendPassiveEffect = false;

			EmptyAction nestedAtkRootEmptyAc = null;
			// Nested attacks run only for non-counter attacks with a non-empty list; the same
			// condition is repeated where they are triggered and built.
			if (atkInfo.atk.type != Attack.eType.Counter && atkInfo.nestedAtkList != null && atkInfo.nestedAtkList.Count > 0)
			{
				nestedAtkRootEmptyAc = new EmptyAction();
			}
			
			// Global actions 110 and 120 are fetched even without a special camera, so these keys
			// must exist in globalEvtActionDic in every case; with a special camera they run from
			// the attack animation's start.
			Action beforeReturnGlobalEvtAction10 = atkInfo.globalEvtActionDic[110];
			Action beforeReturnGlobalEvtAction20 = atkInfo.globalEvtActionDic[120];
			if (atkInfo.specialCamera && !String.IsNullOrEmpty(atkInfo.skill.AttackAction))
			{
				atkAnimAc.GetStartEvent().AddTriggeredAction(beforeReturnGlobalEvtAction10);
				beforeReturnGlobalEvtAction10.GetEndEvent().AddTriggeredAction(beforeReturnGlobalEvtAction20);
				beforeReturnGlobalEvtAction20.GetEndEvent().AddTriggeredAction(rootEmptyAc);
			}

			// Keys 62, 63 and 65 are likewise required; 62 and 63 are chained at the first hit,
			// and 65 after the last hit animation.
			Action subCloseAc = atkInfo.globalEvtActionDic[62];
			Action subCloseAc2 = atkInfo.globalEvtActionDic[63];
			Action closeAc = atkInfo.globalEvtActionDic[65];
			#endregion

			#region DestUnit飘字
			// One pass per target id; the damage list holds one record per hit on that target, and
			// hits are processed in list order.
			foreach (KeyValuePair<uint, List<SanGuo.Battle.Damage>> keyValue in atkInfo.destUnitDamageListDic)
			{
				#region 获取攻击目标
				uint destActorId = keyValue.Key;
				string timeEvtName = string.Format("{0}_{1}",destActorId, BattleGlobal.attackerNumber);
				string forFlyWorldActionIdWhenForever = timeEvtName + "_2";
				// timeEvtName is built from the target id and the attack counter; the "_2" id
				// names the forever total-damage fly word for this target in this attack.
				UnitEX destUnitEx = atkInfo.battleAction.GetUnitByID(destActorId);
				List<Damage> damages = keyValue.Value;
				#endregion

				#region 受击特效
				// Destination effects are created for every target except the attacker, started
				// from the attack animation's start. ppFlyTimeDic is replaced on each such target
				// and maps a sub-effect's attackId to its end event. With a special camera, the
				// effects are offset from the end of global action 120 instead.
				if (hasDestEffect && !String.IsNullOrEmpty(atkInfo.skill.AttackAction) && destActorId != atkInfo.atk.attacker)
				{
					//受击者的特效需要在target创建
					if (atkInfo.specialCamera)
					{
						ppFlyTimeDic = CreateActorDestEffectActionTree(atkAnimAc.GetStartEvent(), atkInfo.skill.AttackEffect, (int)atkInfo.attackerUnit.uid, (int)destActorId, beforeReturnGlobalEvtAction10, beforeReturnGlobalEvtAction20);
					}
					else
					{
						ppFlyTimeDic = CreateActorDestEffectActionTree(atkAnimAc.GetStartEvent(), atkInfo.skill.AttackEffect, (int)atkInfo.attackerUnit.uid, (int)destActorId, null, null);
					}
				}
				#endregion

				#region 受击动作
				UnLoopAnimAction curHurtAnimAc = null;
				UnLoopAnimAction curHitAnimAc = null;
				Property curHP = null;
				bool hasTenacityEffect = false;
				bool destGoingToBeHurt = false;
				string BuffEffectName = string.Empty;
				// hurtCount is the number of hits on this target; if it is above 1, damage figures
				// are summed into one forever total figure instead of queued per hit.
				int hurtCount = damages.Count;

				int totalChangeHpValue = 0;
				bool showFirstCritFig = false;
				ShowFigureAction preFirstCritFigShowAc = null;
				SetForeverFlyFigureContentAction targetFlyFigureAc = null;
				// Any invincibility-shield property in any of this target's records suppresses the
				// Hit animation for all its Hurt hits.
				bool hasInvincibilityShield = HasProperty(damages, Property.eType.InvincibilityShield);
				for (int i = 0; i < hurtCount; i++)
				{
					if (i == 0)
					{
						// Only the first hit's state buffs are checked; the first one passing
						// CheckTriggerTenacity supplies BuffEffectName.
						foreach (uint hitEffect in damages[i].stateBuffs)
						{
							//延长震动特效只由第一次受击来触发
							hasTenacityEffect = CheckTriggerTenacity((int)hitEffect);
							if (hasTenacityEffect)
							{
								SkillElement skillEle = DBStore.instance.getSkillElement((int)hitEffect);
								BuffEffectName = skillEle.ActionEffect;
								break;
							}
						}
					}
					// A fresh hurt animation per hit; its end feeds the shared join, and its start
					// event is where shakes, knockback, dodge text and the HP/anger chains hang.
					curHurtAnimAc = new UnLoopAnimAction();
					curHurtAnimAc.GetEndEvent().AddTriggeredAction(curHitEnAc);
					curHurtAnimAc.actorId = (int)destActorId;
					// A Dead status plays Die only on the final hit (or, for counters, only on the
					// last counter attack) and Hit otherwise; e.g. with three records, hits 0 and
					// 1 play Hit and hit 2 plays Die. Both switch without cross-fade.
					if (damages[i].status == SanGuo.Battle.Status.Dead)
					{
						destGoingToBeHurt = true;

						if (atkInfo.atk.type == Attack.eType.Counter)
						{
							if (atkInfo.isLastCounterAtk)
							{
								curHurtAnimAc.anim = "Die";
							}
							else
							{
								curHurtAnimAc.anim = "Hit";
							}
						}
						else
						{
							if (i == hurtCount - 1)
							{
								curHurtAnimAc.anim = "Die";
							}
							else
							{
								curHurtAnimAc.anim = "Hit";
							}
						}

						curHurtAnimAc.isCross = false;
					}
					else if (damages[i].type == Damage.eType.Hurt)
					{
						// For a Hurt record, the HP property decides the reaction: a negative
						// value, or zero flagged as hurt, plays Hit (Guard while guarding). No HP
						// property, or a positive or non-hurt zero value, cross-fades over 0.3 s
						// into Dizzy, Guard or Idle by the unit's current flags.
						curHP = FindProperty(damages[i].props, Property.eType.HP);

						bool hitActionNotSend = true;

						if (curHP == null)
						{
							hitActionNotSend = false;
							destGoingToBeHurt = false;
						}
						else
						{
							if (curHP.value < 0 || (curHP.value == 0 && curHP.hurt))
							{
								hitActionNotSend = true;
								destGoingToBeHurt = true;
							}
							else
							{
								hitActionNotSend = false;
								destGoingToBeHurt = false;
							}
						}

						//如果该角色的伤害中包含“无敌盾”属性，那么不会播放受击动作
						if (hasInvincibilityShield)
						{
							hitActionNotSend = false;
						}

						if (hitActionNotSend)
						{
							curHurtAnimAc.anim = "Hit";
							if (destUnitEx.isGuard)
							{
								curHurtAnimAc.anim = "Guard";
							}
							curHurtAnimAc.isCross = false;

						}
						else
						{
							//攻击时的控制状态显示
							if (destUnitEx.isDizzy)
							{
								curHurtAnimAc.anim = "Dizzy";

							}
							else if (destUnitEx.isGuard)
							{
								curHurtAnimAc.anim = "Guard";
							}
							else
							{
                                curHurtAnimAc.anim = "Idle";
							}
							curHurtAnimAc.isCross = true;
							curHurtAnimAc.fadeLength = 0.3f;
						}
					}
					else if (damages[i].type == Damage.eType.Dodge)
					{
						//闪避情况
						destGoingToBeHurt = false;
						curHurtAnimAc.anim = "Duck";
						
						curHurtAnimAc.isCross = false;

						// A dodge plays Duck at once and shows "Dodge"; the text is queued only
						// when this target takes a single hit, so dodges within a multi-hit attack
						// are not queued.
						bool showFlyWordQueued = false;

						if (damages.Count > 1)
						{
							showFlyWordQueued = false;
						}
						else
						{
							showFlyWordQueued = true;
						}

						ShowSpecialTextAction duckAc = new ShowSpecialTextAction();
						duckAc.actorId = (int)destActorId;
						duckAc.textId = ("Dodge");
						duckAc.flyWordStyle = "std";
						duckAc.isQueuedShow = showFlyWordQueued;
						duckAc.queueId = (int)destActorId;
						duckAc.queuePriority = 1;
						curHurtAnimAc.GetStartEvent().AddTriggeredAction(duckAc);
					}
					else if (damages[i].type == Damage.eType.TargetAvatar)
					{
						// TargetAvatar records stand for targets that took no damage
						// (AnalyzeDestUnitDamageListDic builds this kind of filler);
						// SkillEffectType 4 makes them Duck, otherwise they cross-fade to Idle.
						destGoingToBeHurt = false;
						if (atkInfo.skill.SkillEffectType == 4)
						{
							curHurtAnimAc.anim = "Duck";
							curHurtAnimAc.isCross = false;
						}
						else
						{
							curHurtAnimAc.anim = "Idle";
							curHurtAnimAc.isCross = true;
							curHurtAnimAc.fadeLength = 0.3f;
						}
					}
					else
					{
						// Any other damage type stops tree building with an exception.
						throw new UnityException("wrong");
					}
				
					//只有进入isHurt时才显示“震动”
					if (damages[i].type == Damage.eType.Hurt)
					{
						//第一类震动:有关延迟时间震动
						if (atkInfo.skill.DelayTime != 0f || atkInfo.skill.ShakeTime != 0f)
						{
							// Shakes are added only for Hurt records. A nonzero DelayTime or
							// ShakeTime gives the large shake on every Hurt hit; otherwise a shake
							// plays only when HP actually drops.
							ShakeCameraL(curHitEnAc, atkInfo.skill, curHurtAnimAc);
						}
						//第二类震动：根据是否暴击进行震动
						else if(destGoingToBeHurt)
						{
							//如果是暴击
							if (damages[i].crit)
							{
								// Crit shake is 0.24 amplitude for 3 cycles of 0.08 s, against 0.1
								// for 2 cycles on a normal hit.
								ShakeCameraAction hurtShakeAc = new ShakeCameraAction();
								hurtShakeAc.GetEndEvent().AddTriggeredAction(curHitEnAc);
								hurtShakeAc.maxAmplitude = 0.24f;
								hurtShakeAc.cycleTime = 0.08f;
								hurtShakeAc.cycleCount = 3;
								curHurtAnimAc.GetStartEvent().AddTriggeredAction(hurtShakeAc);
							}
							//不是暴击
							else
							{
								ShakeCameraAction hurtShakeAc = new ShakeCameraAction();
								hurtShakeAc.GetEndEvent().AddTriggeredAction(curHitEnAc);
								hurtShakeAc.maxAmplitude = 0.1f;
								hurtShakeAc.cycleTime = 0.08f;
								hurtShakeAc.cycleCount = 2;
								curHurtAnimAc.GetStartEvent().AddTriggeredAction(hurtShakeAc);
							}
						}
						//受击者被击退
						if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction))
						{
							// With an attack animation, every Hurt hit also makes the target jump
							// away from the attacker; multiAtkHitIndex passes which hit of the
							// animation this is.
							MakeActorJumpAction makeActorRandomDirJumpAc = new MakeActorJumpAction();
							makeActorRandomDirJumpAc.GetEndEvent().AddTriggeredAction(curHitEnAc);
							makeActorRandomDirJumpAc.atkActorId = (int)atkInfo.attackerUnit.uid;
							makeActorRandomDirJumpAc.jumpActorId = (int)destActorId;
							makeActorRandomDirJumpAc.atkAnim = atkInfo.skill.AttackAction;
							makeActorRandomDirJumpAc.multiAtkHitIndex = i;
							curHurtAnimAc.GetStartEvent().AddTriggeredAction(makeActorRandomDirJumpAc);
						}
					}
					#endregion

					#region 选定hitAnimAc之前的地方
					#region 打击表现的时间点
					// Finds this hit's time point. Without an attack animation every hit hangs on
					// the main tail. Otherwise hit i uses "AtkHit" + (i + 1), e.g. the second hit
					// uses "AtkHit2". In arrival mode it uses ppFlyTimeDic[i + 1], which needs a
					// destination sub-effect with that attackId; when the dictionary was never
					// built it falls back to the animation events.
					curDestTimeEvt = endEvt;
					if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction))
					{
						switch (atkHitTimePoint)
						{
							case HitTimePoint.TriggeredByAtkAnimTimeEvent:
								curDestTimeEvt = atkAnimAc.GetTimeEvent(timeEvtNamePrefix + (i + 1));
								break;
							case HitTimePoint.TriggeredByAtkEffectArriveEvent:
								curDestTimeEvt = ppFlyTimeDic != null ? ppFlyTimeDic[i + 1] : atkAnimAc.GetTimeEvent(timeEvtNamePrefix + (i + 1));
								break;
						}
					}

					// On the first hit of the whole attack, the battle pause and the darkening
					// started earlier are undone at that hit's time point.
					if (!sendResumeEffect)
					{
						sendResumeEffect = true;
						if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.atk.type == Attack.eType.Skill)
						{
							BattleResumeEffect battleResumeEffect = new BattleResumeEffect();
							battleResumeEffect.attackerID = (int)atkInfo.atk.attacker;
							curDestTimeEvt.AddTriggeredAction(battleResumeEffect);
						}

						if (!atkInfo.specialCamera && atkInfo.atk.type == Attack.eType.Skill && !String.IsNullOrEmpty(atkInfo.skill.AttackAction))
						{
							SetDarkActiveAction setUnDarkAc = new SetDarkActiveAction();
							setUnDarkAc.active = false;
							curDestTimeEvt.AddTriggeredAction(setUnDarkAc);
						}
					}

					// With a special camera and animation-driven timing, each target's first hit
					// runs global actions 62 then 63; the chain is added only once, but every such
					// hit then continues from 63's end.
					if (atkInfo.specialCamera && i == 0 && atkHitTimePoint != HitTimePoint.TriggeredByAtkEffectArriveEvent)
					{
						if (!showAttackerAmAction)
						{
							showAttackerAmAction = true;
							curDestTimeEvt.AddTriggeredAction(subCloseAc);
							subCloseAc.GetEndEvent().AddTriggeredAction(subCloseAc2);
							subCloseAc2.GetEndEvent().AddTriggeredAction(rootEmptyAc);
						}

						curDestTimeEvt = subCloseAc2.GetEndEvent();
					}
					#endregion

					#region 加怒气事件
					//同一次攻击的多次打击，只结算一次怒气
					if (!sendAtkAnger)
					{
						// Attack anger is applied once, at the first hit's time point; the HUD
						// tree also links to regularEvt, and regularEvt then moves to the tree's
						// end so later attacker anger changes follow it. A negative tracked anger
						// is only logged.
						if (atkInfo.atk.anger != 0)
						{
							InOutParamEndEvent attackerHudChangeActionParam = new InOutParamEndEvent();
							attackerHudChangeActionParam.anotherParentEvt = regularEvt;
							atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(curDestTimeEvt, (int)atkInfo.attackerUnit.uid, atkInfo.attackerUnit.anger, atkInfo.atk.anger, atkInfo.attackerUnit.maxAnger, attackerHudChangeActionParam);
							regularEvt = attackerHudChangeActionParam.endEvt;
							if (atkInfo.attackerUnit.anger < 0)
							{
								UnityEngine.Debug.LogWarning(string.Format("------attackerId = {0}, attackerModel = {1}, attackerUnit.anger = {2}, mainAtk.anger = {3}", atkInfo.attackerUnit.uid, atkInfo.attackerUnit.model, atkInfo.attackerUnit.anger, atkInfo.atk.anger));
							}
						}
						sendAtkAnger = true;
					}
					#endregion
					#endregion

					#region BuffEffect与场景受击特效
					#region BuffEffect
					// When a tenacity buff effect or the scene hitting effect is played, the hurt
					// animation starts from an empty action that the effect tree's end feeds into,
					// instead of directly from the hit time; effect finish events feed the shared
					// join.
					Event groupAcEvt = null;//动作组完成以后的触发事件
					if (hasTenacityEffect && !String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[BuffEffectName]))
					{
						EmptyAction empAc = new EmptyAction();
						curDestTimeEvt.AddTriggeredAction(empAc);

						EffectEvtGrp actionGroup = BattleAction.CreateActorEffectActionTree(curDestTimeEvt, BuffEffectName, (int)destActorId);
						actionGroup.endEvt.AddTriggeredAction(empAc);
						groupAcEvt = empAc.GetEndEvent();
						if (actionGroup.finishEvt != null)
						{
							actionGroup.finishEvt.AddTriggeredAction(curHitEnAc);
						}
					}
					#endregion

					#region 场景受击特效
					// Scene hitting effect for targets other than the attacker: the scene tree is
					// built for each hit of the first target, and its delay is saved; later
					// targets get a plain DelayAction of that length. The per-actor hit effect is
					// added for every target and hit.
					if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction) && !String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[atkInfo.skill.HittingEffect]) && destActorId != atkInfo.atk.attacker)
					{
						EmptyAction empAc = new EmptyAction();
						curDestTimeEvt.AddTriggeredAction(empAc);

						if (hasSendSceneHittingEffectActionTree)
						{
							DelayAction delayAc = new DelayAction(delayBeforeDoSth);
							curDestTimeEvt.AddTriggeredAction(delayAc);
							delayAc.GetEndEvent().AddTriggeredAction(empAc);
						}
						else
						{
							Camp camp = destUnitEx.isSelf ? Camp.Self : Camp.Enemy;
							EffectEvtGrp actionGroup = atkInfo.battleAction.CreateSceneHittingEffectActionTree(curDestTimeEvt, atkInfo.skill.HittingEffect, camp, (int)destActorId, out delayBeforeDoSth);
							actionGroup.endEvt.AddTriggeredAction(empAc);
							if (actionGroup.finishEvt != null)
							{
								actionGroup.finishEvt.AddTriggeredAction(curHitEnAc);
							}
						}
						EffectEvtGrp hitEffectActionGroup = BattleAction.CreateActorEffectActionTree(curDestTimeEvt, atkInfo.skill.HittingEffect, (int)destActorId);
						hitEffectActionGroup.endEvt.AddTriggeredAction(empAc);
						groupAcEvt = empAc.GetEndEvent();
						if (hitEffectActionGroup.finishEvt != null)
						{
							hitEffectActionGroup.finishEvt.AddTriggeredAction(curHitEnAc);
						}
					}

					#endregion

					// regularCurDestTimeEvt is the point where this hit's hurt animation, buffs,
					// nested attack start and passive buff changes begin.
					if (groupAcEvt == null)
					{
						regularCurDestTimeEvt = curDestTimeEvt;
					}
					else
					{
						regularCurDestTimeEvt = groupAcEvt;
					}
					#endregion

					#region 如果此时有嵌套攻击，在最后一次受击时开启嵌套攻击
					// Each target's last hit triggers the same nested-attack root action, so
					// nested attacks can start from whichever target reaches its last hit.
					if (i == hurtCount - 1)
					{
						if (atkInfo.atk.type != Attack.eType.Counter && atkInfo.nestedAtkList != null && atkInfo.nestedAtkList.Count > 0)
						{
							regularCurDestTimeEvt.AddTriggeredAction(nestedAtkRootEmptyAc);
						}
					}
					#endregion

					#region 动画与buff
					regularCurDestTimeEvt.AddTriggeredAction(curHurtAnimAc);

					#region DestUnit ProcessBuff受击动作
					// Buff changes of a Hurt hit start with the hurt animation. The dizzy and
					// guard results are written to the unit at once, which changes the animation
					// choice for later hits and the post-hit pose chosen below.
					if (damages[i].type == Damage.eType.Hurt)
					{
						BattleAction.DizzyStatus dizzyStatus;
						//处理buff
						Event BuffResultEnd = atkInfo.battleAction.CreateBuffChangeActionTree(regularCurDestTimeEvt, (int)destActorId, damages[i].buffs, out dizzyStatus);
						if (dizzyStatus == BattleAction.DizzyStatus.attachDizzy)
						{
							destUnitEx.isDizzy = true;
						}
						else if (dizzyStatus == BattleAction.DizzyStatus.dettachDizzy)
						{
							destUnitEx.isDizzy = false;
						}
						else if (dizzyStatus == BattleAction.DizzyStatus.attachGuard)
						{
							destUnitEx.isGuard = true;
						}
						else if (dizzyStatus == BattleAction.DizzyStatus.dettachGuard)
						{
							destUnitEx.isGuard = false;
						}
						BuffResultEnd.AddTriggeredAction(curHitEnAc);
					}
					#endregion

					#region buff back
					// On the last hit, the special-camera close action follows the hit animation's
					// end, and each DrawBack buff change is parsed from that end; its resulting
					// event feeds the shared join.
					if (i == (hurtCount - 1))
					{
						curHitAnimAc = curHurtAnimAc;

						if (atkInfo.specialCamera)
						{
							curHitAnimAc.GetEndEvent().AddTriggeredAction(closeAc);
						}
						//遍历此次打击的所有buff changes
						foreach (BuffChange bChg in damages[i].buffs)
						{
							if (bChg.type == BuffChange.eType.DrawBack)
							{
								Event holeEvent = InterCmdCtrl.ParseBuffEffect(curHitAnimAc.GetEndEvent(), destActorId, bChg.effects, atkInfo.unitDic, atkInfo.battleAction.isInJumpToEndMode);
								holeEvent.AddTriggeredAction(curHitEnAc);
							}
						}
					}
					#endregion
					#endregion

					// Two chains start at the hurt animation's start: hpOrAngerEvt orders
					// target-side HP, anger and fly-word changes, and multiAtkHpOrAngerEvt orders
					// attacker-side ones (reflection, passives on the attacker, SkillBase Target 1
					// words). Both end in the shared join.
					Event hpOrAngerEvt = curHurtAnimAc.GetStartEvent();
					Event multiAtkHpOrAngerEvt = curHurtAnimAc.GetStartEvent();

					#region 普通攻击属性修改
					if (damages[i].type == Damage.eType.Hurt)
					{
						foreach (Property prop in damages[i].props)
						{
							if (prop.prop == PropHp)
							{
								// Absorb amounts are the ExAtk, MagAtk and PhyAtk properties in
								// the same record, summed as signed values. For a multi-hit the
								// running total adds |hp| plus that sum, e.g. hp −300 with PhyAtk
								// 50 adds 350.
								int changeHpParamPropValue = 0;
								foreach (Property changeHpParamProp in damages[i].props)
								{
									if (changeHpParamProp.prop == PropExAtk)
									{
										changeHpParamPropValue += changeHpParamProp.value;
									}
									if (changeHpParamProp.prop == PropMagAtk)
									{
										changeHpParamPropValue += changeHpParamProp.value;
									}
									if (changeHpParamProp.prop == PropPhyAtk)
									{
										changeHpParamPropValue += changeHpParamProp.value;
									}
								}
								bool queued;
								bool isMultiAtkHudChange;

                                // A single hit queues its HP fly word; multi-hit changes are
                                // marked isMultiAtk and left unqueued because the total figure
                                // below represents them.
                                if (hurtCount > 1)
                                {
                                    //2段以上，累计多段伤害值
                                    queued = false;
                                    totalChangeHpValue += Mathf.Abs(prop.value);
                                    totalChangeHpValue += changeHpParamPropValue;
                                    isMultiAtkHudChange = true;
                                }
                                else
                                {
                                    //只有一个伤害值，只飘一个伤害值
                                    queued = true;
                                    isMultiAtkHudChange = false;
                                }
								
								ChangeHpParam changeHpParam = new ChangeHpParam();
								changeHpParam.actorId = (int)destActorId;
								changeHpParam.originHp = destUnitEx.hp;
								changeHpParam.maxHp = destUnitEx.hpMax;
								changeHpParam.deltaAbsorbHP = changeHpParamPropValue;
								// absorbHP accumulates on the unit itself, so each later change
								// starts from the value left by earlier hits and targets.
								destUnitEx.absorbHP += changeHpParam.deltaAbsorbHP;
								changeHpParam.absorbHP = destUnitEx.absorbHP;
								changeHpParam.hurtVal = prop.value;
								changeHpParam.isHurt = prop.hurt;
								changeHpParam.isCrit = damages[i].crit;
								changeHpParam.isParry = damages[i].parry;
								
								changeHpParam.isQueuedShow = queued;
								changeHpParam.queueId = (int)destActorId;
								changeHpParam.queuePriority = 0;
								changeHpParam.isMultiAtk = isMultiAtkHudChange;

								// The HP tree returns the new hp, which is written back to the
								// unit, and outputs its end event; the next HP or anger change for
								// this target chains from it.
								destUnitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(hpOrAngerEvt, changeHpParam, out curDestTimeEvt);
								hpOrAngerEvt = curDestTimeEvt;
							}

							else if (prop.prop == PropExAtk || prop.prop == PropMagAtk || prop.prop == PropPhyAtk)
							{
								// An absorb property produces its own HP change only when the
								// record has no HP property (otherwise it was folded in above).
								// Its hurtVal is 0, and it adds |value| to the multi-hit total.
								bool phyAndMagPropInfoExist = false;
								foreach (Property damagesProp in damages[i].props)
								{
									if (damagesProp.prop == PropHp)
									{
										phyAndMagPropInfoExist = true;
										break;
									}
								}
								if (!phyAndMagPropInfoExist)
								{
									if (hurtCount > 1)
									{
										totalChangeHpValue += Mathf.Abs(prop.value);
									}
									ChangeHpParam changeHpParam = new ChangeHpParam();
									changeHpParam.actorId = (int)destActorId;
									changeHpParam.originHp = destUnitEx.hp;
									changeHpParam.maxHp = destUnitEx.hpMax;
									changeHpParam.deltaAbsorbHP = prop.value;
									destUnitEx.absorbHP += changeHpParam.deltaAbsorbHP;
									changeHpParam.absorbHP = destUnitEx.absorbHP;
									changeHpParam.hurtVal = 0;
									changeHpParam.isHurt = true;
									changeHpParam.isCrit = damages[i].crit;
									changeHpParam.isParry = damages[i].parry;
									changeHpParam.isQueuedShow = true;
									changeHpParam.queueId = (int)destActorId;
									changeHpParam.queuePriority = 0;
									changeHpParam.isMultiAtk = false;
									destUnitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(hpOrAngerEvt, changeHpParam, out curDestTimeEvt);
									hpOrAngerEvt = curDestTimeEvt;
								}
							}
							else if (prop.prop == PropAnger)
							{
								//目标加怒气
								InOutParamEndEvent attackerHudChangeActionParam = new InOutParamEndEvent();
								// Target anger change; the HUD tree links to regularEvt but
								// regularEvt is not moved here. The sign shown is negative when
								// the property is flagged hurt.
								attackerHudChangeActionParam.anotherParentEvt = regularEvt;
								destUnitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)destActorId, destUnitEx.anger, prop.value, destUnitEx.maxAnger, attackerHudChangeActionParam);

								//飘字
								SgnBeforeZero sign = SgnBeforeZero.None;
								if (prop.hurt)
								{
									sign = SgnBeforeZero.Negetive;
								}
								else
								{
									sign = SgnBeforeZero.Positive;
								}

								hpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(hpOrAngerEvt, (int)destActorId, "Fury-Blue", prop.value, true,sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0.0f);
							}
							else if (prop.prop == 24)
							{
								//伤害转治疗的属性
								continue;
							}
							else if (prop.prop == PropAngerSuckDamage)
							{
								//吸怒气伤害
								if (BattleHudSys.BattleDebugSign)
								{
									UnityEngine.Debug.Log("kkkkkkkkkk吸怒气");
								}
								// Anger suck moves anger from target to attacker: the attacker
								// gains value on the regularEvt chain, the target loses value on
								// its own chain, and each shows a "Fury-Blue" word, the attacker's
								// with a 0.2 argument.
								InOutParamEndEvent attackerHudChangeActionParam = new InOutParamEndEvent();
								attackerHudChangeActionParam.anotherParentEvt = regularEvt;
								atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)atkInfo.attackerUnit.uid, atkInfo.attackerUnit.anger, prop.value, atkInfo.attackerUnit.maxAnger, attackerHudChangeActionParam);
								regularEvt = attackerHudChangeActionParam.endEvt;
								SgnBeforeZero sign = SgnBeforeZero.None;
								sign = SgnBeforeZero.Positive;

								destUnitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)destActorId, destUnitEx.anger, -prop.value, destUnitEx.maxAnger, null);
								regularEvt = atkInfo.battleAction.CreateFlyWordAction(regularEvt, (int)atkInfo.attackerUnit.uid, "Fury-Blue", prop.value, true, sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0.2f);
								hpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(hpOrAngerEvt, (int)destActorId, "Fury-Blue", -prop.value, true, sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0f);
							}
							else if (prop.prop == PropKillSlainGetAnger)
							{
								//击杀回怒
								if (BattleHudSys.BattleDebugSign)
								{
									UnityEngine.Debug.Log("kkkkkkkkkk击杀回怒");
								}
								// Kill-slain anger needs role base records 214 and 213; the fly
								// word text is sp.Value, and the anger goes to the current target.
								RoleBase sp = DBStore.instance.getRoleBase(214);
								RoleBase sp2 = DBStore.instance.getRoleBase(213);
                                if(sp!=null&&sp2!=null)
                                {
									InOutParamEndEvent attackerHudChangeActionParam = new InOutParamEndEvent();
									attackerHudChangeActionParam.anotherParentEvt = regularEvt;
									destUnitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)destActorId, destUnitEx.anger, prop.value, destUnitEx.maxAnger, attackerHudChangeActionParam);

									SgnBeforeZero sign = SgnBeforeZero.None;
									sign = SgnBeforeZero.Positive;
                                    hpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(hpOrAngerEvt, (int)destActorId, sp.Value, prop.value, true, sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0f);
								}
								
							}
							//穿透伤害
							else if (prop.prop == PropPenetrationHpDamage)
							{
								// Penetration damage changes HP with no absorb part.
								ChangeHpParam changeHpParam = new ChangeHpParam();
								changeHpParam.actorId = (int)destActorId;
								changeHpParam.originHp = destUnitEx.hp;
								changeHpParam.maxHp = destUnitEx.hpMax;
								changeHpParam.deltaAbsorbHP = 0;
								destUnitEx.absorbHP += changeHpParam.deltaAbsorbHP;
								changeHpParam.absorbHP = destUnitEx.absorbHP;
								changeHpParam.hurtVal = prop.value;
								changeHpParam.isHurt = prop.hurt;
								changeHpParam.isCrit = damages[i].crit;
								changeHpParam.isParry = damages[i].parry;

								changeHpParam.isQueuedShow = true;
								changeHpParam.queueId = (int)destActorId;
								changeHpParam.queuePriority = 0;
								changeHpParam.isMultiAtk = false;

								destUnitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(hpOrAngerEvt, changeHpParam, out curDestTimeEvt);
								hpOrAngerEvt = curDestTimeEvt;
							}//禁疗
							else if (prop.prop == PropPreventHp)
							{
								// Same HP change shape as penetration, with no absorb part.
								ChangeHpParam changeHpParam = new ChangeHpParam();
								changeHpParam.actorId = (int)destActorId;
								changeHpParam.originHp = destUnitEx.hp;
								changeHpParam.maxHp = destUnitEx.hpMax;
								changeHpParam.deltaAbsorbHP = 0;
								destUnitEx.absorbHP += changeHpParam.deltaAbsorbHP;
								changeHpParam.absorbHP = destUnitEx.absorbHP;
								changeHpParam.hurtVal = prop.value;
								changeHpParam.isHurt = prop.hurt;
								changeHpParam.isCrit = damages[i].crit;
								changeHpParam.isParry = damages[i].parry;
								changeHpParam.isQueuedShow = true;
								changeHpParam.queueId = (int)destActorId;
								changeHpParam.queuePriority = 0;
								changeHpParam.isMultiAtk = false;

								destUnitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(hpOrAngerEvt, changeHpParam, out curDestTimeEvt);
								hpOrAngerEvt = curDestTimeEvt;
							}
							else
							{
								// Reflection hits the attacker. Absorb is the sum of the three
								// reflected-damage properties in the record, e.g. PhyDmg 30 plus
								// MagDmg 20 gives 50. The word is queued on the target only for a
								// single-target, non-MoveType-4 attack, otherwise on the attacker.
								// PropPreventSelfHeal marks the change as not hurt.
								if (prop.prop == PropPreventSelfHeal || prop.prop == PropPreventSomebodyElseHeal)
								{
									int reflectQueueId;
									if (atkInfo.skill.MoveType != 4 && atkInfo.destUnitDamageListDic.Count == 1)
									{
										reflectQueueId = (int)destActorId;
									}
									else
									{
										reflectQueueId = (int)atkInfo.attackerUnit.uid;
									}
									int totalReflectedHP = 0;

									foreach (Property onePropInfo in damages[i].props)
									{
										if (onePropInfo.prop == PropReflectedExDmg)
										{
											totalReflectedHP += onePropInfo.value;
										}
										if (onePropInfo.prop == PropReflectedPhyDmg)
										{
											totalReflectedHP += onePropInfo.value;
										}
										if (onePropInfo.prop == PropReflectedMagDmg)
										{
											totalReflectedHP += onePropInfo.value;
										}
									}

									ChangeHpParam changeHpParam = new ChangeHpParam();
									changeHpParam.actorId = (int)atkInfo.attackerUnit.uid;
									changeHpParam.originHp = atkInfo.attackerUnit.hp;
									changeHpParam.deltaAbsorbHP = totalReflectedHP;
									atkInfo.attackerUnit.absorbHP += changeHpParam.deltaAbsorbHP;
									changeHpParam.absorbHP = atkInfo.attackerUnit.absorbHP;
									changeHpParam.maxHp = atkInfo.attackerUnit.hpMax;
									changeHpParam.hurtVal = prop.value;
									if (prop.prop == PropPreventSelfHeal)
									{
										changeHpParam.isHurt = false;
									}
									else
									{
										changeHpParam.isHurt = true;
									}
									changeHpParam.isCrit = false; //反射必然不会暴击
									changeHpParam.isQueuedShow = true;
									changeHpParam.queueId = reflectQueueId;
									changeHpParam.queuePriority = 1;
									atkInfo.attackerUnit.hp = atkInfo.battleAction.CreateChangeHpActionTree(multiAtkHpOrAngerEvt, changeHpParam, out curDestTimeEvt);
									multiAtkHpOrAngerEvt = curDestTimeEvt;
								}

								// Every property not handled above, including the two reflection
								// ids, is looked up as a SkillBase by its id. Target 1 shows the
								// word on the attacker chain and Target 2 on the target chain; ids
								// in propTypeThatShowPercentDic show as percent.
								SkillBase skillBase = DBStore.instance.getSkillBase((int)prop.prop);
								if (skillBase == null)
								{
									UnityEngine.Debug.LogError("skillBase == null , skillBase Id = " + prop.prop);
								}
								else
								{
									if (!String.IsNullOrEmpty(skillBase.BuffName))
									{
										bool showPercent;
										if (BattleGlobal.propTypeThatShowPercentDic.ContainsKey(prop.prop))
										{
											showPercent = true;
										}
										else
										{
											showPercent = false;
										}
										SgnBeforeZero sign = SgnBeforeZero.None;
										if (prop.hurt)
										{
											sign = SgnBeforeZero.Negetive;
										}
										else
										{
											sign = SgnBeforeZero.Positive;
										}
										if (skillBase.Target == 1)
										{
											multiAtkHpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(multiAtkHpOrAngerEvt, (int)atkInfo.attackerUnit.uid, skillBase.BuffName, prop.value, true, sign, skillBase.FlySyle.ToString(), true, (int)atkInfo.attackerUnit.uid, 9, FlyWorldGradientType.Attack, showPercent, 0f);
										}
										else if (skillBase.Target == 2)
										{
											hpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(hpOrAngerEvt, (int)destActorId, skillBase.BuffName, prop.value, true, sign, skillBase.FlySyle.ToString(), true, (int)destActorId, 9, FlyWorldGradientType.Attack, showPercent, 0f);
										}
									}
									// The SkillBase hit effect plays on the target and the attack
									// effect on the attacker, both from the hurt animation's
									// start; only the hit effect feeds the shared join.
									if (!String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skillBase.HittingEffect]))
									{
										EffectEvtGrp hitEffectActionGroup = BattleAction.CreateActorEffectActionTree(curHurtAnimAc.GetStartEvent(), skillBase.HittingEffect, (int)destActorId);
										BattlePlayer.RecordEffectAssetId(skillBase.HittingEffect);
										if (hitEffectActionGroup.finishEvt != null)
										{
											hitEffectActionGroup.finishEvt.AddTriggeredAction(curHitEnAc);
										}
										hitEffectActionGroup.endEvt.AddTriggeredAction(curHitEnAc);
									}
									if (!String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skillBase.AttackEffect]))
									{
										BattleAction.CreateActorEffectActionTree(curHurtAnimAc.GetStartEvent(), skillBase.AttackEffect, (int)atkInfo.attackerUnit.uid);
										BattlePlayer.RecordEffectAssetId(skillBase.AttackEffect);
									}
								}
							}
						}

						#region Damageothers
						//目标身上的Damageothers(不用判断buff 直接飘字)
						if (damages[i].damageother != null)
						{
							// Side damage on other units is shown without buff handling, chained
							// on this target's hpOrAngerEvt. HP and absorb use the same rules as
							// the main record, with every change queued. Kill-slain anger here
							// changes the current target's anger, not everyDamage.unit's.
							foreach (Damage everyDamage in damages[i].damageother)
							{
								UnitEX curUnitEx = atkInfo.battleAction.GetUnitByID(everyDamage.unit);

								foreach (Property property in everyDamage.props)
								{
									if (property.prop == PropHp)
									{
										//执行飘血 飘字 队列化
										bool queued;
										bool isMultiAtkHudChange;
										queued = true;
										int changeHpParamPropValue = 0;
										foreach (Property changeHpParamProp in everyDamage.props)
										{

											if (changeHpParamProp.prop == PropExAtk)
											{
												changeHpParamPropValue += changeHpParamProp.value;
											}
											if (changeHpParamProp.prop == PropMagAtk)
											{
												changeHpParamPropValue += changeHpParamProp.value;
											}
											if (changeHpParamProp.prop == PropPhyAtk)
											{
												changeHpParamPropValue += changeHpParamProp.value;
											}
										}
										
										isMultiAtkHudChange = false;
										ChangeHpParam changeHpParam = new ChangeHpParam();
										changeHpParam.actorId = (int)everyDamage.unit;
										changeHpParam.originHp = curUnitEx.hp;
										changeHpParam.maxHp = curUnitEx.hpMax;
										changeHpParam.deltaAbsorbHP = changeHpParamPropValue;
										curUnitEx.absorbHP += changeHpParam.deltaAbsorbHP;
										changeHpParam.absorbHP = curUnitEx.absorbHP;
										changeHpParam.hurtVal = property.value;
										changeHpParam.isHurt = property.hurt;
										changeHpParam.isCrit = everyDamage.crit;
										changeHpParam.isParry = everyDamage.parry;

										changeHpParam.isQueuedShow = queued;
										changeHpParam.queueId = (int)everyDamage.unit;
										changeHpParam.queuePriority = 0;
										changeHpParam.isMultiAtk = isMultiAtkHudChange;

										//飘字
										curUnitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(hpOrAngerEvt, changeHpParam, out curDestTimeEvt);
										hpOrAngerEvt = curDestTimeEvt;

									}
									else if (property.prop == PropExAtk || property.prop == PropMagAtk || property.prop == PropPhyAtk)
									{
										//如果伤害值类型的属性中没有HP属性的话,执行飘血
										bool phyAndMagPropInfoExist = false;
										foreach (Property damagesProp in everyDamage.props)
										{
											if (damagesProp.prop == PropHp)
											{
												phyAndMagPropInfoExist = true;
												break;
											}
										}
										if (!phyAndMagPropInfoExist)
										{
											bool queued;
											bool isMultiAtkHudChange;
											queued = true;
											isMultiAtkHudChange = false;

											ChangeHpParam changeHpParam = new ChangeHpParam();
											changeHpParam.actorId = (int)everyDamage.unit;
											changeHpParam.originHp = curUnitEx.hp;
											changeHpParam.maxHp = curUnitEx.hpMax;
											changeHpParam.deltaAbsorbHP = property.value;
											curUnitEx.absorbHP += changeHpParam.deltaAbsorbHP;
											changeHpParam.absorbHP = curUnitEx.absorbHP;
											changeHpParam.hurtVal = 0;
											changeHpParam.isHurt = true;
											changeHpParam.isCrit = everyDamage.crit;
											changeHpParam.isParry = everyDamage.parry;

											changeHpParam.isQueuedShow = queued;
											changeHpParam.queueId = (int)everyDamage.unit;
											changeHpParam.queuePriority = 0;
											changeHpParam.isMultiAtk = isMultiAtkHudChange;

											curUnitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(hpOrAngerEvt, changeHpParam, out curDestTimeEvt);
											hpOrAngerEvt = curDestTimeEvt;

										}
									}
									else if (property.prop == PropKillSlainGetAnger)
									{
										//击杀回怒
										RoleBase sp = DBStore.instance.getRoleBase(214);
										if (sp != null)
										{
											destUnitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)destActorId, destUnitEx.anger, property.value, destUnitEx.maxAnger,null);

											SgnBeforeZero sign = SgnBeforeZero.None;
											sign = SgnBeforeZero.Positive;
											hpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(hpOrAngerEvt, (int)destActorId, sp.Value, property.value, true, sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0f);
										}
									}
								}
							}
						}
						#endregion
					}
					#endregion

					#region 闪避时的吸怒气
					else if (damages[i].type == Damage.eType.Dodge)
					{
						// On a dodge, only anger suck is shown, with the same
						// attacker-gain/target-loss pair as for a Hurt record.
						foreach (Property prop in damages[i].props)
						{
							if (prop.prop == PropAngerSuckDamage)
							{
								//攻击者加怒气
								InOutParamEndEvent attackerHudChangeActionParam = new InOutParamEndEvent();
								attackerHudChangeActionParam.anotherParentEvt = regularEvt;
								atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)atkInfo.attackerUnit.uid, atkInfo.attackerUnit.anger, prop.value, atkInfo.attackerUnit.maxAnger, attackerHudChangeActionParam);
								regularEvt = attackerHudChangeActionParam.endEvt;

								if (BattleHudSys.BattleDebugSign)
								{
									UnityEngine.Debug.Log("kkkkkkkkkk吸怒气");
								}

								//目标者掉怒气
								SgnBeforeZero sign = SgnBeforeZero.None;
								sign = SgnBeforeZero.Positive;

								destUnitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)destActorId, destUnitEx.anger, -prop.value, destUnitEx.maxAnger, null);
								regularEvt = atkInfo.battleAction.CreateFlyWordAction(regularEvt, (int)atkInfo.attackerUnit.uid, "Fury-Blue", prop.value, true, sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0.2f);
								hpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(hpOrAngerEvt, (int)destActorId, "Fury-Blue", -prop.value, true, sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0f);
							}
						}

					}
					#endregion

					#region 多段伤害的总伤害飘字
					// Multi-hit total: the first hit creates a forever figure showing
					// totalChangeHpValue so far, and later hits update it by id. E.g. hits of −100
					// and −150 show 100, then 250. showFirstCritFig and the total reset for each
					// target.
					Event flyFigureStartEvt = null;
					if (hurtCount > 1)
					{
						if (showFirstCritFig)
						{
							flyFigureStartEvt = curHurtAnimAc.GetStartEvent();
						}
						else
						{
							EmptyAction empAc = new EmptyAction();

							ShowFigureAction targetWorldObjectFlyFigure = new ShowFigureAction();
							targetWorldObjectFlyFigure.GetEndEvent().AddTriggeredAction(empAc);
							targetWorldObjectFlyFigure.actorId = (int)destActorId;
							targetWorldObjectFlyFigure.preWordId = string.Empty;
							// SkillEffectType 2 selects the "CureCrit" prefix; everything else
							// uses "HurtCrit". The same rule is used when updating.
							if (atkInfo.skill.SkillEffectType == 2)
							{
								targetWorldObjectFlyFigure.figurePrefix = "CureCrit";
							}
							else
							{
								targetWorldObjectFlyFigure.figurePrefix = "HurtCrit";
							}

							targetWorldObjectFlyFigure.gradientColorType = FlyWorldGradientType.Attack;
							targetWorldObjectFlyFigure.figure = totalChangeHpValue;
                            targetWorldObjectFlyFigure.showSgn = false;
							targetWorldObjectFlyFigure.sgnBeforeZero = SgnBeforeZero.None;

							targetWorldObjectFlyFigure.postWordId = string.Empty;
							targetWorldObjectFlyFigure.alignMode = CharacterCombination.AlignMode.Left;
							targetWorldObjectFlyFigure.flyWordStyle = "DoubleHitTotalHurt";

							targetWorldObjectFlyFigure.isForever = true;
							targetWorldObjectFlyFigure.idWhenForever = forFlyWorldActionIdWhenForever;

							//应该是受击者的飘字
							targetWorldObjectFlyFigure.isQueuedShow = false;
							curHurtAnimAc.GetStartEvent().AddTriggeredAction(targetWorldObjectFlyFigure);

							preFirstCritFigShowAc = targetWorldObjectFlyFigure;
							flyFigureStartEvt = empAc.GetEndEvent();
							showFirstCritFig = true;
						}
					}
					#endregion

					#region 只有在第一次伤害中的时候才进行添加被动技能效果的操作
					// Passive effects are processed only once for the whole attack, on the first
					// hit of the first target, after a 0.3 s delay when the attack has an
					// animation.
					if (!sendPassiveEffect)
					{
						sendPassiveEffect = true;
						
						//为了表现效果，增加一定间隔
						if (!String.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.passiveEffectListDic.Count > 0)
						{
							DelayAction delayAc = new DelayAction(0.3f);
							hpOrAngerEvt.AddTriggeredAction(delayAc);
							hpOrAngerEvt = delayAc.GetEndEvent();
						}

						SkillElement skill = null;
						foreach (KeyValuePair<uint, List<PassiveEffect>> atksPassiveEffect in atkInfo.passiveEffectListDic)
						{
							UnitEX everyUnit = atkInfo.battleAction.GetUnitByID(atksPassiveEffect.Key);
							foreach (PassiveEffect eachPassive in atksPassiveEffect.Value)
							{
								// Types 0 and 1 carry a skill element and a property change. The
								// element's hit effect plays on the attacker or the unit, anger or
								// HP changes are applied, and the element's BuffName becomes the
								// fly word. Attacker-side parts use the attacker chain, others the
								// target chain.
								if (eachPassive.type == 1 || eachPassive.type == 0)
								{
									//Buff或者Passive产生的效果
									skill = DBStore.instance.getSkillElement((int)eachPassive.elem);
									if (skill == null)
									{
										UnityEngine.Debug.LogError("SkillElem id = " + eachPassive.elem);
									}
									if (skill != null && !String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skill.HittingEffect]))
									{
										if (eachPassive.isAttacker == 1)
										{
											multiAtkHpOrAngerEvt = BattleAction.CreateActorEffectActionTree(multiAtkHpOrAngerEvt, skill.HittingEffect, (int)atkInfo.attackerUnit.uid).endEvt;
										}
										else
										{
											hpOrAngerEvt = BattleAction.CreateActorEffectActionTree(hpOrAngerEvt, skill.HittingEffect, (int)eachPassive.unit).endEvt;
										}
									}
									// Property 507 is only logged.
									if (eachPassive.change.prop == 507)
									{
										UnityEngine.Debug.LogWarning("有人死亡prop = " + eachPassive.change.prop + "//hurt = " + eachPassive.change.hurt + "//value = " + eachPassive.change.value);
									}
									//怒气
									if (eachPassive.change.prop == PropAnger)
									{
										if (eachPassive.isAttacker == 1)
										{
											InOutParamEndEvent attackerHudChangeActionParam = new InOutParamEndEvent();
											attackerHudChangeActionParam.anotherParentEvt = regularEvt;
											atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(multiAtkHpOrAngerEvt, (int)atkInfo.attackerUnit.uid, atkInfo.attackerUnit.anger, eachPassive.change.value, atkInfo.attackerUnit.maxAnger, attackerHudChangeActionParam);
											regularEvt = attackerHudChangeActionParam.endEvt;
										}
										else
										{
											//目标加怒气
											everyUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(hpOrAngerEvt, (int)eachPassive.unit, everyUnit.anger, eachPassive.change.value, everyUnit.maxAnger, null);
										}
									}
									//hp改血
									else if (eachPassive.change.prop == PropHp)
									{
										// Passive HP changes never change absorb and are always
										// queued; attacker changes use queue priority 1, others 0.
										Event passiveHpEndEvt;
										if (eachPassive.isAttacker == 1)
										{
											ChangeHpParam changeHpParam = new ChangeHpParam();
											changeHpParam.actorId = (int)atkInfo.attackerUnit.uid;
											changeHpParam.originHp = atkInfo.attackerUnit.hp;
											changeHpParam.deltaAbsorbHP = 0;
											changeHpParam.absorbHP = atkInfo.attackerUnit.absorbHP;

											changeHpParam.maxHp = atkInfo.attackerUnit.hpMax;
											changeHpParam.hurtVal = eachPassive.change.value;
											changeHpParam.isHurt = eachPassive.change.hurt;
											changeHpParam.isCrit = false;
											changeHpParam.isQueuedShow = true;
											changeHpParam.queueId = (int)atkInfo.attackerUnit.uid;
											changeHpParam.queuePriority = 1;
											changeHpParam.isMultiAtk = false;
											atkInfo.attackerUnit.hp = atkInfo.battleAction.CreateChangeHpActionTree(multiAtkHpOrAngerEvt, changeHpParam, out passiveHpEndEvt);
											multiAtkHpOrAngerEvt = passiveHpEndEvt;
										}
										else
										{
											ChangeHpParam changeHpParam = new ChangeHpParam();
											changeHpParam.actorId = (int)eachPassive.unit;
											changeHpParam.originHp = everyUnit.hp;
											changeHpParam.deltaAbsorbHP = 0;
											changeHpParam.absorbHP = everyUnit.absorbHP;

											changeHpParam.maxHp = everyUnit.hpMax;
											changeHpParam.hurtVal = eachPassive.change.value;
											changeHpParam.isHurt = eachPassive.change.hurt;
											changeHpParam.isCrit = false;
											changeHpParam.isQueuedShow = true;
											changeHpParam.queueId = (int)eachPassive.unit;
											changeHpParam.queuePriority = 0;
											changeHpParam.isMultiAtk = false;
											everyUnit.hp = atkInfo.battleAction.CreateChangeHpActionTree(hpOrAngerEvt, changeHpParam, out passiveHpEndEvt);
											hpOrAngerEvt = passiveHpEndEvt;
										}
									}

									#region 飘字
									if (skill != null && !String.IsNullOrEmpty(skill.BuffName))
									{
										bool showPercent;
										if (BattleGlobal.propTypeThatShowPercentDic.ContainsKey(eachPassive.change.prop))
										{
											showPercent = true;
										}
										else
										{
											showPercent = false;
										}
										SgnBeforeZero sign = SgnBeforeZero.None;
										if (eachPassive.change.hurt)
										{
											sign = SgnBeforeZero.Negetive;
										}
										else
										{
											sign = SgnBeforeZero.Positive;
										}
										if (eachPassive.isAttacker == 1)
										{
											multiAtkHpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(multiAtkHpOrAngerEvt, (int)atkInfo.attackerUnit.uid, skill.BuffName, eachPassive.change.value, true, sign, skill.FlySyle.ToString(), true, (int)atkInfo.attackerUnit.uid, skill.FlyOrder, FlyWorldGradientType.Buff, showPercent, 0f);
										}
										else
										{
											hpOrAngerEvt = atkInfo.battleAction.CreateFlyWordAction(hpOrAngerEvt, (int)eachPassive.unit, skill.BuffName, eachPassive.change.value, true, sign, skill.FlySyle.ToString(), true, (int)eachPassive.unit, skill.FlyOrder, FlyWorldGradientType.Buff, showPercent, 0f);
										}
									}
									#endregion

								}
								else if (eachPassive.buffChange != null)
								{
									//情况2：Buff
									List<BuffChange> changeList = new List<BuffChange>();
									// A passive that carries only a buff change is applied from
									// this hit's start point. The attacker's dizzy/guard flags are
									// updated and its buff tree feeds the shared join; another
									// unit's tree feeds the root join.
									changeList.Add(eachPassive.buffChange);
									//触发一个buff处理的ac，并更新buff record
									if (eachPassive.isAttacker == 1)
									{
										BattleAction.DizzyStatus dizzyStatus;
										Event buffAc = atkInfo.battleAction.CreateBuffChangeActionTree(regularCurDestTimeEvt, (int)atkInfo.attackerUnit.uid, changeList, out dizzyStatus);
										if (dizzyStatus == BattleAction.DizzyStatus.attachDizzy)
										{
											atkInfo.attackerUnit.isDizzy = true;
										}
										else if (dizzyStatus == BattleAction.DizzyStatus.dettachDizzy)
										{
											atkInfo.attackerUnit.isDizzy = false;
										}
										else if (dizzyStatus == BattleAction.DizzyStatus.attachGuard)
										{
											atkInfo.attackerUnit.isGuard = true;
										}
										else if (dizzyStatus == BattleAction.DizzyStatus.dettachGuard)
										{
											atkInfo.attackerUnit.isGuard = false;
										}
										buffAc.AddTriggeredAction(curHitEnAc);
									}
									else
									{
										BattleAction.DizzyStatus dizzyStatus;
										Event buffAc = mAtkInfo.battleAction.CreateBuffChangeActionTree(regularCurDestTimeEvt, (int)eachPassive.unit, changeList, out dizzyStatus);
										if (dizzyStatus == BattleAction.DizzyStatus.attachDizzy)
										{
											everyUnit.isDizzy = true;
										}
										else if (dizzyStatus == BattleAction.DizzyStatus.dettachDizzy)
										{
											everyUnit.isDizzy = false;
										}
										else if (dizzyStatus == BattleAction.DizzyStatus.attachGuard)
										{
											everyUnit.isGuard = true;
										}
										else if (dizzyStatus == BattleAction.DizzyStatus.dettachGuard)
										{
											everyUnit.isGuard = false;
										}
										buffAc.AddTriggeredAction(rootEmptyAc);
									}
								}
							}
						}
					}
					#endregion

					#region 更新多段伤害的总伤害飘字

					// Both HP/anger chains end in the shared join, so the attack is not finished
					// until every number shown for this hit has played.
					hpOrAngerEvt.AddTriggeredAction(curHitEnAc);

					multiAtkHpOrAngerEvt.AddTriggeredAction(curHitEnAc);

					if (hurtCount > 1 && showFirstCritFig)
					{
						// The update starts from flyFigureStartEvt with a 0.3 offset and also
						// after the first figure action ends. On the first hit that start event is
						// the figure action's own empty follow-up, and on later hits it is the
						// hurt animation's start.
						targetFlyFigureAc = new SetForeverFlyFigureContentAction();
						targetFlyFigureAc.idWhenForever = forFlyWorldActionIdWhenForever;
						targetFlyFigureAc.preWordId = string.Empty;

						if (atkInfo.skill.SkillEffectType == 2)
						{
							targetFlyFigureAc.figurePrefix = "CureCrit";
						}
						else
						{
							targetFlyFigureAc.figurePrefix = "HurtCrit";
						}
						targetFlyFigureAc.figure = totalChangeHpValue;
                        targetFlyFigureAc.showSgn = false;
						targetFlyFigureAc.sgnBeforeZero = SgnBeforeZero.None;
						targetFlyFigureAc.postWordId = string.Empty;
						targetFlyFigureAc.gradientType = FlyWorldGradientType.Attack;
						targetFlyFigureAc.alignMode = CharacterCombination.AlignMode.Left;

						flyFigureStartEvt.AddTriggeredAction(targetFlyFigureAc, 0.3f, true);
						preFirstCritFigShowAc.GetEndEvent().AddTriggeredAction(targetFlyFigureAc);
						targetFlyFigureAc.GetEndEvent().AddTriggeredAction(rootEmptyAc);

						//最后一次伤害后停止持续飘字
						if (i == hurtCount - 1)
						{
							// After the last hit, the forever total figure is stopped 1.2 after
							// the hurt animation starts and also after the final update ends.
							StopForeverFlyWordAction stopFlyWordAc = new StopForeverFlyWordAction();
							stopFlyWordAc.GetEndEvent().AddTriggeredAction(curHitEnAc);
							stopFlyWordAc.flyWordType = FlyWordType.Figure;
							stopFlyWordAc.idWhenForever = forFlyWorldActionIdWhenForever;
							curHurtAnimAc.GetStartEvent().AddTriggeredAction(stopFlyWordAc, 1.2f, true);
							targetFlyFigureAc.GetEndEvent().AddTriggeredAction(stopFlyWordAc);
						}
					}
					#endregion
				}

				// Set after the first target's hits, so only that target builds scene hitting
				// effect trees.
				if (!hasSendSceneHittingEffectActionTree)
				{
					hasSendSceneHittingEffectActionTree = true;
				}

				#region 此次攻击使该目标是否进入Dying（是否进入死亡）
				// The target enters Dying when its last record is Dead (for counters only on the
				// last counter attack), or when the unit was already marked dead.
				bool goingToEnterDying;
				if (damages[hurtCount - 1].status == SanGuo.Battle.Status.Dead)
				{
					if (atkInfo.atk.type == Attack.eType.Counter)
					{
						if (atkInfo.isLastCounterAtk)
						{
							goingToEnterDying = true;
						}
						else
						{
							goingToEnterDying = false;
						}
					}
					else
					{
						goingToEnterDying = true;
					}
				}
				else
				{
					if (destUnitEx.isDead)
					{
						goingToEnterDying = true;
					}
					else
					{
						goingToEnterDying = false;
					}
				}
				#endregion

				#region 如果将死亡（进Dying 包括复活）
				if (goingToEnterDying)
				{
					Rebirth rebirthResult = damages[hurtCount - 1].rebirth;

					// A null rebirth means real death: the die tree starts at the last hurt
					// animation's end with a 0.3 argument, and the unit is marked dead for later
					// attacks in the same battle.
					if (rebirthResult == null)
					{
						//不是复活
						if (!atkInfo.specialCamera && atkInfo.battleAction.IsWillPlayKillSlowEffect(destUnitEx))
						{
							// Kill slow-motion, only outside special camera when battleAction asks
							// for it: time scale ×0.2, motion blur on, a 2 s delay not affected by
							// time scale, blur off, then the stored time scale is restored; the
							// end feeds the shared join.
							ChangeTimeScaleAction changeTimeScaleAc = new ChangeTimeScaleAction();
							changeTimeScaleAc.changeTimeScaleMode = ChangeTimeScaleAction.ChangeTimeScaleMode.UseTimeScaleMultiple;
							changeTimeScaleAc.multiple = 0.2f;

							curHurtAnimAc.GetStartEvent().AddTriggeredAction(changeTimeScaleAc);

							SetCamMotionBlurActiveAction motionBlurAc = new SetCamMotionBlurActiveAction();
							motionBlurAc.active = true;

							changeTimeScaleAc.GetEndEvent().AddTriggeredAction(motionBlurAc);

							DelayAction delayAc = new DelayAction();
							delayAc.delayTime = 2;
							delayAc.effectByTimeScale = false;

							motionBlurAc.GetEndEvent().AddTriggeredAction(delayAc);

							motionBlurAc = new SetCamMotionBlurActiveAction();
							motionBlurAc.active = false;

							delayAc.GetEndEvent().AddTriggeredAction(motionBlurAc);

							changeTimeScaleAc = new ChangeTimeScaleAction();
							changeTimeScaleAc.changeTimeScaleMode = ChangeTimeScaleAction.ChangeTimeScaleMode.UseStoredTimeScale;

							motionBlurAc.GetEndEvent().AddTriggeredAction(changeTimeScaleAc);
							changeTimeScaleAc.GetEndEvent().AddTriggeredAction(curHitEnAc);
						}

						Event dyingAc = atkInfo.battleAction.CreateActorDieActionTree(curHurtAnimAc.GetEndEvent(), (int)destActorId, curHurtAnimAc, 0.3f);
						dyingAc.AddTriggeredAction(curHitEnAc);

						destUnitEx.isDead = true;
					}
					else
					{
						//复活情况
						RemoveAllForeverActorEffectAction removeAllForeverActorEffectAc = new RemoveAllForeverActorEffectAction();
						// On rebirth, forever effects and buff icons are cleared when the hurt
						// animation starts. A self-side hero or NPC gets its skills unforbidden,
						// and the rebirth tree runs after the hurt animation ends.
						removeAllForeverActorEffectAc.actorId = (int)destActorId;
						removeAllForeverActorEffectAc.actorEffectList = ForeverActorEffectIdRecorder.Instance.GetActorEffectIdList((int)destActorId);
						curHurtAnimAc.GetStartEvent().AddTriggeredAction(removeAllForeverActorEffectAc);

						ClearBuffIconAction clearBuffIconAction = new ClearBuffIconAction();
						clearBuffIconAction.actorId = (int)destActorId;
						curHurtAnimAc.GetStartEvent().AddTriggeredAction(clearBuffIconAction);

						if (destUnitEx.isSelf)
						{
							if(destUnitEx.unitType == UnitEX.UnitType.Hero || destUnitEx.unitType == UnitEX.UnitType.Npc)
							{
								HeroSkillMgr.Instance.SetForbid(destActorId, false);
							}
						}

						Event rebirthAc = atkInfo.battleAction.CreateRebirthActionTree(curHurtAnimAc.GetEndEvent(), (int)destActorId, rebirthResult);
						rebirthAc.AddTriggeredAction(curHitEnAc);
					}
				}
				#endregion

				#region 如果不是死亡
				else
				{
					// A surviving target other than the attacker returns to Idle after the hurt
					// animation unless dizzy or guarding, which loop their own animation instead;
					// all cross-fade over 0.2 s.
					if (destActorId != atkInfo.attackerUnit.uid && !destUnitEx.isDizzy && !destUnitEx.isGuard)
					{
						idleAnimAc = new UnLoopAnimAction();
						idleAnimAc.actorId = (int)destActorId;
						idleAnimAc.anim = "Idle";
						idleAnimAc.isCross = true;
						idleAnimAc.fadeLength = 0.2f;
						curHurtAnimAc.GetEndEvent().AddTriggeredAction(idleAnimAc);
					}


					if (destUnitEx.isDizzy)
					{
						UnLoopAnimAction dizzAnimAc = new UnLoopAnimAction();
						dizzAnimAc.actorId = (int)destActorId;
						dizzAnimAc.anim = "Dizzy";
						dizzAnimAc.isCross = true;
						dizzAnimAc.fadeLength = 0.2f;
						curHurtAnimAc.GetEndEvent().AddTriggeredAction(dizzAnimAc);
					}
					if (destUnitEx.isGuard)
					{
						UnLoopAnimAction guarAnimAc = new UnLoopAnimAction();
						guarAnimAc.actorId = (int)destActorId;
						guarAnimAc.anim = "Guard";
						guarAnimAc.isCross = true;
						guarAnimAc.fadeLength = 0.2f;
						curHurtAnimAc.GetEndEvent().AddTriggeredAction(guarAnimAc);
					}
				}
				#endregion

			}
			// The main tail now waits for every hit branch of every target.
			endEvt = curHitEnAc.GetEndEvent();
			#endregion
			#endregion

			#region 纠正攻击者血量
			// If the attacker's tracked hp after all changes differs from the expected value, the
			// HUD is corrected and hp is set from the result. E.g. before 1000 and atk.hp −200
			// expect 800, so a tracked 750 triggers the correction.
			if (atkInfo.attackerUnit.hp != (attackerHpBeforeAtk + atkInfo.atk.hp))
			{
				//如果攻击者的血量和预期的血量不相符，则强制改到预期值
				UnityEngine.Debug.LogWarning(string.Format("纠正攻击者血量HUD并修改攻击者血量, attackerUnit.hp = {0}, attackerHpBeforeAtk = {1}, mainAtk.hp = {2}", atkInfo.attackerUnit.hp, attackerHpBeforeAtk, atkInfo.atk.hp));
				atkInfo.attackerUnit.hp = atkInfo.battleAction.CreateChangeBloodHudAction(endEvt, (int)atkInfo.attackerUnit.uid, attackerHpBeforeAtk, atkInfo.attackerUnit.hpMax, atkInfo.atk.hp, 0);
			}
			#endregion

			#region 如果有嵌套攻击，现在开启
			// The nested attack tree is rooted at the action triggered by each target's last hit,
			// and it ends in the root join.
			if (atkInfo.atk.type != Attack.eType.Counter && atkInfo.nestedAtkList != null && atkInfo.nestedAtkList.Count > 0)
			{
				Event nestedAtkTreeRootEvt = CreateNestedAtkListActionTree(nestedAtkRootEmptyAc.GetEndEvent(), atkInfo.nestedAtkList);
				nestedAtkTreeRootEvt.AddTriggeredAction(rootEmptyAc);
			}

			#endregion

			#region 清空怒气
			if (BattleHudSys.BattleDebugSign)
			{
				UnityEngine.Debug.Log("清空存储怒气");
			}

			// Stored anger in BattleAtk.Doanger is cleared each time a tree is built.
			BattleAtk.Doanger.Clear();

			#endregion

			// The caller continues from here once the root join is over.
			return rootEmptyAc.GetEndEvent();
		}

		/// <summary>
		/// Starts every nested attack from the same root event, so they play in parallel. Each
		/// one's end feeds one empty action, which the root also triggers, and that action's end
		/// event is returned.
		/// </summary>
		private Event CreateNestedAtkListActionTree(Event rootEvt, List<Attack> nestedAtkList)
		{
			EmptyAction empAc = new EmptyAction();
			rootEvt.AddTriggeredAction(empAc);
			{
				int count = nestedAtkList.Count;
				for (int i = 0; i < count; i++)
				{
					// 嵌套攻击并行处理
					Event e = CreateNestedAtkActionTree(rootEvt, nestedAtkList[i]);
					e.AddTriggeredAction(empAc);
				}
			}

			return empAc.GetEndEvent();
		}

		/// <summary>
		/// Builds a simple tree for one nested attack: damages are grouped per target, and only a
		/// Hurt first record is shown, as buff changes plus HP and anger changes.
		/// </summary>
		private Event CreateNestedAtkActionTree(Event rootEvt, Attack nestedAtk)
		{
			Event acting = rootEvt;

			EmptyAction empAc = new EmptyAction();
			rootEvt.AddTriggeredAction(empAc);

			{
				Dictionary<uint, List<Damage>> destUnitDamageListDic;
				AnalyzeDestUnitDamageListDic(nestedAtk, out destUnitDamageListDic);
				foreach (KeyValuePair<uint, List<Damage>> keyValue in destUnitDamageListDic)
				{
					Event e = acting;

					uint destActorId = keyValue.Key;
					UnitEX destUnitEx = mAtkInfo.battleAction.GetUnitByID(destActorId);
					// Only the first record per target is used; later records and non-Hurt types
					// add nothing beyond the root trigger.
					Damage damage = keyValue.Value[0];

					if (damage.type == Damage.eType.Hurt)
					{
						BattleAction.DizzyStatus dizzyAttached;
						// Buff and HP/anger chains both start at the same event and run side by
						// side; dizzy/guard flags update at once, as in the main loop.
						Event newE1 = mAtkInfo.battleAction.CreateBuffChangeActionTree(e, (int)destActorId, damage.buffs, out dizzyAttached);
						if (dizzyAttached == BattleAction.DizzyStatus.attachDizzy)
						{
							destUnitEx.isDizzy = true;
						}
						else if (dizzyAttached == BattleAction.DizzyStatus.dettachDizzy)
						{
							destUnitEx.isDizzy = false;
						}
						else if (dizzyAttached == BattleAction.DizzyStatus.attachGuard)
						{
							destUnitEx.isGuard = true;
						}
						else if (dizzyAttached == BattleAction.DizzyStatus.dettachGuard)
						{
							destUnitEx.isGuard = false;
						}
						newE1.AddTriggeredAction(empAc);

						Event newE2 = e;

						foreach (Property change in damage.props)
						{
							if (change.prop == PropHp)
							{
								ChangeHpParam changeHpParam = new ChangeHpParam();
								changeHpParam.actorId = (int)destActorId;
								changeHpParam.originHp = destUnitEx.hp;
								changeHpParam.maxHp = destUnitEx.hpMax;
								changeHpParam.deltaAbsorbHP = 0;
								destUnitEx.absorbHP += changeHpParam.deltaAbsorbHP;
								changeHpParam.absorbHP = destUnitEx.absorbHP;
								changeHpParam.hurtVal = change.value;
								changeHpParam.isHurt = change.hurt;
								changeHpParam.isCrit = damage.crit;
								changeHpParam.isQueuedShow = true;
								changeHpParam.queueId = (int)destActorId;
								changeHpParam.queuePriority = 0;
								changeHpParam.isMultiAtk = false;

								// The out argument replaces newE2, so each property change follows
								// the previous one.
								destUnitEx.hp = mAtkInfo.battleAction.CreateChangeHpActionTree(newE2, changeHpParam, out newE2);
							}
							else if (change.prop == PropAnger)
							{
								// 飘字并改变怒气
								destUnitEx.anger = mAtkInfo.battleAction.CreateChangeAngerHudActionTree(newE2, (int)destActorId, destUnitEx.anger, change.value, destUnitEx.maxAnger, null);
								SgnBeforeZero sign = SgnBeforeZero.None;

								if (change.hurt)
								{
									sign = SgnBeforeZero.Negetive;
								}
								else
								{
									sign = SgnBeforeZero.Positive;
								}
								newE2 = mAtkInfo.battleAction.CreateFlyWordAction(newE2, (int)destActorId, "Fury-Blue", change.value, true, sign, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0f);
							}
						}
						newE2.AddTriggeredAction(empAc);
					}
				}
			}

			return empAc.GetEndEvent();
		}

		/// <summary>
		/// Builds the attacker's move toward the targets and the turn after it. The move starts on
		/// evt, and the returned turn action is triggered when the move ends. Expects MoveType 1, 2
		/// or 3 for the move action to exist; unitArr[0] sets the destination.
		/// </summary>
		private Action CreateChangeDirAndMoveActorActionForAttack(Event evt, UnitEX attackerUnitEx, string atkAnim, UnitEX[] unitArr, SanGuo.DB.Skill skill, bool isCounterAtk)
		{
			ChangeActorLookDirAction changeActorDirAc = null;
			MoveActorToSpotAction moveActorToSpotAc = null;
			MoveActorToActorAction moveActorToActorAc = null;
			bool dest2Spot;
			// Only MovePlace 1 (outside MoveType 4) moves to the first target actor; every other
			// MovePlace moves to a spot.
			if (skill.MovePlace == 1 && skill.MoveType != 4)
			{
				dest2Spot = false;
			}
			else
			{
				dest2Spot = true;
			}

			changeActorDirAc = new ChangeActorLookDirAction();
			changeActorDirAc.actorId = (int)attackerUnitEx.uid;

			// MoveType 1 moves fast at speed 20, MoveType 3 moves instantly with no rotation
			// first, and MoveType 2 moves while playing skill.MoveAction. For 1 and 2 the actor
			// rotates before moving except in counter attacks.
			switch (skill.MoveType)
			{
				case 1:
					changeActorDirAc.isInstant = false;

					if (dest2Spot)
					{
						moveActorToSpotAc = new MoveActorToSpotAction();
						moveActorToSpotAc.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
						moveActorToSpotAc.actorMovingToSpotInfo.useMoveSpeed = true;
						moveActorToSpotAc.actorMovingToSpotInfo.moveSpeedOrMoveTime = 20;
						if (isCounterAtk)
						{
							moveActorToSpotAc.actorMovingToSpotInfo.changeDirBeforeMove = false;
						}
						else
						{
							moveActorToSpotAc.actorMovingToSpotInfo.changeDirBeforeMove = true;
						}
					}
					else
					{
						moveActorToActorAc = new MoveActorToActorAction();
						moveActorToActorAc.actorMovingToActorInfo.actorMoveMode = ActorMoveMode.Fast;
						moveActorToActorAc.actorMovingToActorInfo.useMoveSpeed = true;
						moveActorToActorAc.actorMovingToActorInfo.moveSpeedOrMoveTime = 20;
						if (isCounterAtk)
						{
							moveActorToActorAc.actorMovingToActorInfo.changeDirBeforeMove = false;
						}
						else
						{
							moveActorToActorAc.actorMovingToActorInfo.changeDirBeforeMove = true;
						}
						
					}
					break;
				case 3:
					changeActorDirAc.isInstant = true;
					if (dest2Spot)
					{
						moveActorToSpotAc = new MoveActorToSpotAction();
						moveActorToSpotAc.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Instant;
						moveActorToSpotAc.actorMovingToSpotInfo.useMoveSpeed = false;
						moveActorToSpotAc.actorMovingToSpotInfo.moveSpeedOrMoveTime = 0;
						moveActorToSpotAc.actorMovingToSpotInfo.changeDirBeforeMove = false;
					}
					else
					{
						moveActorToActorAc = new MoveActorToActorAction();
						moveActorToActorAc.actorMovingToActorInfo.actorMoveMode = ActorMoveMode.Instant;
						moveActorToActorAc.actorMovingToActorInfo.useMoveSpeed = false;
						moveActorToActorAc.actorMovingToActorInfo.moveSpeedOrMoveTime = 0;
						moveActorToActorAc.actorMovingToActorInfo.changeDirBeforeMove = false;
					}
					break;
				case 2:
					changeActorDirAc.isInstant = false;
					if (dest2Spot)
					{
						moveActorToSpotAc = new MoveActorToSpotAndAnimAction();
						MoveActorToSpotAndAnimAction moveActorToSpotAndAnimAc = moveActorToSpotAc as MoveActorToSpotAndAnimAction;
						moveActorToSpotAndAnimAc.anim = skill.MoveAction;

						if (isCounterAtk)
						{
							moveActorToSpotAndAnimAc.actorMovingToSpotInfo.changeDirBeforeMove = false;
						}
						else
						{
							moveActorToSpotAndAnimAc.actorMovingToSpotInfo.changeDirBeforeMove = true;
						}
					}
					else
					{
						moveActorToActorAc = new MoveActorToActorAndAnimAction();
						MoveActorToActorAndAnimAction moveActorToActorAndAnimAc = moveActorToActorAc as MoveActorToActorAndAnimAction;
						moveActorToActorAndAnimAc.anim = skill.MoveAction;

						if (isCounterAtk)
						{
							moveActorToActorAndAnimAc.actorMovingToActorInfo.changeDirBeforeMove = false;
						}
						else
						{
							moveActorToActorAndAnimAc.actorMovingToActorInfo.changeDirBeforeMove = true;
						}
					}
					break;
			}

			// The destination spot comes from the first target's camp and pos; the move is flagged
			// as an attack move with the attack animation.
			if (dest2Spot)
			{
				moveActorToSpotAc.actorMovingToSpotInfo.moveActorId = (int)attackerUnitEx.uid;

				if (unitArr[0].isSelf)
				{
					moveActorToSpotAc.actorMovingToSpotInfo.destSpotCamp = Camp.Self;
				}
				else
				{
					moveActorToSpotAc.actorMovingToSpotInfo.destSpotCamp = Camp.Enemy;
				}
				moveActorToSpotAc.actorMovingToSpotInfo.destSpotIdx = unitArr[0].pos;

				moveActorToSpotAc.actorMovingToSpotInfo.isForAtk = true;
				moveActorToSpotAc.actorMovingToSpotInfo.atkAnim = atkAnim;

				moveActorToSpotAc.actorMovingToSpotInfo.shouldCheckCollide = true;

				// Targets on the other side from the attacker are left out of collision checks; in
				// spot mode they are also listed as hit actors.
				foreach(UnitEX tempUnitEx in unitArr)
				{
					//让攻击的目标不参与碰撞计算
					if ((!tempUnitEx.isSelf&&attackerUnitEx.isSelf)||(tempUnitEx.isSelf&&(!attackerUnitEx.isSelf)))
					{
						moveActorToSpotAc.actorMovingToSpotInfo.collideCheckExcludeActorIdDic.Add((int)tempUnitEx.uid, 0);
						moveActorToSpotAc.actorMovingToSpotInfo.hitActorIdList.Add((int)tempUnitEx.uid);
					}
				}
			}
			else
			{
				moveActorToActorAc.actorMovingToActorInfo.moveActorId = (int)attackerUnitEx.uid;

				moveActorToActorAc.actorMovingToActorInfo.destActorId = (int)unitArr[0].uid;
				moveActorToActorAc.actorMovingToActorInfo.isForAtk = true;
				moveActorToActorAc.actorMovingToActorInfo.atkAnim = atkAnim;

				moveActorToActorAc.actorMovingToActorInfo.shouldCheckCollide = true;

				foreach (UnitEX tempUnitEx in unitArr)
				{
					//让攻击的目标不参与碰撞计算
					if ((!tempUnitEx.isSelf && attackerUnitEx.isSelf) || (tempUnitEx.isSelf && (!attackerUnitEx.isSelf)))
					{
						moveActorToActorAc.actorMovingToActorInfo.collideCheckExcludeActorIdDic.Add((int)tempUnitEx.uid, 0);
					}
				}
			}

			ChangeActorDirMode changeActorDirMode;
			// MovePlace 2–7 set the spot type and face the camp forward afterwards; since these
			// are never MovePlace 1, spot mode is active whenever they are used. MovePlace 1 and
			// unknown values face the targets.
			switch (skill.MovePlace)
			{
				case 1: changeActorDirMode = ChangeActorDirMode.UseActorId; break;
				case 2:
					moveActorToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Verticle;
					changeActorDirMode = ChangeActorDirMode.UseCampForward;
					break;
				case 3:
					moveActorToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Horizontal;
					changeActorDirMode = ChangeActorDirMode.UseCampForward;
					break;
				case 4:
					moveActorToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Verticle;
					changeActorDirMode = ChangeActorDirMode.UseCampForward;
					break;
				case 5:
					moveActorToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Horizontal;
					changeActorDirMode = ChangeActorDirMode.UseCampForward;
					break;
				case 6:
					moveActorToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.SceneCenter;
					changeActorDirMode = ChangeActorDirMode.UseCampForward;
					break;
				case 7:
					moveActorToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.TeamCenter;
					changeActorDirMode = ChangeActorDirMode.UseCampForward;
					break;
				default:
					changeActorDirMode = ChangeActorDirMode.UseActorId;
					break;
			}

			if (dest2Spot)
			{
				evt.AddTriggeredAction(moveActorToSpotAc);
			}
			else
			{
				evt.AddTriggeredAction(moveActorToActorAc);
			}

			// The move animation (MoveType 1 only) and the move effect start once rotation before
			// moving is done.
			Event moveStartEvt;
			if (dest2Spot)
			{
				moveStartEvt = moveActorToSpotAc.GetRotateEndBeforeMoveEvent();
			}
			else
			{
				moveStartEvt = moveActorToActorAc.GetRotateEndBeforeMoveEvent();
			}


			#region  Action
			if (skill.MoveType == 1 && !String.IsNullOrEmpty(skill.MoveAction))
			{
				UnLoopAnimAction forTheSkillMoveActionAc = new UnLoopAnimAction();
				forTheSkillMoveActionAc.actorId = (int)attackerUnitEx.uid;
				forTheSkillMoveActionAc.anim = skill.MoveAction;
				forTheSkillMoveActionAc.isCross = false;
				moveStartEvt.AddTriggeredAction(forTheSkillMoveActionAc);
			}
			#endregion

			//Effect
			if (!String.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skill.MoveEffect]))
			{
				BattleAction.CreateActorEffectActionTree(moveStartEvt, skill.MoveEffect, (int)attackerUnitEx.uid);
				BattlePlayer.RecordEffectAssetId(skill.MoveEffect);
			}

			changeActorDirAc.changeActorDirMode = changeActorDirMode;

			// Faces all targets, but when any target is on the opposite side from the attacker,
			// same-side targets are removed. E.g. a self attacker with targets [ally A, enemy B]
			// ends up facing only B. The two loops are identical.
			switch (changeActorDirMode)
			{
				case ChangeActorDirMode.UseActorId:
					List<UnitEX> tempUnitArr = new List<UnitEX>();
					if (dest2Spot)
					{
						foreach (UnitEX u in unitArr)
						{
							tempUnitArr.Add(u);
							changeActorDirAc.destActorIdList.Add((int)u.uid);
						}
					}
					else
					{
						foreach (UnitEX u in unitArr)
						{
							tempUnitArr.Add(u);
							changeActorDirAc.destActorIdList.Add((int)u.uid);
						}
					}

					for (int i = tempUnitArr.Count - 1; i >= 0; i--)
					{
						if (attackerUnitEx.isSelf && !tempUnitArr[i].isSelf)
						{
							for (int j = tempUnitArr.Count - 1; j >= 0; j--)
							{
								if (tempUnitArr[j].isSelf)
								{
									changeActorDirAc.destActorIdList.Remove((int)tempUnitArr[j].uid);
								}
							}
						}
						if (!attackerUnitEx.isSelf && tempUnitArr[i].isSelf)
						{
							for (int j = tempUnitArr.Count - 1; j >= 0; j--)
							{
								if (!tempUnitArr[j].isSelf)
								{
									changeActorDirAc.destActorIdList.Remove((int)tempUnitArr[j].uid);
								}
							}
						}
					}
					break;

				// Camp forward is taken from the camp opposite to the first target's: a self-side
				// first target gives Enemy.
				case ChangeActorDirMode.UseCampForward:
					if (unitArr[0].isSelf)
					{
						changeActorDirAc.campThatUsedItsForward = Camp.Enemy;
					}
					else
					{
						changeActorDirAc.campThatUsedItsForward = Camp.Self;
					}
					break;
			}
			// The turn always follows the move's end, so the attack that the caller chains after
			// it starts facing correctly.
			if (dest2Spot)
			{
				moveActorToSpotAc.GetEndEvent().AddTriggeredAction(changeActorDirAc);
			}
			else
			{
				moveActorToActorAc.GetEndEvent().AddTriggeredAction(changeActorDirAc);
			}
			return changeActorDirAc;
		}

		/// <summary>
		/// Plays the attacker-side parts of an effect config from rootEvt, each at its triggerTime.
		/// It skips sub-effects with a destination (reporting them through hasDestEffect) and
		/// fixed-scene-position ones. The returned empty action is fed by each part's end.
		/// </summary>
		private Action CreateActorEffectActionTreeExcludeDestEffect(Event rootEvt,string actorEffectId, int actorId, out bool hasDestEffect)
		{
			ActorEffectCfg effectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);
			ActorEffectCfg.SubEffectInfo[] subEffectArr = effectCfg.subEffectInfoArr;

			EmptyAction empAc = new EmptyAction();
			rootEvt.AddTriggeredAction(empAc);
			hasDestEffect = false;
			EffectAction effectAc;
			foreach (ActorEffectCfg.SubEffectInfo subEffect in subEffectArr)
			{
				if (subEffect.effectDestConfig.hasDest)
				{
					hasDestEffect = true;
                    continue;
				}
				if (subEffect.effectStartConfig.isFixedScenePositionMode)
				{
					continue;
				}

				effectAc = new EffectAction();
				effectAc.effectId = subEffect.subEffectAssetId;
				effectAc.battleEffectInfo.actorId = actorId;
				effectAc.battleEffectInfo.destActorId = 0;
				effectAc.battleEffectInfo.effectStartCfg = subEffect.effectStartConfig;
				effectAc.battleEffectInfo.effectDestCfg = subEffect.effectDestConfig;
				rootEvt.AddTriggeredAction(effectAc, subEffect.effectStartConfig.triggerTime, true);

				effectAc.GetEndEvent().AddTriggeredAction(empAc);
			}
			// With no destination part, the effect sound plays here; otherwise
			// CreateActorDestEffectActionTree plays it.
			if (!hasDestEffect)
			{
				//没有destEffect时在这里播放特效音效
				PlayEffectSoundAction playEffectSoundAc = new PlayEffectSoundAction();
				playEffectSoundAc.bigEffectId = actorEffectId;
				rootEvt.AddTriggeredAction(playEffectSoundAc);
			}
			return empAc;
		}

		/// <summary>
		/// Plays the destination parts of an effect config from the attacker to one target and
		/// returns, for each part's attackId, its end event, which becomes a hit time point.
		/// attackIds must be unique among those parts because Dictionary.Add rejects duplicates.
		/// </summary>
		private Dictionary<int, Event> CreateActorDestEffectActionTree(Event rootEvt, string actorEffectId, int actorId, int destActorId, Action beforeSendBulletGobalEventAction1, Action beforeSendBulletGobalEventAction2)
		{
			Dictionary<int, Event> ppFlyTimeDic = new Dictionary<int, Event>();

			ActorEffectCfg effectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);
			ActorEffectCfg.SubEffectInfo[] subEffectArr = effectCfg.subEffectInfoArr;

			EffectAction effectAc;

			bool cameraControll;

			if (beforeSendBulletGobalEventAction1 != null && beforeSendBulletGobalEventAction2 != null)
			{
				cameraControll = true;
			}
			else
			{
				cameraControll = false;
			}
			float foundTime = 0;
			// Camera control mode, used when both global actions are given: the first global fires
			// at the trigger time of the attackId 1 part (or at once if none), and parts are
			// offset from the second global's end by triggerTime − foundTime. E.g. parts at 0.5
			// and 0.8 give offsets 0 and 0.3. The caller chains the first global into the second.
			if (cameraControll)
			{
				bool foundAttackerCell = false;
				foreach (ActorEffectCfg.SubEffectInfo subEffect in subEffectArr)
				{
					if (subEffect.effectDestConfig.hasDest && !subEffect.effectStartConfig.isFixedScenePositionMode && subEffect.effectDestConfig.attackId == 1)
					{
						foundTime = subEffect.effectStartConfig.triggerTime;
						rootEvt.AddTriggeredAction(beforeSendBulletGobalEventAction1, subEffect.effectStartConfig.triggerTime, true);
						foundAttackerCell = true;
						break;
					}
				}
				if (!foundAttackerCell)
				{
					foundTime = 0;
					rootEvt.AddTriggeredAction(beforeSendBulletGobalEventAction1);
				}
			}

			foreach (ActorEffectCfg.SubEffectInfo subEffect in subEffectArr)
			{
				if (subEffect.effectDestConfig.hasDest && !subEffect.effectStartConfig.isFixedScenePositionMode)
				{
					effectAc = new EffectAction();
					effectAc.effectId = subEffect.subEffectAssetId;
					effectAc.battleEffectInfo.actorId = actorId;
					effectAc.battleEffectInfo.destActorId = destActorId;
					effectAc.battleEffectInfo.effectStartCfg = subEffect.effectStartConfig;
					effectAc.battleEffectInfo.effectDestCfg = subEffect.effectDestConfig;
					if (cameraControll)
					{
						beforeSendBulletGobalEventAction2.GetEndEvent().AddTriggeredAction(effectAc, subEffect.effectStartConfig.triggerTime - foundTime, true);
					}
					else
					{
						rootEvt.AddTriggeredAction(effectAc, subEffect.effectStartConfig.triggerTime, true);
					}
					ppFlyTimeDic.Add(effectAc.battleEffectInfo.effectDestCfg.attackId, effectAc.GetEndEvent());
				}
			}
			PlayEffectSoundAction playEffectSoundAc = new PlayEffectSoundAction();
			playEffectSoundAc.bigEffectId = actorEffectId;

			// The effect sound follows the same timing source as the parts.
			if (cameraControll)
			{
				beforeSendBulletGobalEventAction2.GetEndEvent().AddTriggeredAction(playEffectSoundAc);
			}
			else
			{
				rootEvt.AddTriggeredAction(playEffectSoundAc);
			}
			return ppFlyTimeDic;
		}

		/// <summary>
		/// 判断是否触发延迟震动
		/// </summary>
		/// <param name="skillElemId"></param>
		/// <returns></returns>
		private bool CheckTriggerTenacity(int skillElemId)
		{
			SkillElement skillEle = DBStore.instance.getSkillElement(skillElemId);
			if (skillEle.BigType == 7 && skillEle.SmallType == 1)
				return true;
			return false;
		}
		/// <summary>
		/// Returns the first property whose id equals the enum value, or null when none matches or
		/// the list is empty.
		/// </summary>
		private Property FindProperty(List<Property> props, Property.eType type)
		{
			foreach (Property item in props)
			{
				if (item.prop == (uint)type)
					return item;
			}
			return null;
		}
		/// <summary>
		/// 遍历检查damage list 里是否有关联的属性
		/// </summary>
		/// <param name="damageList"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		private bool HasProperty(List<SanGuo.Battle.Damage> damageList, Property.eType type)
		{
			// True as soon as any record has the property; false for an empty list.
			foreach (Damage damage in damageList)
			{
				Property property = FindProperty(damage.props, type);
				if (property != null)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Groups an attack's damages by target id. Every target gets an entry, and a guarder's
		/// entry replaces the guarded unit's. Damages for units not yet listed add new keys. A
		/// target with no damage gets one TargetAvatar record, so every list ends up non-empty.
		/// </summary>
		private void AnalyzeDestUnitDamageListDic(Attack atk, out Dictionary<uint, List<Damage>> damageResult)
		{
			damageResult = new Dictionary<uint, List<Damage>>();

			#region 为每个目标单位添加空的伤害信息，守护者替换被守护者
			foreach (uint id in atk.targets)
			{
				damageResult.Add(id, new List<SanGuo.Battle.Damage>());
			}

			// The guarder must not already be a key, since Add rejects duplicates. E.g. targets
			// [3, 4] with unit 4 guarded by 5 give keys 3 and 5.
			foreach (Guard guard in atk.guards)
			{
				damageResult.Remove(guard.unit);
				damageResult.Add(guard.guarder, new List<SanGuo.Battle.Damage>());
			}
			#endregion

			#region 再遍历Damage，把每个目标单位的伤害信息添加到目标Key的伤害信息List中
			List<Damage> unitDamages = atk.damages;
			List<Damage> curDamageList;
			Damage damage;
			foreach (Damage unitDamage in unitDamages)
			{
				if (damageResult.ContainsKey(unitDamage.unit))
				{
					curDamageList = damageResult[unitDamage.unit];
					curDamageList.Add(unitDamage);

				}
				else
				{
					curDamageList = new List<Damage>();
					curDamageList.Add(unitDamage);
					damageResult.Add(unitDamage.unit, curDamageList);
				}
			}
			#endregion

			#region 如果该目标没有伤害信息，由自己构造伤害值
			// Only list contents change here, not the dictionary itself, so filling empty lists
			// during enumeration is allowed.
			foreach (KeyValuePair<uint, List<Damage>> parseOut in damageResult)
			{
				curDamageList = parseOut.Value;
				if (curDamageList.Count == 0)
				{
					damage = new SanGuo.Battle.Damage();
					damage.unit = parseOut.Key;
					damage.type = Damage.eType.TargetAvatar;
					damage.status = SanGuo.Battle.Status.None;
					damage.crit = false;
					curDamageList.Add(damage);
				}
			}
			#endregion
		}
	}
}
