/*
 * Runs the forced tutorial for three guide stages (sub-steps 11–18, 41–47 and 131–138) and the
 * main scene's optional hints. Each handler reads guideProxy.topForceGuideStep.curSubGuideID and
 * stores it in lastSubGuideID. It then shows a bottom tip or hand tip whose callback performs the
 * game action and calls ToNextGuide, so each call sets up a single sub-step. Every handler,
 * ShowBottomTips and Update share the overlay objects found in OnOpen. Update shows or hides the
 * main scene's PVE and task hints by player level while no forced step is active.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

public partial class GuideWnd : BaseWnd
{
	/// <summary>
	/// NEW_USER is 1 and each later member takes the next value, so NEW_ROLE is 2, GUIDESTEP_PVE_1
	/// is 4 and GUIDESTEP_TIANMING is 7. Inserting, removing or reordering a member changes the
	/// value of every member after it.
	/// </summary>
	public enum GUIDE_STEP
	{
		NEW_USER = 1,				// 初始的User
		NEW_ROLE,					// 产生了新的User
		GUIDESTEP_RENAME,           // 改名
		GUIDESTEP_PVE_1,			// 1-1选关
		GUIDESTEP_RECRUIT,
		GUIDESTEP_PVE_2,			// 1-1攻打
		GUIDESTEP_TIANMING,			// 天命招募
		GUIDESTEP_PVE_3,			// 1-2选关
		GUIDESTEP_TASK,				// 宝箱
		GUIDESTEP_PVE_4,			// 1-2攻打
		GUIDESTEP_HERO_LEVEL,		// 升级三国英雄
		GUIDESTEP_PVE_5,			// 1-2第二次攻打
		GUIDESTEP_HERO_STAR,		// 三国英雄升星
		GUIDESTEP_PVE_6,			// 1-3攻打
		GUIDESTEP_SKILL_LEVEL,
		GUIDESTEP_PVE_7,			// 1-3攻打
		GUIDESTEP_DAYTASK,			// 日常任务
		GUIDESTEP_ACTIVE_GIFT,		// 登陆活动
		GUIDESTEP_ARENA,            // 竞技场
		GUIDESTEP_ARENA1,           // 竞技场
		GUIDESTEP_DAYTASK1,
		GUIDESTEP_PVE_8,			// 1-4选关
		GUIDESTEP_DAYTASK2,
		GUIDESTEP_ARTIFACT,			// 装备锻造
		GUIDESTEP_ARTIFACT_WEAR,	// 装备穿戴
		GUIDESTEP_AC_PVE,			// 活动副本
		GUIDESTEP_ARMY,				// 军团
		GUIDESTEP_FRIEND,			// 好友
		GUIDESTEP_CAMP,				// 阵营
		GUIDESTEP_MINE,
		GUIDESTEP_PVE_9,			// 1-5选关
		GUIDESTEP_CAMP_GRAIN,
		GUIDESTEP_STAR_FIGHT,
		GUIDESTEP_OFFICIAL,
		GUIDESTEP_TEAM_BATTLE,      // 组队战略
		GUIDESTEP_INLAY,
		GUIDESTEP_HERO_TRIAL,
        GUIDESTEP_TALENT_GET,
		GUIDESTEP_TALENT,
		GUIDESTEP_SHENQI,
		GUIDESTEP_ARMS,
		GUIDESTEP_TOPBATTLE,        // 天下
		GUIDESTEP_MINE_GEM,			// 阵营采矿-专精宝石-护盾
		GUIDESTEP_ARTIFACT_STAR,    // 神器升星
	}

	/// <summary>
	/// HandleGuidePVE01, HandleGuideTianMing and HandleGuidePVE08 share this signature: the guide
	/// state to read, plus the sub-step row whose tips are shown.
	/// </summary>
	public delegate void HandleSubGuideStep(GuideProxy guideProxy, GuideSubStep subGuideStep);

	/// <summary>
	/// Handles sub-steps 11–18 of the first PVE guide; a null subGuideStep or an ID outside that
	/// range does nothing. topForceGuideStep must be non-null, since only subGuideStep is checked.
	/// </summary>
	void HandleGuidePVE01(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			if (guideProxy.topForceGuideStep.curSubGuideID == 11)
			{
				// Sub-step 11 waits for the main scene and main window. If either is missing
				// nothing changes, not even lastSubGuideID, so a later call with the same ID can
				// still start it.
				if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
				{
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd();
					// Starts the chapter-one analytics mission that sub-step 18 completes.
					TDGAMission.OnBegin(GuideStep.EnumKeys.GUIDE_MISSION_CHAPTER1.ToString("G"));
					// When ShowBG is 1 the tips are forced and their background is opaque (alpha
					// 1); otherwise it is nearly transparent (0.01). ToNextGuide runs once the
					// last tip text is clicked past.
					ShowBottomTips(subGuideStep, () =>
					{
						ToNextGuide();
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 12)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The menu click and ToNextGuide happen 0.2 s later, not in this call. ToNextGuide
				// runs even if the main window is no longer registered.
				Game.GetTimeManager().TimeDelay(0.2f, () =>
				{
					MainSceneWnd mainWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					if (mainWnd != null)
					{
						mainWnd.GuideClickMenu2Btn();
					}
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 13)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					// ToNextGuide(false) runs first. The screen collider, guidePath and NPC click
					// follow only if the main window is still registered, and sub-step 14 switches
					// the collider off again.
					ToNextGuide(false);
					MainSceneWnd mainWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					if (mainWnd != null)
					{
						mGuideScreenCollider.SetActive(true);
						guideProxy.guidePath = true;
						mainWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString("G"));
					}
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 14)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					PVEUIWnd pveUIWnd = Facade.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
					// pveUIWnd is not null-checked here, so this relies on the PVE window having
					// been opened by the previous sub-step.
					pveUIWnd.OpenChapter(20101);
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 15)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
					// Scene ID 1 is looked up in PVEProxy and passed to the scene window. The
					// collider turned on here is switched off at sub-step 16 and turned back on
					// after its battle click.
					PVEProxy.ChapterScene cs = pveProxy.GetSceneBySceneID(1);
					mGuideScreenCollider.SetActive(true);
					Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, cs);
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 16)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					PVESceneWnd pveScene = Facade.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
					if (pveScene != null)
					{
						pveScene.ClickBattleBtn();
					}

					mGuideScreenCollider.SetActive(true);
					ToNextGuide(true);
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 17)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// After 0.25 s, if the embattle window is open and PosHasUp(1) holds, the hand tip
				// gets an empty callback and the UI_PVE overlay is shown, so this branch does not
				// advance by itself. If PosHasUp(1) is false, the guide advances at once. If the
				// window is closed or missing, nothing happens and the guide stays at 17.
				Game.GetTimeManager().TimeDelay(0.25f, () =>
				{
					if (Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME))
					{
						EmbattleSceneWnd embattleScene = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
						if (embattleScene != null)
						{
							if (embattleScene.mEmbattleSceneWndCom.PosHasUp(1))
							{
								mGuideScreenCollider.SetActive(false);
								mGuideHandTips.SetActive(true);
								mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, false, () =>
								{
								});
								mGuidePVE.SetActive(true);
							}
							else
							{
								ToNextGuide();
							}
						}
					}
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 18)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuidePVE.SetActive(false);
				Game.GetTimeManager().TimeDelay(0.2f, () =>
				{
					mGuideHandTips.SetActive(true);
					mGuideScreenCollider.SetActive(false);
					mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
					{
						BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
						PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
						EmbattleSceneWnd embattleScene = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
						if (embattleScene != null && embattleScene.mEmbattleSceneWndCom != null)
						{
							// Starts the battle through the embattle component, then closes the
							// analytics mission begun at sub-step 11.
							embattleScene.mEmbattleSceneWndCom.MSGBattle();
						}

						TDGAMission.OnCompleted(GuideStep.EnumKeys.GUIDE_MISSION_CHAPTER1.ToString("G"));

						GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
						if (gameServerProxy != null)
						{
							// Guide point 4 is sent only when GameServerProxy is registered;
							// ToNextGuide runs either way.
							gameServerProxy.SendRecordGuidePoint(4);
						}
						ToNextGuide();
					});
				});
			}
		}
	}
	/// <summary>
	/// Handles sub-steps 41–47 of the hero guide. The static GuideProxy.inHeroGuide is set at 41
	/// before the scene check, so it is true even while 41 waits. It is cleared only in sub-step
	/// 47's callback, after ToNextGuide.
	/// </summary>
	void HandleGuideTianMing(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			if (guideProxy.topForceGuideStep.curSubGuideID == 41)
			{
				GuideProxy.inHeroGuide = true;
				if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
				{
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd();
					TDGAMission.OnBegin(GuideStep.EnumKeys.GUIDE_MISSION_TIANMING.ToString("G"));
					ShowBottomTips(subGuideStep, () =>
					{
						ToNextGuide();
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 42)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					MainSceneWnd mainScene = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

					if (mainScene != null)
					{
						HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        // The index from SetHeroIndex(MAIN_HERO_UID) is passed to AllHeroWnd as a
                        // string. Sub-step 43 uses the same index to place the hand.
                        int guide_index = heroProxy.SetHeroIndex(MAIN_HERO_UID);

						Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);

						if (heroProxy != null)
						{
							heroProxy.SendReqHeroList();
						}
						Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, guide_index.ToString(), EUILayer.MaxLayer);
					}

					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 43 && Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
			{
				// Sub-steps 43 and 46 also need their window open; when it is not, no branch
				// matches and the call does nothing.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				int guide_index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
				// Places the hand on a six-column grid with integer division: x = -300 + (index %
				// 6) * 120, y = 170 - (index / 6) * 170, size 200 by 200. Index 7 is column 1, row
				// 1, giving "-180,0,200,200"; index 0 gives "-300,170,200,200". The result is
				// written into the passed sub-step object.
				subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + guide_index % 6 * 120, 170 - guide_index / 6 * 170);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					AllHeroWnd allHero = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
					allHero.mAllHero.GuideHero();
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 44)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					// 找到装备显式，点击进入装备。
					HeroSceneWnd heroScene = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
					if (heroScene != null)
					{
						heroScene.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Equip);
					}
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 45)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					// 指引武器升级
					HeroSceneWnd heroScene = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
					if (heroScene != null)
					{
						heroScene.mHeroSceneWndComp.heroEquip.AutoEquipUpgrade(null);
					}
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 46 && Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					HeroSceneWnd heroScene = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
					if (heroScene != null)
					{
						// Unlike sub-steps 44 and 45, ToNextGuide is called here only when
						// HeroSceneWnd is found, so otherwise the guide stays at 46.
						heroScene.mHeroSceneWndComp.heroEquip.MSGHeroBreak(null);
						ToNextGuide();
					}
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 47)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ShowBottomTips(subGuideStep, () =>
				{
					// Completes the analytics mission begun at 41 and sends guide point 7 if the
					// server proxy exists. It then advances, and only after that clears
					// inHeroGuide.
					TDGAMission.OnCompleted(GuideStep.EnumKeys.GUIDE_MISSION_TIANMING.ToString("G"));
					GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
					if (gameServerProxy != null)
					{
						gameServerProxy.SendRecordGuidePoint(7);
					}
					ToNextGuide();

					GuideProxy.inHeroGuide = false;
				}, subGuideStep.ShowBG == 1 ? true : false);
			}
		}
	}
	/// <summary>
	/// Handles sub-steps 131–138 with the same flow as HandleGuidePVE01, with these differences:
	/// 133 also requests the chapter list, and 134 opens the map by level 2 before 135 picks the
	/// chapter. There is no PosHasUp check between 137 and 138. The screen collider switched off at
	/// 134 is not turned back on by 136–138.
	/// </summary>
	void HandleGuidePVE08(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			if (guideProxy.topForceGuideStep.curSubGuideID == 131)
			{
				if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
				{
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd();
					TDGAMission.OnBegin(GuideStep.EnumKeys.GUIDE_MISSION_CHAPTER3.ToString("G"));
					ShowBottomTips(subGuideStep, () =>
					{
						ToNextGuide();
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 132)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay(0.2f, () =>
				{
					MainSceneWnd mainWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					if (mainWnd != null)
					{
						mainWnd.GuideClickMenu2Btn();
					}
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 133)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					ToNextGuide(false);
					MainSceneWnd mainWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					if (mainWnd != null)
					{
						mGuideScreenCollider.SetActive(true);
						guideProxy.guidePath = true;
					    PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
						// The chapter list request is sent before the NPC click, and only while
						// the main window is registered.
						pveProxy.SendReqChapterList(true);
						mainWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString("G"));
					}
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 134)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					PVEUIWnd pveUIWnd = Facade.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
					pveUIWnd.OpenMapByLevel(2);
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 135)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					PVEUIWnd pveUIWnd = Facade.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
					if (pveUIWnd != null)
					{
						pveUIWnd.OpenChapter(20201);
					}
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 136)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
					PVEProxy.ChapterScene cs = pveProxy.GetSceneBySceneID(1001);
					Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, cs);
					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 137)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
				{
					PVESceneWnd pveScene = Facade.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
					if (pveScene != null)
					{
						pveScene.ClickBattleBtn();
					}

					ToNextGuide();
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 138)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuidePVE.SetActive(false);
				Game.GetTimeManager().TimeDelay(0.2f, () =>
				{
					mGuideHandTips.SetActive(true);
					mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
					{
						BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
						PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
						EmbattleSceneWnd embattleScene = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
						if (embattleScene != null && embattleScene.mEmbattleSceneWndCom != null)
						{
							embattleScene.mEmbattleSceneWndCom.MSGBattle();
						}

						TDGAMission.OnCompleted(GuideStep.EnumKeys.GUIDE_MISSION_CHAPTER3.ToString("G"));
						GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
						if (gameServerProxy != null)
						{
							// Guide point 22 is sent at the end of this stage only if the server
							// proxy exists; ToNextGuide runs either way.
							gameServerProxy.SendRecordGuidePoint(22);
						}
						ToNextGuide();
					});
				});
			}
		}
	}

	/// <summary>
	/// Registers GUIDE_STEP_CHANGED as this window's only notification and fills the sub-step
	/// dictionary when the window object is built.
	/// </summary>
	public GuideWnd() : base(NAME)
	{
		mListNotification = new List<int> { GUIDE_STEP_CHANGED };
		InitSubGuideStepDic();
	}

	/// <summary>
	/// FindChild returns null for a missing child, so all four overlays must exist under the window
	/// root or .gameObject throws. The handlers, Update and the two hide methods use these fields
	/// directly, so they expect OnOpen to have run.
	/// </summary>
	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mGuideBottomTips = WndRootGameobject.transform.FindChild("UI_BottomTips").gameObject;
		mGuideHandTips = WndRootGameobject.transform.FindChild("UI_HandTips").gameObject;
		mGuideScreenCollider = WndRootGameobject.transform.FindChild("UI_ScreenCollider").gameObject;
		mGuidePVE = WndRootGameobject.transform.FindChild("UI_PVE").gameObject;
	}

	protected override void OnClose()
	{
		base.OnClose();
		// After close, ShowBottomTips and HideBottomTips skip the bottom tips because they check
		// this field for null.
		mGuideBottomTips = null;
		mGuideHandTips = null;
	}

	public void ShowBottomTips(GuideSubStep subGuideStep, UI_GuideBottomTips.ClickBGSpriteCallBack callBack = null, bool force = false)
	{
		// SetContent reads Tips[0] at once, so Tips must hold at least one key; an empty list
		// throws.
		List<string> LanKeys = subGuideStep.Tips;
		if (mGuideBottomTips != null)
		{
			mGuideBottomTips.GetComponent<UI_GuideBottomTips>().SetContent(subGuideStep, LanKeys, callBack, force);
			mGuideBottomTips.SetActive(true);
		}
		// The sound starts even when the bottom tips object is gone; UI_GuideBottomTips stops it
		// once the last tip is dismissed.
		if (subGuideStep.Sound != 0)
		{
			Game.GetAudioManager().PlayUIAudio(subGuideStep.Sound);
		}
	}

	public void HideBottomTips()
	{
		if (mGuideBottomTips != null)
		{
			mGuideBottomTips.SetActive(false);
		}
	}

	void HidePVEGuideTips()
	{
		// The main scene's PVE hand hint is hidden only while both of this window's overlays are
		// inactive; if either is active, the hint is left as it is.
		if (mGuideBottomTips.activeSelf == false && mGuideHandTips.activeSelf == false)
		{
			MainSceneWnd mainScene = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
			if (mainScene.mMainSceneWndComp != null)
			{
				mainScene.mMainSceneWndComp.uiGuideHandTips.gameObject.SetActive(false);
			}
		}
	}

	void HideTaskGuideTips()
	{
		if (mGuideBottomTips.activeSelf == false && mGuideHandTips.activeSelf == false)
		{
			MainSceneWnd mainScene = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
			if (mainScene.mMainSceneWndComp != null)
			{
				mainScene.mMainSceneWndComp.uiGuideTaskTips.gameObject.SetActive(false);
			}
		}
	}

	public override void Update()
	{
		base.Update();

		// Everything below runs only while JustWndOpenExceptTop(MainSceneWnd.NAME) holds;
		// otherwise neither main-scene hint is shown or hidden here.
		GuideProxy guideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
		if (Game.GetUIManager().JustWndOpenExceptTop(MainSceneWnd.NAME))
		{
			// 新手引导：PVE章节指引
			PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			List<int> needOpenChapterLevelList = new List<int>();
			// The role base row 100 lists the player levels for the PVE hint. If the row is
			// missing, the list stays empty and the hint is hidden.
			RoleBase guideRole = DBStore.instance.getRoleBase(100);
			if (guideRole != null)
			{
				CommonFunc.StringSplitListValue<int>(guideRole.Value, needOpenChapterLevelList);
			}
			// The hint needs no forced step, no top hand or tips in GuideProxy, and a listed
			// level. For example, with a parsed list of {5, 10}, a level-10 player with no forced
			// step gets the hint, while at level 11 HidePVEGuideTips runs instead.
			if (guideProxy.topForceGuideStep == null &&
				guideProxy.TopHandAndTipsIsNull() &&
				needOpenChapterLevelList.Contains(playerProxy.level))
			{
				if (mGuideBottomTips.activeSelf == false && mGuideHandTips.activeSelf == false)
				{
					MainSceneWnd mainScene = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					// Because the code checks that the hint is inactive first, the setup runs only
					// once; later calls leave an already shown hint alone.
					if (mainScene.mMainSceneWndComp != null &&
						mainScene.mMainSceneWndComp.uiGuideHandTips.gameObject.activeSelf == false)
					{
						GuideSubStep subGuideStep = DBStore.instance.getGuideSubStep(13);
						mainScene.mMainSceneWndComp.uiGuideHandTips.gameObject.SetActive(true);
						mainScene.GuideClickMenu2Btn(true);
						mainScene.mMainSceneWndComp.uiGuideHandTips.GetComponent<UI_GuideHandTips>().SetNonForceSubGuideStep(subGuideStep);
						mainScene.mMainSceneWndComp.uiGuideHandTips.SetMainSceneFightHand();
					}
				}
			}
			else
			{
				HidePVEGuideTips();
			}

			// 新手引导：任务指引
			List<int> needShowTaskLevelList = new List<int>();
			// The task hint follows the same rules using row 227, sub-step 112 and
			// uiGuideTaskTips. Both hints can be shown at once when their level lists overlap.
			guideRole = DBStore.instance.getRoleBase(227);
			if (guideRole != null)
			{
				CommonFunc.StringSplitListValue<int>(guideRole.Value, needShowTaskLevelList);
			}
			if (guideProxy.topForceGuideStep == null &&
				guideProxy.TopHandAndTipsIsNull() &&
				needShowTaskLevelList.Contains(playerProxy.level) )
			{
				if (mGuideBottomTips.activeSelf == false && mGuideHandTips.activeSelf == false)
				{
					MainSceneWnd mainScene = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					if (mainScene.mMainSceneWndComp != null &&
						mainScene.mMainSceneWndComp.uiGuideTaskTips.gameObject.activeSelf == false)
					{
						GuideSubStep subGuideStep = DBStore.instance.getGuideSubStep(112);
						mainScene.mMainSceneWndComp.uiGuideTaskTips.gameObject.SetActive(true);
						mainScene.mMainSceneWndComp.uiGuideTaskTips.GetComponent<UI_GuideHandTips>().SetNonForceSubGuideStep(subGuideStep);
						mainScene.mMainSceneWndComp.uiGuideTaskTips.SetMainSceneFightHand();
					}
				}
			}
			else
			{
				HideTaskGuideTips();
			}
		}
	}
}
