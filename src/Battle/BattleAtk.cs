/*
 * Turns the list of attacks in one battle action into a tree of actions driven by events.
 * GenerateActionTree first calls CollectWholeAttackInfo. That method folds each run of trailing
 * mass-damage entries into the attack before it and builds one AttackInfo per remaining attack
 * through CollectAtkInfo. CollectAtkInfo groups damages by receiving unit, looks up the skill,
 * groups passive effects, decides on a special camera and marks brave state. The result then
 * passes through the pre, main and post whole-attack stages, and each stage starts from the event
 * the previous one returned. Along the way the class writes shared static state for HUD icons,
 * camera moves, story guides and the small-wrath flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Battle;
using SanGuo.DB;

namespace Battle
{
	public class BattleAtk : BattleAction
	{
		/// <summary>
		/// Static, so every instance shares it. GenerateActionTree empties it at the start of each
		/// action tree, and nothing in this class adds to it.
		/// </summary>
		public static Dictionary<int,int> Doanger=new Dictionary<int,int>();
		/// <summary>
		/// These three statics are reset or set on every GenerateActionTree call. The flag turns
		/// true only when the first collected attack's skill has SkillType 3, and that skill is
		/// then kept in ReleaseLittleWrathText. ReleaseLittleWrathLeft is true when the first
		/// attacker id is below 1000.
		/// </summary>
		public static bool ReleaseLittleWrath=false;
		public static Skill ReleaseLittleWrathText;
		public static bool ReleaseLittleWrathLeft;
		public BattleAtk()
		{
		}
		/// <summary>
		/// Builds one AttackInfo per attack that is not a mass-damage entry, in list order. For
		/// example, [NORMAL, MASSIVED_DMG, MASSIVED_DMG, ACTION, ACTION] gives three infos: NORMAL
		/// carries both mass entries as nestedAtkList, and only the second ACTION is flagged
		/// isLastCounterAtk. An empty list throws when index 0 is read.
		/// </summary>
		private WholeAttackInfo CollectWholeAttackInfo(List<Attack> atkList, Dictionary<uint, UnitEX> unitDic)
		{
			WholeAttackInfo wholeAtkInfo = new WholeAttackInfo();
			wholeAtkInfo.battleAction = this;
			wholeAtkInfo.unitDic = unitDic;
			// init sth in wholeAtkInfo
			wholeAtkInfo.firstAtk = atkList[0];
			wholeAtkInfo.firstAttackerUnit = GetUnitByID(wholeAtkInfo.firstAtk.attacker);
			wholeAtkInfo.atkInfoList = new List<AttackInfo>(atkList.Count);
			wholeAtkInfo.hasSpecialCam = false;
			
			AttackInfo atkInfo;
			AttackInfo lastCounterAtkInfo = null;
			
			for (int i = 0; i < atkList.Count; ++i)
			{
				// Mass-damage entries get no AttackInfo of their own. They survive only inside the
				// nestedAtkList of a preceding attack of one of the five types below. After any
				// other type they are dropped.
				if (atkList[i].type == Attack.eType.MASSIVED_DMG) {continue;}

				atkInfo = CollectAtkInfo(atkList[i]);
				atkInfo.unitDic = unitDic;

				if (atkInfo.specialCamera)
				{
					wholeAtkInfo.hasSpecialCam = true;
				}
				
				if (atkList[i].type == Attack.eType.PROC
					|| atkList[i].type == Attack.eType.COUNTER
					|| atkList[i].type == Attack.eType.NORMAL
					|| atkList[i].type == Attack.eType.COUNTER_ACTION
					|| atkList[i].type == Attack.eType.COUNTER_SKILL)
				{
					atkInfo.nestedAtkList = new List<Attack>();
					// Collects only the unbroken run of mass-damage entries right after this
					// attack, and stops at the first entry of any other type.
					for (int j = i + 1; j < atkList.Count; ++j)
					{
						if (atkList[j].type == Attack.eType.MASSIVED_DMG)
						{
							atkInfo.nestedAtkList.Add(atkList[j]);
						}
						else
						{
							break;
						}
					}
				}
				else
				{
					atkInfo.nestedAtkList = null;
				}
				
				// only counter_atk attack
				if (atkList[i].type == Attack.eType.ACTION)
				{
					// Every ACTION info starts unflagged, and each later ACTION overwrites
					// lastCounterAtkInfo. After the loop, only the final one is flagged.
					atkInfo.isLastCounterAtk = false;
					lastCounterAtkInfo = atkInfo;
				}
				
				wholeAtkInfo.atkInfoList.Add(atkInfo);
			}
			
			// last counter_atk (action not included)
			if (lastCounterAtkInfo != null)
			{
				lastCounterAtkInfo.isLastCounterAtk = true;
			}
			
			return wholeAtkInfo;
		}
		/// <summary>
		/// Besides building the AttackInfo, this updates the HUD arms-restraint icons and scans the
		/// damages to set the camera-move flags and fire story-guide triggers on a death. It throws
		/// when the attack has no receiving unit or when its skill is missing.
		/// </summary>
		private AttackInfo CollectAtkInfo(Attack atk)
		{
			HarmType harmType = HarmType.Normal;
			// The HUD update runs only when both the controller and its HUD system exist. tkv
			// indexes damages by unit id, and a later damage to the same unit replaces an earlier
			// one.
			if (InterCmdCtrl.sInstance != null && InterCmdCtrl.sInstance.mBattleHudSys != null)
				{
			Dictionary<uint, Damage> tkv = new Dictionary<uint, Damage>();
			for (int i = 0; i < atk.damages.Count; i++)
				tkv[atk.damages[i].unit] = atk.damages[i];
			 
			
					foreach (BloodAngryPart iObj in InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic.Values)
					{
				if (tkv.ContainsKey(iObj.intkey))
			{

			
				// A restraint icon is shown only when the damaged unit and the attacker fall on
				// opposite sides of 100. The exact value 100 also lands in the restraint branch.
				// Parts not hit by this attack are reset to Null.
				if (iObj.intkey < 100 && atk.attacker < 100)
				{
					iObj.ShowArmsBattle(BloodArms.BloodArmsRestraint.Null);
						}
						else if (iObj.intkey > 100 && atk.attacker > 100)
						{
							iObj.ShowArmsBattle(BloodArms.BloodArmsRestraint.Null);
							}
							else
							{ 

			var attackerUnit = InterCmdCtrl.sInstance.GetUnitFormId(atk.attacker);

										iObj.ShowArmsBattle( iObj.GetRestraint((BloodArms.BloodArmsType)(int)attackerUnit.armsid) );  
                                        
                                           
										}
								}
									else
									{
										iObj.ShowArmsBattle(BloodArms.BloodArmsRestraint.Null);
								}
				}
				}
			
			
			
			// Runs a small state machine over the damages in order. It stays Normal until a
			// critical hit moves it to Crit, and the first DIE damage in either state runs the
			// death handling and ends the scan. As a result, only one death per attack can fire
			// story guides.
			foreach (Damage damage in atk.damages)
			{
			
				if (harmType == HarmType.Normal)
				{
					if (damage.status == Status.DIE)
					{
					if (BattleHudSys.BattleDebugSign)
					Debug.Log("死亡 攻击者站位id="+atk.attacker+"  //类型 = "+atk.type+" //技能id = "+atk.skill);

						harmType = HarmType.Die;
								// In this Normal-state branch the camera move also needs an
								// attacker id below 1000. The Crit-state branch further down
								// checks SkillType only.
								if(((DBStore)DBStore.instance).getSkill(((int)atk.skill)).SkillType==3&&atk.attacker<1000)
								{
							BattleCameraWay.CameraMoveSign=true;
							BattleCameraWay.CameraSkillId=atk.skill;
						}
							//是否谁谁死掉剧情
							if (SceneInfoAction.mFightGuideDicHpnoneBy.ContainsKey((int)damage.unit))
							{
							if (BattleHudSys.BattleDebugSign)
							Debug.Log("被选中的人 被某人击杀了，召唤剧情");
								SceneInfoAction.NewBattleKillSignBy = true;
						SceneInfoAction.mFightGuideKillBy = SceneInfoAction.mFightGuideDicHpnoneBy[(int)damage.unit];
						// Entries whose Loop is 1 stay in the dictionary and can fire again on a
						// later death. Any other entry fires once and is removed.
						if (SceneInfoAction.mFightGuideKillBy.Loop != 1)
						{
							SceneInfoAction.mFightGuideDicHpnoneBy.Remove((int)damage.unit);

						}
					}
						//是否杀死某人出剧情
						if (SceneInfoAction.mFightGuideListMain.Count > 0)
						{
							// A head entry with GuideType 4 is consumed, and the break skips the
							// attacker-keyed lookup below for this death.
							if (SceneInfoAction.mFightGuideListMain[0].GuideType == 4)
							{
							if (BattleHudSys.BattleDebugSign)
							Debug.Log("被选中的人 击杀了某人，召唤剧情");
								SceneInfoAction.NewBattleKillSign = true;
								SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideListMain[0];
							SceneInfoAction.mFightGuideListMain.RemoveAt(0);
							break;
							}
						}
						if (SceneInfoAction.mFightGuideDicHpnone.ContainsKey((int)atk.attacker))
						{
							if (BattleHudSys.BattleDebugSign)
							Debug.Log("被选中的人 击杀了某人，召唤剧情");
							SceneInfoAction.NewBattleKillSign = true;
							SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideDicHpnone[(int)atk.attacker];
							if (SceneInfoAction.mFightGuideKill.Loop != 1)
							{
								SceneInfoAction.mFightGuideDicHpnone.Remove((int)atk.attacker);
							}
						}

						break;
					}
					
					if (damage.crit)
					{
						harmType = HarmType.Crit;
					}
					else
					{
						// Each non-critical, non-lethal damage seen before any crit clears the
						// camera-move flag.
						BattleCameraWay.CameraMoveSign=false;
					}
					continue;
				}
					
				if (harmType == HarmType.Crit)
				{
					if (damage.status == Status.DIE)
					{
						if (BattleHudSys.BattleDebugSign)
						Debug.Log("死亡 攻击者站位id="+atk.attacker+"  //类型 = "+atk.type+" //技能id = "+atk.skill);
						harmType = HarmType.Die;
						if (((DBStore)DBStore.instance).getSkill(((int)atk.skill)).SkillType == 3)
						{
							BattleCameraWay.CameraMoveSign=true;
							BattleCameraWay.CameraSkillId=atk.skill;
						}
						//是否谁谁死掉剧情
						if (SceneInfoAction.mFightGuideDicHpnoneBy.ContainsKey((int)damage.unit))
						{
							if (BattleHudSys.BattleDebugSign)
							Debug.Log("被选中的人 被某人击杀了，召唤剧情");
							SceneInfoAction.NewBattleKillSignBy = true;
							SceneInfoAction.mFightGuideKillBy = SceneInfoAction.mFightGuideDicHpnoneBy[(int)damage.unit];
							if (SceneInfoAction.mFightGuideKillBy.Loop != 1)
							{
								SceneInfoAction.mFightGuideDicHpnoneBy.Remove((int)damage.unit);

							}
						}
						//是否杀死某人出剧情
						if (SceneInfoAction.mFightGuideListMain.Count > 0)
						{
							if (SceneInfoAction.mFightGuideListMain[0].GuideType == 4)
							{
								if (BattleHudSys.BattleDebugSign)
								Debug.Log("被选中的人 击杀了某人，召唤剧情");
								SceneInfoAction.NewBattleKillSign = true;
								SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideListMain[0];
								SceneInfoAction.mFightGuideListMain.RemoveAt(0);
								break;
							}
						}
						if (SceneInfoAction.mFightGuideDicHpnone.ContainsKey((int)atk.attacker))
						{
							if (BattleHudSys.BattleDebugSign)
							Debug.Log("被选中的人 击杀了某人，召唤剧情");
							SceneInfoAction.NewBattleKillSign = true;
							SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideDicHpnone[(int)atk.attacker];
							if (SceneInfoAction.mFightGuideKill.Loop != 1)
							{
								SceneInfoAction.mFightGuideDicHpnone.Remove((int)atk.attacker);
							}
						}
						break;
					}
					continue;
				}
				BattleCameraWay.CameraMoveSign=false;
					if (BattleHudSys.BattleDebugSign)
				Debug.Log("普通 攻击者站位id="+atk.attacker+"  //类型 = "+atk.type+" //技能id = "+atk.skill);
				break; 
			}
			AttackInfo atkInfo = new AttackInfo();
			atkInfo.battleAction = this;
			atkInfo.atk = atk;
			atkInfo.attackerUnit = GetUnitByID(atk.attacker);
			
			AnalyzeDestUnitDamageListDic(atk, out atkInfo.destUnitDamageListDic);
			atkInfo.destUnitCount = atkInfo.destUnitDamageListDic.Count;
			
			// Analysis adds keys for targets, guarders and damaged units, so the count is zero
			// only when all three are empty.
			if (atkInfo.destUnitCount == 0)
			{
				throw new UnityEngine.UnityException("mainAtk.damages.count == 0");
			}
			
			// The array order follows the dictionary's enumeration. Stages that walk destUnitExArr
			// see units in that order.
			atkInfo.destUnitExArr = new UnitEX[atkInfo.destUnitCount];
			int e = 0;
			foreach (KeyValuePair<uint, List<Damage>> kv in atkInfo.destUnitDamageListDic)
			{
				atkInfo.destUnitExArr[e] = GetUnitByID(kv.Key);
				++e;
			}

			atkInfo.skillId = (int)atkInfo.atk.skill;
			atkInfo.skill = ((DBStore)DBStore.instance).getSkill(atkInfo.skillId);
			if (atkInfo.skill == null)
			{
				throw new UnityException("Skill not found! Skill id = " + atkInfo.skillId);
			}
			atkInfo.passiveEffectListDic = CreatePassiveEffectListDic(atk);
			
			// decide specialCamera
			if (atkInfo.attackerUnit.isSelf)
			{
				// A special camera is never used for counter actions or mass-damage entries, or
				// while a global battle camera id is set.
				if (atk.type == Attack.eType.ACTION || atk.type == Attack.eType.MASSIVED_DMG || !string.IsNullOrEmpty(BattleGlobal.battleCameraId))
				{
					atkInfo.specialCamera = false;
				}
				else
				{
					bool b;
					// The camera is chosen by target count. One target uses CameraId[0], two use
					// [1], and three or more use [2]. With CameraId = [7, 9] and three targets
					// there is no index 2, so b stays false. camId is kept even if the random roll
					// later rejects the camera.
					List<int> idList = atkInfo.skill.CameraId;
			if (idList.Count > 0)
					{
				if (atkInfo.destUnitCount == 1)
				{
					atkInfo.camId = idList[0];
					b=true;
				}
				else if (atkInfo.destUnitCount == 2)
				{
					if (idList.Count > 1)
					{
						atkInfo.camId = idList[1];
						b=true;
					}
					else
					{
						b=false;
					}
				}
				else
				{
					if (idList.Count > 2)
					{
						atkInfo.camId = idList[2];
						b=true;
					}
					else
					{
								b=false;
					}
				}
			}else{

				b=false;
			}
			
			if(b)
			{
						// Either global switch forces the special camera and skips the random
						// roll.
						if (Game.Instance().battleSpecialCamera || BattleGlobal.isChoosingMainActorScene)
						{
				atkInfo.specialCamera = true;
			}else{
							
						float rate;
					HarmType specialType = HarmType.Normal;
					// The result is Die if any damage has DIE status, otherwise Crit if any damage
					// is critical, otherwise Normal.
					foreach (Damage damage in atk.damages)
					{
						if (specialType == HarmType.Normal)
						{
							if (damage.status == Status.DIE)
							{
								specialType = HarmType.Die;
								break;
							}
							
							if (damage.crit)
							{
								specialType = HarmType.Crit;
							}
							continue;
						}
						
						if (specialType == HarmType.Crit)
						{
							if (damage.status == Status.DIE)
							{
								specialType = HarmType.Die;
								break;
							}
							continue;
						}
						break;
					}
					
					// decide rate
					if (atkInfo.skill.CameraRate == null)
					{
						rate = 0;
					}
					else
					{
						switch (specialType)
						{
							case HarmType.Normal:
							if (atkInfo.skill.CameraRate.Count > 0)
							{
								rate = atkInfo.skill.CameraRate[0] / 100000.0f;
							}
							else
							{
								rate = 0;
							}
							break;
							
							case HarmType.Crit:
							if (atkInfo.skill.CameraRate.Count > 1)
							{
								rate = atkInfo.skill.CameraRate[1] / 100000.0f;
							}
							else
							{
								rate = 0;
							}
							break;
							
							case HarmType.Die:
							if (atkInfo.skill.CameraRate.Count > 2)
							{
								rate = atkInfo.skill.CameraRate[2] / 100000.0f;
							}
							else
							{
								rate = 0;
							}
							break;
							
							default:
							rate = 1;
							break;
						}
					}
					
					// NextDouble returns a value in [0, 1). A rate of 0 therefore never passes,
					// and a rate of 1 or more always does.
					float rand = (float) Util.rand.NextDouble();
					if (rand < rate)
					{
						atkInfo.specialCamera = true;
					}
					else
					{
						atkInfo.specialCamera = false;
					}
				}
			}
					else
					{
						atkInfo.specialCamera = false;
					}
				}
			}
			else // not self attacked(self attack others)
			{
				atkInfo.specialCamera = false;
			}
			
			{
				// These fifteen placeholder actions have fixed keys, and the stage builders look
				// them up to join their trees at shared points. For example, MoveBackStage uses 70
				// and 80, and PostAllCounterAtksStage uses 90 and 100. Adding a duplicate key
				// would throw.
				atkInfo.globalEvtActionDic = new Dictionary<int, EmptyAction>();
				EmptyAction action;
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(10, action); // attackerUnit usingEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(20, action); // attackerUnit hitEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(30, action); // attackerUnit atkTgtAnimEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(40, action); // attackerUnit backToThreeSpotEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(50, action); // attackerUnit backToOriginSpotEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(60, action); // cam onCloseUpEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(62, action); // destUnit stealFadeEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(63, action); // destUnit continueStealFadeEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(65, action); // destUnit exitStealFadeEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(70, action); // attackerUnit specialCamStartEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(80, action); // attackerUnit releaseSkillEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(90, action); // attackerUnit specialCamEndEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(100, action); // attackerUnit resetActorPositionAfterSkillEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(110, action); // destUnit playerHitAnimAndBackEvt
				action = new EmptyAction();
				atkInfo.globalEvtActionDic.Add(120, action); // destUnit doBeforePlayerDyingEvt
			}
			
			// Brave
			foreach (uint elemId in atk.stateBuffs)
			{
				bool b = CheckTriggerBrave((int) elemId);
				if (b)
				{
					atkInfo.attackerUnit.isBrave = true;
					atkInfo.braveSkillElemId = elemId;
					break;
				}
			}
			
			return atkInfo;
		}
		/// <summary>
		/// Returns the end event of the whole tree. Any exception, including one from an empty list
		/// or from a missing skill, is logged and answered with rootEvt, so the caller continues
		/// from the original root.
		/// </summary>
		public Event GenerateActionTree(Event rootEvt, List<Attack> atkList, Dictionary<uint, UnitEX> unitDic)
		{
				Event endEvt = null;
		try
		{
				if (BattleHudSys.BattleDebugSign)
				Debug.Log(string.Format("开始行动 //attacker = {0}//skill = {1}", atkList[0].attacker, atkList[0].skill));
				// These statics carry over from the previous action, so they are reset here before
				// the new attack list is read.
				Doanger.Clear();
				ReleaseLittleWrathLeft=atkList[0].attacker<1000;
			mUnitDic = unitDic;
			
			WholeAttackInfo wholeAtkInfo = CollectWholeAttackInfo(atkList, unitDic);
				ReleaseLittleWrath=false;
				AttackInfo info = wholeAtkInfo.atkInfoList[0];
				if (((DBStore)DBStore.instance).SkillDic().ContainsKey(info.skillId) && ((DBStore)DBStore.instance).SkillDic()[info.skillId].SkillType == 3)
				{
					ReleaseLittleWrathText = ((DBStore)DBStore.instance).SkillDic()[info.skillId];
				if (BattleHudSys.BattleDebugSign)
				Debug.Log("准备小怒攻 //");
					ReleaseLittleWrath = true;
				}
		
			PreWholeAtkStage preWholeAtkStage = new PreWholeAtkStage();
			Event e = preWholeAtkStage.GenerateActionTree(rootEvt, wholeAtkInfo);
			
			WholeAtkStage wholeAtkStage = new WholeAtkStage();
			// Each stage hangs its actions on the event the previous stage returned, so the three
			// run in sequence.
			Event f = wholeAtkStage.GenerateActionTree(e, wholeAtkInfo);
			
			PostWholeAtkStage postWholeAtkStage = new PostWholeAtkStage();
			endEvt = postWholeAtkStage.GenerateActionTree(f, wholeAtkInfo);
		}
		catch (Exception e)
		{
			Debug.Log("战斗出异常啦：" + e.StackTrace);
			return rootEvt;
		}
						return endEvt;
		}
		
		/**
		 * damageResult: all(not include same attack)
		 *     |-uid -> list<damage>
		 *            |-(list.count >= 1)
		 */
		private void AnalyzeDestUnitDamageListDic(Attack atk, out Dictionary<uint, List<Damage>> damageResult)
		{
			damageResult = new Dictionary<uint, List<Damage>>();
			
			foreach (uint target in atk.targets)
			{
				damageResult.Add(target, new List<Damage>());
			}
			
			foreach (Guard guard in atk.guards)
			{
				// A guarded unit is replaced by its guarder as the receiver. A guarder that is
				// already a key keeps a single entry. Add above throws if two targets share an id.
				damageResult.Remove(guard.unit);
				damageResult[guard.guarder] = new List<Damage>();
			}
			
			List<Damage> damageList;
			
			var damages = atk.damages;
			
			foreach (Damage damage in damages)
			{
				if (damageResult.ContainsKey(damage.unit))
				{
					damageList = damageResult[damage.unit];
					damageList.Add(damage);
				}
				else
				{
					damageList = new List<Damage>();
					damageList.Add(damage);
					
					damageResult.Add(damage.unit, damageList);
				}
			}
			
			// Guarders and targets that received no damage get a non-critical NORMAL_HURT
			// placeholder, so later stages can treat every receiver alike.
			Damage fakeDamage;
			foreach (KeyValuePair<uint, List<Damage>> kv in damageResult)
			{
				damageList = kv.Value;
				if (damageList.Count == 0)
				{
					fakeDamage = new Damage();
					fakeDamage.unit = kv.Key;
					fakeDamage.type = Damage.eType.NORMAL_HURT;
					fakeDamage.status = Status.NORMAL;
					fakeDamage.crit = false;
					
					damageList.Add(fakeDamage);
				}
			}
		}
		
		/// <summary>
		/// Looks up the skill element by id and tests its type pair against 7 and 3.
		/// </summary>
		private bool CheckTriggerBrave(int skillElemId)
		{
			SkillElement e = ((DBStore)DBStore.instance).getSkillElement(skillElemId);
			if (e.BigType == 7 && e.SmallType == 3)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Groups the attack's passive effects by unit and keeps their original order. Units with
		/// no effect get no key, and an attack without effects yields an empty dictionary.
		/// </summary>
		private Dictionary<uint, List<PassiveEffect>> CreatePassiveEffectListDic(Attack atk)
		{
			Dictionary<uint, List<PassiveEffect>> passiveEffectListDic = new Dictionary<uint, List<PassiveEffect>>();
			List<PassiveEffect> passiveEffectList;
			
			foreach (PassiveEffect passiveEffect in atk.passiveEffects)
			{
				if (passiveEffectListDic.TryGetValue(passiveEffect.unit, out passiveEffectList))
				{
					passiveEffectList.Add(passiveEffect);
				}
				else
				{
					passiveEffectList = new List<PassiveEffect>();
					passiveEffectList.Add(passiveEffect);
					passiveEffectListDic.Add(passiveEffect.unit, passiveEffectList);
				}
			}
			
			return passiveEffectListDic;
		}
		/// <summary>
		/// The states used by the damage scans in CollectAtkInfo. Die always ends a scan.
		/// </summary>
		enum HarmType
		{
			Normal,
			Crit,
			Die
		}
	}
}
