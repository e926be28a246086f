/*
 * Runs several forced tutorial sequences: gem inlay on equipment, friends, daily and main tasks,
 * arena and camp. Each handler reads the current sub-step id from guideProxy.topForceGuideStep and
 * runs the branch that matches it. A branch stores lastSubGuideID, shows bottom tips or the hand
 * pointer (mGuideHandTips), and moves the guide on through ToNextGuide from a callback, sometimes
 * after a TimeDelay. Most opening steps wait for the main scene, clear windows and send a
 * mission-begin event, and closing steps send mission-completed and a guide point through
 * GameServerProxy. Steps that route through an NPC click turn on mGuideScreenCollider, and a later
 * step turns it off.
 */
using UnityEngine;
using ProtoBuf;
using SanGuo;
using SanGuo.DB;

public partial class GuideWnd : BaseWnd
{
    //处理穿装备教学
    private void HandleGuideEquipInlay(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // A null sub-step makes the whole handler a no-op, so no branch runs and lastSubGuideID
        // keeps its old value.
        if(subGuideStep == null)return;
        
        // Each branch compares the live sub-step id with one enum key, so at most one branch runs
        // per call and ids outside this sequence fall through silently.
        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay211)
        {
            // Every branch stores the id it handled in lastSubGuideID, which the rest of GuideWnd
            // can use to tell which step was last shown.
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // The opening step clears open windows before the first tip, so the guide starts from
            // a bare main screen.
            ClearAllWnd();

            // The mission-begin event is keyed by the enum name of the parent GuideStep, and the
            // matching OnCompleted at EquipInlay218 uses the same key.
            TDGAMission.OnBegin(GuideStep.EnumKeys.EquipInlay.ToString());
            // The tip is dismissed through its callback, and only then does the guide advance;
            // ShowBG == 1 decides whether the tips get a background.
            ShowBottomTips(subGuideStep, delegate()
            {
                ToNextGuide(true);
            }, subGuideStep.ShowBG==1);
        }else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay212)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            // The hand pointer's tap callback performs the real action for the player, here
            // opening the hero list on the main hero, and then advances the step.
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep,false,Vector2.zero ,true, delegate() {

                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    // SetHeroIndex returns the main hero's position in the hero list, and that
                    // index is passed as the window argument as a string.
                    int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
					Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                    if (heroProxy != null)
						heroProxy.SendReqHeroList();
                    // AllHeroWnd is opened on the top UI layer so it sits above the guide's other
                    // windows.
                    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, index + "", EUILayer.MaxLayer);
                }
                // The step advances even when MainSceneWnd is not found, so the sequence can go on
                // without the hero list opening.
                ToNextGuide(true);
            });
        }else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay213)
        {
            // This step does nothing at all until AllHeroWnd is open, so it can be retried on a
            // later call without losing the id.
            if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                // The hand is placed over the main hero's cell in a six-column grid, 120 apart
                // horizontally and 170 apart vertically. For index 7, x = -300 + 1*120 = -180 and
                // y = 170 - 1*170 = 0, giving "-180,0,200,200". The string is written before
                // SetSubGuideStep so the pointer uses it.
                subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + index % 6 * 120, 170 - index / 6 * 170);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate() {
                    AllHeroWnd allHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                    // GuideHero on the hero list component carries out the selection the hand
                    // points at.
                    allHeroWnd.mAllHero.GuideHero();
                    ToNextGuide(true);
                });
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay214)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate() {
                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                if (heroSceneWnd != null)
                {
                    // Switches the hero scene to its equipment tab, so that EquipInlay215 can
                    // point at an equipment slot.
                    heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Equip);
                }
                ToNextGuide(true);
            });
        }else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay215)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate() {
                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
				if (heroSceneWnd != null)
				{
					// Index 0 asks the equipment panel to act on its first slot.
					heroSceneWnd.mHeroSceneWndComp.heroEquip.GuideEquip(0);
				}
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay216)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // The 0.2 s delay lets the equipment window come up before the code looks for its
            // mediator.
            Game.GetTimeManager().TimeDelay(0.2f, delegate() {
                
                EquipmentWnd equipmentWnd = Facade.RetrieveMediator(EquipmentWnd.NAME) as EquipmentWnd;
				// The hand is shown only when EquipmentWnd exists and the first gem slot of the
				// current equipment is open. Otherwise the step is skipped with no pointer.
				if(equipmentWnd != null && equipmentWnd.mEquipWndComp.currentEquip.GemList[0].OpenGem)
				{
					mGuideHandTips.SetActive(true);
					
					mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate() {
						// Guide on the equipment component does the click the hand points at,
						// before the step advances.
						equipmentWnd.mEquipWndComp.Guide();
						ToNextGuide(true);
					});
				}
				else
				{
					ToNextGuide(true);
				}
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay217)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // Unlike EquipInlay216, the mediator is fetched before the delay, and the callback
            // uses the reference it captured.
            EquipmentWnd equipmentWnd = Facade.RetrieveMediator(EquipmentWnd.NAME) as EquipmentWnd;
            Game.GetTimeManager().TimeDelay(0.2f, delegate()
			{
				// A guideGemID of 0 means no gem is picked for the guide, so the step is skipped
				// as it is when the slot is closed or the window is missing.
				if (equipmentWnd != null && equipmentWnd.mEquipWndComp.currentEquip.GemList[0].OpenGem && equipmentWnd.mEquipWndComp.guideGemID != 0)
				{
					mGuideHandTips.SetActive(true);

					mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
					{
						// The gem id is carried as the name of a new GameObject that is handed to
						// MSGGemPut, in the form a UI message handler takes.
						equipmentWnd.mEquipWndComp.MSGGemPut(new GameObject(equipmentWnd.mEquipWndComp.guideGemID.ToString()));
						ToNextGuide(true);
					});
				}
				else
				{
					ToNextGuide(true);
				}
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.EquipInlay218)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // Completion is reported as soon as this closing step is shown, before its tips are
            // dismissed.
            TDGAMission.OnCompleted(GuideStep.EnumKeys.EquipInlay.ToString());

            GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (gameServerProxy != null)
            {
                // Records a guide point with the server; the point is sent only when
                // GameServerProxy can be found.
                gameServerProxy.SendRecordGuidePoint(36);//穿戴宝石
            }

            // The last tip still waits for dismissal before ToNextGuide, so the following guide
            // starts only after the player closes it.
            ShowBottomTips(subGuideStep, delegate()
            {
                ToNextGuide(true);
            }, subGuideStep.ShowBG == 1);
        }
        
    }
    //处理好友教学
    public void HandleGuideFriend(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if(subGuideStep == null)return;

        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Friend241)
        {
            // The friend guide starts only once the main scene is loaded and its window is open.
            // Until then each call leaves the step untouched so it can start later.
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                TDGAMission.OnBegin(GuideStep.EnumKeys.Friend.ToString());
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Friend242)
        {

            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // After a 0.2 s delay the main menu button is clicked on the player's behalf, and the
            // step advances whether or not MainSceneWnd was found.
            Game.GetTimeManager().TimeDelay(0.2f, delegate() {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null) mainSceneWnd.ClickMenuBtn();
                ToNextGuide(true);
            });
        }
		else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Friend244)
		{
			lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
			
			mGuideHandTips.SetActive(true);
			
			// The tap here only advances the step; the pointer itself shows the player where to
			// press.
			mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate() {
				
				ToNextGuide(true);
			});
		}
		else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Friend245)
		{
			lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
			
			// A plain tip step that advances when the player dismisses it.
			ShowBottomTips(subGuideStep, delegate() {					
				ToNextGuide(true);
			}, subGuideStep.ShowBG == 1);
		}
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Friend243)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;


            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                // The menu item is picked by its label text, and the friend mission is then marked
                // complete in the same tap.
                if (mainSceneWnd != null) mainSceneWnd.ClickMenuSpr("好友");
                TDGAMission.OnCompleted(GuideStep.EnumKeys.Friend.ToString());

                GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (gameServerProxy != null)
                {
                    // The guide point is sent from inside the tap callback, so it is recorded only
                    // after the player follows the hand.
                    gameServerProxy.SendRecordGuidePoint(28);
                }

                ToNextGuide(true);
            });
        }

    }

    //处理日常任务1
    public void HandleGuideDayTask(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null) return;

        // Same opening pattern as the other task guides: wait for the main scene and window, clear
        // windows, start the mission and show the first tip.
        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask111)
        {
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                TDGAMission.OnBegin(GuideStep.EnumKeys.DayTask.ToString());
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask112)
        {

            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
            {
                // The tap does nothing unless MainSceneWnd or PVEUIWnd is open. In that case
                // ToNextGuide is never called and the hand stays up for another tap.
                if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                {
					Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                    // The static task type is set to DailyTask before TaskWnd is opened, together
                    // with the request for the daily task list.
                    TaskWnd.s_taskType = global::TaskProxy.TaskType.DailyTask;
                    TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
                    taskProxy.SendReqDailyTaskList();
                    // TaskWnd opens on the top UI layer, after the list request has been sent.
                    Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
                    ToNextGuide(true);
                }

            });
        }

        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask113)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // The tip is shown first, but OnCompleted and the guide point below run right away and
            // do not wait for its callback.
            ShowBottomTips(subGuideStep, delegate()
            {
                ToNextGuide(true);

            }, subGuideStep.ShowBG == 1);

            TDGAMission.OnCompleted(GuideStep.EnumKeys.DayTask.ToString());

            GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (gameServerProxy != null)
            {
                gameServerProxy.SendRecordGuidePoint(17);//请求日常任务列表
            }
        }
    }

    //处理日常任务2
    public void HandleGuideDayTask1(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null) return;

        // Second daily task guide, built the same way as HandleGuideDayTask but with its own
        // sub-step keys and its own mission name DayTask1.
        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask1341)
        {
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                TDGAMission.OnBegin(GuideStep.EnumKeys.DayTask1.ToString());
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask1342)
        {

            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
            {
                // As in DayTask112, the step advances only if the main scene window or PVE window
                // is open when the hand is tapped.
                if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                {
					Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                    global::TaskWnd.s_taskType = global::TaskProxy.TaskType.DailyTask;
                    TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
                    taskProxy.SendReqDailyTaskList();
                    Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
                    ToNextGuide(true);
                }

            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask1343)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            ShowBottomTips(subGuideStep, delegate()
            {
                ToNextGuide(true);

            }, subGuideStep.ShowBG == 1);

            // Completion and the guide point are reported as soon as the final tip appears, not
            // when it is closed.
            TDGAMission.OnCompleted(GuideStep.EnumKeys.DayTask1.ToString());

            GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (gameServerProxy != null)
            {
                gameServerProxy.SendRecordGuidePoint(21);//打开任务
            }
        }
    }

    /// <summary>
    /// Third daily task guide, with the same three steps as the two above: start with tips, tap to
    /// open the daily tasks, then close with tips. Completion is reported under DayTask2.
    /// </summary>
    public void HandleGuideDayTask2(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null) return;

        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask1351)
        {
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                TDGAMission.OnBegin(GuideStep.EnumKeys.DayTask2.ToString());
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask1352)
        {

            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
            {
                // Tapping while neither MainSceneWnd nor PVEUIWnd is open leaves the guide on this
                // step.
                if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                {
					Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                    global::TaskWnd.s_taskType = global::TaskProxy.TaskType.DailyTask;
                    TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
                    taskProxy.SendReqDailyTaskList();
                    Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
                    ToNextGuide(true);
                }

            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.DayTask1353)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            ShowBottomTips(subGuideStep, delegate()
            {
                ToNextGuide(true);

            }, subGuideStep.ShowBG == 1);

            // Reported straight after the final tip is shown, with the guide point sent right
            // after it.
            TDGAMission.OnCompleted(GuideStep.EnumKeys.DayTask2.ToString());

            GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (gameServerProxy != null)
            {
                gameServerProxy.SendRecordGuidePoint(23);//打开日常任务
            }
        }
    }
    //处理主线任务
    public void HandleGuideTask(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null) return;

        // The main task guide follows the same three-step pattern as the daily ones, but it opens
        // the main task list.
        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.MainTask51)
        {
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                TDGAMission.OnBegin(GuideStep.EnumKeys.MainTask.ToString());
                ShowBottomTips(subGuideStep, delegate()
				{
					ToNextGuide(true);
				}, subGuideStep.ShowBG == 1);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.MainTask52)
        {

            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
            {
                if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                {
					Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
					// TaskType.Task picks the main task list, and SendReqTaskList requests it
					// instead of the daily list.
					TaskWnd.s_taskType = global::TaskProxy.TaskType.Task;
                    TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
					// The list request is skipped if TaskProxy cannot be found, but the window
					// still opens and the step still advances.
					if(taskProxy != null)
					taskProxy.SendReqTaskList();
                    Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
                    ToNextGuide(true);
                }

            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.MainTask53)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            ShowBottomTips(subGuideStep, delegate()
            {
                ToNextGuide(true);

            }, subGuideStep.ShowBG == 1);

            // As in the daily guides, completion and the guide point fire when the last tip is
            // shown, not when it is dismissed.
            TDGAMission.OnCompleted(GuideStep.EnumKeys.MainTask.ToString());

            GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (gameServerProxy != null)
            {
                gameServerProxy.SendRecordGuidePoint(9);//请求主线任务列表
            }
        }
    }

    //处理竞技场
    public void HandleGuideArena(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null) return;

        // The arena guide starts only with the main scene loaded and its window open, like the
        // other opening steps.
        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Arena121)
        {
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                TDGAMission.OnBegin(GuideStep.EnumKeys.Arena.ToString());
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Arena122)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // After 0.2 s, HeroRecruitWnd is closed if it is open, so it does not cover the menu
            // that GuideClickMenu2Btn then opens.
            Game.GetTimeManager().TimeDelay(0.2f, delegate() {

                if (Game.GetUIManager().IsWndOpen(HeroRecruitWnd.NAME))
                {
                    Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME, false);
                }
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null) mainSceneWnd.GuideClickMenu2Btn();
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Arena123)
        {


            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            // This tap calls ToNextGuide(false), where other steps pass true, and it does so
            // before the NPC click below. It then turns on the screen collider and sets guidePath
            // before clicking NPC2, so the player is routed to the arena NPC.
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
            {
                ToNextGuide(false);
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    // mGuideScreenCollider stays on until Arena124's delayed callback turns it
                    // off.
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC2.ToString());
                }
                

            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Arena124)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // The 0.3 s delay gives the arena window time to appear. The collider set by Arena123
            // is dropped here, just before the hand is shown.
            Game.GetTimeManager().TimeDelay(0.3f, delegate() {

                mGuideScreenCollider.SetActive(false);

                mGuideHandTips.SetActive(true);

                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
                {
                    ArenaWnd arenaWnd= Facade.RetrieveMediator(ArenaWnd.NAME) as ArenaWnd;
                    // ClickFristPK opens the first challenge, and the step advances even if
                    // ArenaWnd is not found.
                    if (arenaWnd != null) arenaWnd.ClickFristPK();
                    ToNextGuide(true);
                });

            });

            

        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Arena125)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            Game.GetTimeManager().TimeDelay(0.2f, delegate() {

                mGuideHandTips.SetActive(true);

				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
				{

					AttackEmbattleWnd attackEmbattleWnd = Facade.RetrieveMediator(AttackEmbattleWnd.NAME) as AttackEmbattleWnd;
					if (attackEmbattleWnd != null)
					{
						// MSGChallenge is called with a null argument, as if the challenge button
						// had been pressed.
						attackEmbattleWnd.mAttackEmbattleWndCom.MSGChallenge(null);

						// The arena mission is completed and the guide point is sent only when
						// AttackEmbattleWnd was found, but ToNextGuide runs either way.
						TDGAMission.OnCompleted(GuideStep.EnumKeys.Arena.ToString());

						GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
						if (gameServerProxy != null)
						{
							gameServerProxy.SendRecordGuidePoint(19);//竞技场挑战胜利
						}

					}
					ToNextGuide(true);

				});

            });
        }
    }

    //处理竞技场1
    public void HandleGuideArena1(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null) return;

        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Arena126)
        {
            // Nothing happens until MainSceneWnd is both open and found as a mediator, and only
            // then is lastSubGuideID recorded.
            if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Arena1.ToString());
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                    // The arena formation is requested before ArenaWnd is opened, and the step
                    // advances at once with no tip or hand.
                    EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
                    Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true, null, EUILayer.MaxLayer);
                    ToNextGuide(true);
                }
            }


        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Arena127)
        {


            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // Here the completion event and guide point sit inside the tip callback, so they are
            // sent only after the player dismisses the tip.
            ShowBottomTips(subGuideStep, delegate()
            {
                TDGAMission.OnCompleted(GuideStep.EnumKeys.Arena1.ToString());

                GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (gameServerProxy != null)
                {
                    gameServerProxy.SendRecordGuidePoint(20);//竞技场挑战奖励
                }
                ToNextGuide(true);

            }, subGuideStep.ShowBG == 1);

        }
    }

    //处理任务之外
    public void HandleGuideCamp(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {

        if (subGuideStep == null) return;

        if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Camp161)//阵营
        {
            // The camp guide waits for the main scene and window before it clears windows and
            // starts its mission.
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();

                TDGAMission.OnBegin(GuideStep.EnumKeys.Camp.ToString());
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Camp162)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

            // After 0.2 s the main menu button is clicked for the player, and the step advances
            // whether or not the window was found.
            Game.GetTimeManager().TimeDelay(0.2f, delegate()
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null) mainSceneWnd.ClickMenuBtn();
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Camp163)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate()
            {

                // Like Arena123, this advances with false before the NPC click, turns on the
                // screen collider and sets guidePath, then clicks NPC7.
                ToNextGuide(false);
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC7.ToString());

                    // The camp mission is reported complete at this tap, before the final tip
                    // step. It is sent only when MainSceneWnd was found.
                    TDGAMission.OnCompleted(GuideStep.EnumKeys.Camp.ToString());

                    GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint(29);//阵营
                    }
                }
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == (int)GuideSubStep.EnumKeys.Camp164)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // Turns off the screen collider left on by Camp163 before the closing tip is shown.
            mGuideScreenCollider.SetActive(false);
            ShowBottomTips(subGuideStep, delegate()
            {
                ToNextGuide(true);

            }, subGuideStep.ShowBG == 1);
        }

       

        
    }

}
