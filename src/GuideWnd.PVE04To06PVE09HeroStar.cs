/*
 * Runs the forced tutorial for three story chapters, a stage-sweep lesson and a hero star-upgrade
 * lesson, with one private handler for each that takes the guide proxy and the current sub-step.
 * Each handler compares guideProxy.topForceGuideStep.curSubGuideID against a fixed run of ids,
 * stores the matching id in lastSubGuideID and then shows either a bottom tip, a pointing hand or
 * a short timed action. The callback handed to the tip or hand performs the UI action the player
 * was pointed at and then calls ToNextGuide. The chapter and sweep handlers share an opening:
 * intro tip, second menu button, first NPC, chapter 20101 and a chapter scene. A lesson's first
 * step begins an analytics mission and its last step completes the same key and reports a guide
 * point to the game server. The hero lesson also sets the static GuideProxy.inHeroGuide flag at
 * its first step and clears it in its last.
 */
using SanGuo.DB;
using UnityEngine;

public partial class GuideWnd : BaseWnd
{

      //引导第四章

      //开启第四章

      private void HandleGuidePVE04(GuideProxy guideProxy, GuideSubStep subGuideStep)

      {

            // A null sub-step makes the whole handler do nothing. The checks below are separate
            // ifs, not else-ifs, and each one reads the current sub-guide id again; only the
            // explicit returns stop the later checks in the same call.
            if (subGuideStep != null)

            {

                  // Step 301 starts chapter four, but only when the main scene is loaded and its
                  // main window is open. If either is false, this call does nothing for the step.
                  if (guideProxy.topForceGuideStep.curSubGuideID == 301 &&

                      Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&

                      Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))

                  {



                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;



                        // Other windows are closed before the intro tip appears. ShowBottomTips
                        // gets the step data, a callback that advances the guide, and the
                        // background flag, which is true only when ShowBG equals EnableTrue.
                        ClearAllWnd();



                        //TA.透传引导步骤编号，引导开始

                        TDGAMission.OnBegin(GuideStep.EnumKeys.ITEM_FARMING_1.ToString());

                        // The intro has no target to click, so its only action in the callback is
                        // ToNextGuide.
                        ShowBottomTips(subGuideStep, delegate

                        {

                              ToNextGuide();



                        }, subGuideStep.ShowBG == EnableType.EnableTrue ? true : false);

                  }



                  //设置系统开启第一部分

                  if (guideProxy.topForceGuideStep.curSubGuideID == 302)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;


                        // Step 302 takes no player input. After a 0.2 delay, the timer callback
                        // finds the main scene window, clicks its second menu button and advances.
                        // The branch returns at once, so no later check in this call runs while
                        // the timer is pending.
                        Game.GetTimeManager().TimeDelay(0.2f, delegate ()
                        {
                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              // The window is looked up inside the callback, at the time it fires.
                              // If the window is missing, only the click is skipped; the guide
                              // still advances.
                              if (wnd != null)
                              {
                                    wnd.GuideClickMenu2Btn();
                              }

                              ToNextGuide();

                        }, null);

                        return;

                  }





                  //系统功能开启步骤1

                  if (guideProxy.topForceGuideStep.curSubGuideID == 303)

                  {

                        // Step 303 points the hand at the menu entry. The callback attached
                        // through SetSubGuideStep is where the pointed-at action is carried out.
                        mGuideHandTips.SetActive(true);

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {
                              // Here ToNextGuide(false) runs before the action, unlike the other
                              // steps, which advance after theirs. The collider, guidePath and
                              // NPC1 menu click follow only if the main window still exists.
                              ToNextGuide(false);

                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              if (wnd != null)
                              {
                                    //战斗
                                    mGuideScreenCollider.SetActive(true);

                                    // guidePath is set on the shared GuideProxy right before
                                    // ClickMenuSpr for NPC1, so the flag is already true when that
                                    // click runs.
                                    guideProxy.guidePath = true;

                                    wnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                              }
                        });



                  }





                  //系统功能开启步骤2  战斗_副本   摸黑边


                  if (guideProxy.topForceGuideStep.curSubGuideID == 304)

                  {

                        // Step 304 switches the screen collider off again, after step 303's
                        // callback turned it on, and shows the hand at the chapter entry.
                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //2.点击章节

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVEUIWnd wnd = (PVEUIWnd)Facade.RetrieveMediator(PVEUIWnd.NAME);

                              // The callback opens chapter 20101 in the PVE UI window and then
                              // advances. The chapter five, six and sweep handlers open this same
                              // chapter id.
                              wnd.OpenChapter(20101);

                              ToNextGuide();

                        });

                  }



                  if (guideProxy.topForceGuideStep.curSubGuideID == 305)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //3.挑战

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              // Step 305's callback takes the chapter scene with id 4 from the PVE
                              // proxy and passes it as the argument when opening the PVE scene
                              // window.
                              PVEProxy pveProxy = (PVEProxy)Facade.RetrieveProxy(PVEProxy.NAME);

                              PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(4);

                              Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene);

                              // The collider goes on after the new window opens, and step 306
                              // turns it off before showing its hand. Each step that opens a
                              // window follows this on-then-off pattern.
                              mGuideScreenCollider.SetActive(true);

                              ToNextGuide();

                        });

                  }

                  if (guideProxy.topForceGuideStep.curSubGuideID == 306)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //4.攻打

                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVESceneWnd wnd = (PVESceneWnd)Facade.RetrieveMediator(PVESceneWnd.NAME);

                              if (wnd != null)

                              {

                                    // Step 306 presses the battle button at index 3 of the PVE
                                    // scene window. Chapters five and six use indexes 0 and 4 for
                                    // this same step.
                                    wnd.ClickBattleBtn(3);

                              }

                              mGuideScreenCollider.SetActive(true);

                              ToNextGuide();

                        });

                  }





                  //上阵步骤1

                  if (guideProxy.topForceGuideStep.curSubGuideID == 307)

                  {

                        // Step 307 is the first line-up step. Its callback asks the embattle
                        // window's component to place a hero with GuideUpBattle. If the window is
                        // missing, the guide still advances.
                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              EmbattleSceneWnd wnd = (EmbattleSceneWnd)Facade.RetrieveMediator(EmbattleSceneWnd.NAME);

                              if (wnd != null)

                              {

                                    wnd.mEmbattleSceneWndCom.GuideUpBattle();



                              }

                              ToNextGuide();

                        });

                  }

                  //上阵步骤2

                  if (guideProxy.topForceGuideStep.curSubGuideID == 308)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              BattleScene battleScene = Game.GetScenesManager().GetBattleScene();

                              PVEProxy pveProxy = (PVEProxy)Facade.RetrieveProxy(PVEProxy.NAME);


                              EmbattleSceneWnd wnd = (EmbattleSceneWnd)Facade.RetrieveMediator(EmbattleSceneWnd.NAME);

                              if (wnd != null)

                              {

                                    // Step 308 starts the fight through MSGBattle. The callback
                                    // then completes the ITEM_FARMING_1 mission that step 301
                                    // began.
                                    wnd.mEmbattleSceneWndCom.MSGBattle();

                              }


                              //==结束== TA.透传引导步骤编号 ==

                              TDGAMission.OnCompleted(GuideStep.EnumKeys.ITEM_FARMING_1.ToString());


                              //经验统计

                              GameServerProxy gspy = (GameServerProxy)Facade.RetrieveProxy(GameServerProxy.NAME);


                              if (gspy != null)

                              {

                                    // The game server proxy is optional. When it exists, guide
                                    // point 10 marks the end of chapter four; the other handlers
                                    // send 12, 14, 31 and 13 at their last steps.
                                    gspy.SendRecordGuidePoint(10);

                              }

                              // Advancing comes last, after the fight request and both reports.
                              ToNextGuide();

                        });

                  }

            }

      }


      //开启第五章

      private void HandleGuidePVE05(GuideProxy guideProxy, GuideSubStep subGuideStep)

      {

            // Same null guard and separate-if layout as the chapter four handler, using ids 311 to
            // 318.
            if (subGuideStep != null)

            {

                  // Same main-scene gate as step 301. The analytics key here is ITEM_FARMING_3,
                  // and step 318 completes it.
                  if (guideProxy.topForceGuideStep.curSubGuideID == 311 &&

                      Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&

                      Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;


                        ClearAllWnd();

                        //TA.透传引导步骤编号，引导开始

                        TDGAMission.OnBegin(GuideStep.EnumKeys.ITEM_FARMING_3.ToString());

                        ShowBottomTips(subGuideStep, delegate

                        {

                              ToNextGuide();

                        }, subGuideStep.ShowBG == EnableType.EnableTrue ? true : false);

                  }



                  //设置系统开启第一部分

                  if (guideProxy.topForceGuideStep.curSubGuideID == 312)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;


                        // Same timed second-menu click as step 302, with the same early return.
                        Game.GetTimeManager().TimeDelay(0.2f, delegate ()
                        {
                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              if (wnd != null)
                              {
                                    wnd.GuideClickMenu2Btn();
                              }

                              ToNextGuide();

                        }, null);

                        return;

                  }


                  //系统功能开启步骤1

                  if (guideProxy.topForceGuideStep.curSubGuideID == 313)

                  {

                        mGuideHandTips.SetActive(true);

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              // As in step 303, the guide advances before guidePath is set and
                              // NPC1's menu sprite is clicked.
                              ToNextGuide(false);

                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              if (wnd != null)

                              {

                                    //战斗

                                    mGuideScreenCollider.SetActive(true);

                                    guideProxy.guidePath = true;

                                    wnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                              }
                        });

                  }


                  //系统功能开启步骤2 战斗_副本   摸黑边

                  if (guideProxy.topForceGuideStep.curSubGuideID == 314)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //2.点击章节

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVEUIWnd wnd = (PVEUIWnd)Facade.RetrieveMediator(PVEUIWnd.NAME);

                              // Chapter five opens the same chapter 20101. The scene id and battle
                              // button index in the next two steps differ from chapter four.
                              wnd.OpenChapter(20101);



                              ToNextGuide();

                        });

                  }

                  if (guideProxy.topForceGuideStep.curSubGuideID == 315)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                        //3.挑战

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVEProxy pveProxy = (PVEProxy)Facade.RetrieveProxy(PVEProxy.NAME);

                              // Chapter scene 5 is the one passed to the PVE scene window here.
                              PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(5);

                              Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene);

                              mGuideScreenCollider.SetActive(true);

                              ToNextGuide();

                        });

                  }
                  if (guideProxy.topForceGuideStep.curSubGuideID == 316)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //4.攻打
                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVESceneWnd wnd = (PVESceneWnd)Facade.RetrieveMediator(PVESceneWnd.NAME);

                              if (wnd != null)

                              {

                                    // The battle button index for chapter five is 0.
                                    wnd.ClickBattleBtn(0);

                              }

                              mGuideScreenCollider.SetActive(true);

                              ToNextGuide();

                        });

                  }



                  //扫荡

                  //扫荡完成

                  if (guideProxy.topForceGuideStep.curSubGuideID == 317)

                  {

                        // Step 317 has no UI of its own. It records the id, advances straight away
                        // and returns, so step 318 is not checked in this call.
                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        ToNextGuide();

                        return;

                  }





                  //上阵步骤1

                  if (guideProxy.topForceGuideStep.curSubGuideID == 318)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        // Although it is labelled as line-up step 1, step 318 goes straight to
                        // MSGBattle. This chapter has no GuideUpBattle step, so the guide does not
                        // place a hero before the fight.
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              BattleScene battleScene = Game.GetScenesManager().GetBattleScene();

                              PVEProxy pveProxy = (PVEProxy)Facade.RetrieveProxy(PVEProxy.NAME);


                              EmbattleSceneWnd wnd = (EmbattleSceneWnd)Facade.RetrieveMediator(EmbattleSceneWnd.NAME);

                              if (wnd != null)

                              {

                                    wnd.mEmbattleSceneWndCom.MSGBattle();

                              }


                              //==结束== TA.透传引导步骤编号 ==

                              TDGAMission.OnCompleted(GuideStep.EnumKeys.ITEM_FARMING_3.ToString());


                              //经验统计

                              GameServerProxy gspy = (GameServerProxy)Facade.RetrieveProxy(GameServerProxy.NAME);


                              if (gspy != null)

                              {

                                    gspy.SendRecordGuidePoint(12);

                              }

                              ToNextGuide();

                        });



                  }



            }




      }



      //开启第六章

      private void HandleGuidePVE06(GuideProxy guideProxy, GuideSubStep subGuideStep)
      {
            // Chapter six repeats the chapter four flow with ids 321 to 328, key ITEM_FARMING_5,
            // scene 6, battle index 4 and guide point 14.
            if (subGuideStep != null)
            {
                  // The intro waits for the loaded main scene and the open main window, as in the
                  // other chapters.
                  if (guideProxy.topForceGuideStep.curSubGuideID == 321 &&

                      Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&

                      Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))

                  {



                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        ClearAllWnd();

                        //TA.透传引导步骤编号，引导开始

                        TDGAMission.OnBegin(GuideStep.EnumKeys.ITEM_FARMING_5.ToString());

                        ShowBottomTips(subGuideStep, delegate

                        {

                              ToNextGuide();

                        }, subGuideStep.ShowBG == EnableType.EnableTrue ? true : false);

                  }



                  //设置系统开启第一部分

                  if (guideProxy.topForceGuideStep.curSubGuideID == 322)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        // Timed second-menu click for chapter six. The return keeps later checks
                        // from running while the 0.2 delay is pending.
                        Game.GetTimeManager().TimeDelay(0.2f, delegate ()
                        {
                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              if (wnd != null)
                              {
                                    wnd.GuideClickMenu2Btn();
                              }

                              ToNextGuide();

                        }, null);

                        return;

                  }

                  if (guideProxy.topForceGuideStep.curSubGuideID == 323)

                  {

                        mGuideHandTips.SetActive(true);

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              // The guide advances first; the collider, guidePath and NPC1 click
                              // follow only if the main window exists.
                              ToNextGuide(false);

                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              if (wnd != null)

                              {

                                    //战斗

                                    mGuideScreenCollider.SetActive(true);

                                    guideProxy.guidePath = true;

                                    wnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                              }
                        });

                  }


                  //系统功能开启步骤2 战斗_副本   摸黑边

                  if (guideProxy.topForceGuideStep.curSubGuideID == 324)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //2.点击章节

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVEUIWnd wnd = (PVEUIWnd)Facade.RetrieveMediator(PVEUIWnd.NAME);

                              // The same chapter 20101 is opened here as in chapters four and
                              // five.
                              wnd.OpenChapter(20101);



                              ToNextGuide();

                        });

                  }

                  if (guideProxy.topForceGuideStep.curSubGuideID == 325)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //3.挑战

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVEProxy pveProxy = (PVEProxy)Facade.RetrieveProxy(PVEProxy.NAME);

                              // Chapter scene 6 is loaded from the PVE proxy for the scene window.
                              PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(6);

                              Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene);

                              mGuideScreenCollider.SetActive(true);

                              ToNextGuide();

                        });

                  }

                  if (guideProxy.topForceGuideStep.curSubGuideID == 326)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //4.攻打

                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVESceneWnd wnd = (PVESceneWnd)Facade.RetrieveMediator(PVESceneWnd.NAME);

                              if (wnd != null)

                              {

                                    // Battle button index 4 is pressed for chapter six.
                                    wnd.ClickBattleBtn(4);

                              }

                              mGuideScreenCollider.SetActive(true);

                              ToNextGuide();

                        });

                  }





                  //上阵步骤1

                  if (guideProxy.topForceGuideStep.curSubGuideID == 327)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              EmbattleSceneWnd wnd = (EmbattleSceneWnd)Facade.RetrieveMediator(EmbattleSceneWnd.NAME);

                              if (wnd != null)

                              {

                                    // GuideUpBattle places a hero in the line-up. Step 328 then
                                    // starts the fight.
                                    wnd.mEmbattleSceneWndCom.GuideUpBattle();



                              }

                              ToNextGuide();

                        });

                  }



                  //上阵步骤2

                  if (guideProxy.topForceGuideStep.curSubGuideID == 328)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              BattleScene battleScene = Game.GetScenesManager().GetBattleScene();

                              PVEProxy pveProxy = (PVEProxy)Facade.RetrieveProxy(PVEProxy.NAME);


                              EmbattleSceneWnd wnd = (EmbattleSceneWnd)Facade.RetrieveMediator(EmbattleSceneWnd.NAME);

                              if (wnd != null)

                              {

                                    // Starting the fight, completing ITEM_FARMING_5 and sending
                                    // point 14 all happen before the last ToNextGuide.
                                    wnd.mEmbattleSceneWndCom.MSGBattle();

                              }


                              //==结束== TA.透传引导步骤编号 ==

                              TDGAMission.OnCompleted(GuideStep.EnumKeys.ITEM_FARMING_5.ToString());


                              //经验统计

                              GameServerProxy gspy = (GameServerProxy)Facade.RetrieveProxy(GameServerProxy.NAME);


                              if (gspy != null)

                              {

                                    gspy.SendRecordGuidePoint(14);

                              }

                              ToNextGuide();

                        });

                  }
            }
      }




      /// <summary>
      /// Runs the sweep lesson with ids 361 to 367. It uses the same intro, menu, NPC, chapter and
      /// scene steps as the chapter handlers, then sweeps chapter scene 1 instead of fighting, and
      /// ends with a closing tip.
      /// </summary>
      void HandleGuidePVE09(GuideProxy guideProxy, GuideSubStep subGuideStep)

      {

            if (subGuideStep != null)

            {

                  // The intro starts the ITEM_SWEEP_1 mission only once the main scene and its
                  // window are ready.
                  if (guideProxy.topForceGuideStep.curSubGuideID == 361 &&

                      Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&

                      Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;


                        ClearAllWnd();

                        //TA.透传引导步骤编号，引导开始

                        TDGAMission.OnBegin(GuideStep.EnumKeys.ITEM_SWEEP_1.ToString());


                        ShowBottomTips(subGuideStep, delegate

                        {

                              ToNextGuide();

                        }, subGuideStep.ShowBG == EnableType.EnableTrue ? true : false);

                  }



                  //设置系统开启第一部分

                  if (guideProxy.topForceGuideStep.curSubGuideID == 362)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;


                        // Same delayed second-menu click as in the chapter handlers, followed by
                        // an immediate return.
                        Game.GetTimeManager().TimeDelay(0.2f, delegate ()
                        {
                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              if (wnd != null)
                              {
                                    wnd.GuideClickMenu2Btn();
                              }

                              ToNextGuide();

                        }, null);

                        return;

                  }



                  //系统功能开启步骤1

                  if (guideProxy.topForceGuideStep.curSubGuideID == 363)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              ToNextGuide(false);

                              MainSceneWnd wnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                              if (wnd != null)

                              {

                                    //战斗

                                    mGuideScreenCollider.SetActive(true);

                                    guideProxy.guidePath = true;

                                    wnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                              }
                        });

                        // Unlike the chapter handlers, step 363 returns after the hand tip is set
                        // up, so steps 364 onward are not checked in this same call.
                        return;

                  }


                  //系统功能开启步骤2  战斗_副本   摸黑边

                  if (guideProxy.topForceGuideStep.curSubGuideID == 364)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //2.点击章节

                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVEUIWnd wnd = (PVEUIWnd)Facade.RetrieveMediator(PVEUIWnd.NAME);

                              // The sweep lesson also opens chapter 20101 before choosing a scene.
                              wnd.OpenChapter(20101);



                              ToNextGuide();

                        });

                  }



                  if (guideProxy.topForceGuideStep.curSubGuideID == 365)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        //3.挑战

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVEProxy pveProxy = (PVEProxy)Facade.RetrieveProxy(PVEProxy.NAME);

                              // The sweep lesson uses chapter scene 1, not the chapter-numbered
                              // scenes used by the handlers above.
                              PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(1);

                              Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene);

                              mGuideScreenCollider.SetActive(true);

                              ToNextGuide();

                        });

                  }



                  if (guideProxy.topForceGuideStep.curSubGuideID == 366)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;



                        //5.扫荡

                        //扫荡关卡

                        mGuideHandTips.SetActive(true);

                        // Step 366 turns the collider off for its hand tip, and its callback does
                        // not turn it back on.
                        mGuideScreenCollider.SetActive(false);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              PVESceneWnd wnd = (PVESceneWnd)Facade.RetrieveMediator(PVESceneWnd.NAME);

                              if (wnd != null)

                              {

                                    // ClickBattleSweep on the PVE scene window replaces the battle
                                    // button and line-up steps of the chapter guides.
                                    wnd.ClickBattleSweep();

                              }

                              ToNextGuide();

                        });

                  }



                  if (guideProxy.topForceGuideStep.curSubGuideID == 367)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        // Step 367 ends with a bottom tip rather than a hand. Its callback
                        // completes ITEM_SWEEP_1, sends point 31 if the server proxy exists, and
                        // then advances.
                        ShowBottomTips(subGuideStep, delegate
                        {
                              //==结束== TA.透传引导步骤编号 ==

                              TDGAMission.OnCompleted(GuideStep.EnumKeys.ITEM_SWEEP_1.ToString());


                              //经验统计终点

                              GameServerProxy gspy = (GameServerProxy)Facade.RetrieveProxy(GameServerProxy.NAME);


                              if (gspy != null)
                              {

                                    gspy.SendRecordGuidePoint(31);

                              }

                              ToNextGuide();

                        }, subGuideStep.ShowBG == EnableType.EnableTrue ? true : false);

                  }



            }
      }



      /// <summary>
      /// Runs the hero star-upgrade lesson with ids 71 to 76. It opens the hero list, acts on the
      /// main hero's slot, opens the star upgrade, closes the cost tip and sends the upgrade, then
      /// shows a closing tip.
      /// </summary>
      void HandleGuideHeroStar(GuideProxy guideProxy, GuideSubStep subGuideStep)

      {

            if (subGuideStep != null)

            {

                  //英雄星级升级引导

                  if (guideProxy.topForceGuideStep.curSubGuideID == 71)

                  {

                        // The static inHeroGuide flag is set on every call that reaches step 71,
                        // even when the scene check below fails. In this handler it is cleared
                        // only in step 76's callback.
                        GuideProxy.inHeroGuide = true;

                        // The intro tip and the ITEM_STAR_1 mission start only when the main scene
                        // is loaded and its window is open.
                        if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) &&

                            Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))

                        {

                              lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                              ClearAllWnd();

                              //TA.透传引导步骤编号，引导开始

                              TDGAMission.OnBegin(GuideStep.EnumKeys.ITEM_STAR_1.ToString());


                              ShowBottomTips(subGuideStep, delegate
                              {

                                    ToNextGuide();

                              }, subGuideStep.ShowBG == EnableType.EnableTrue ? true : false);

                        }

                  }



                  if (guideProxy.topForceGuideStep.curSubGuideID == 72)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              // Step 72's callback runs its hero work only if the main scene
                              // window is found. In either case the guide advances.
                              MainSceneWnd wnd = (MainSceneWnd)Facade.RetrieveMediator(MainSceneWnd.NAME);

                              if (wnd != null)

                              {

                                    HeroProxy heroProxy = (HeroProxy)Facade.RetrieveProxy(HeroProxy.NAME);


                                    // The int that SetHeroIndex returns for MAIN_HERO_UID is
                                    // turned into a string for AllHeroWnd. Step 73 computes the
                                    // same value again to place the hand.
                                    int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                                    Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID, 0.0f);

                                    if (heroProxy != null)
                                    {
                                          // SendReqHeroList is called before AllHeroWnd opens on
                                          // the MaxLayer UI layer.
                                          heroProxy.SendReqHeroList();
                                    }

                                    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, index + "", EUILayer.MaxLayer);
                              }
                              ToNextGuide();



                        });

                  }

                  // Step 73 also needs AllHeroWnd to be open; if it is not, this call does nothing
                  // for the step.
                  if (guideProxy.topForceGuideStep.curSubGuideID == 73 &&
                        Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                  {


                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        HeroProxy heroProxy = (HeroProxy)Facade.RetrieveProxy(HeroProxy.NAME);


                        // The hand sits on a grid of six slots per row, 120 apart across and 170
                        // down, starting at -300,170. For index 8, the x is -300 + (8 % 6) * 120 =
                        // -60 and the y is 170 - (8 / 6) * 170 = 0, giving "-60,0,200,200". This
                        // string is written onto the step before it goes to SetSubGuideStep.
                        int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);

                        //第index位

                        subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + (index % 6) * 120, 170 - (index / 6) * 170);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              AllHeroWnd wnd = (AllHeroWnd)Facade.RetrieveMediator(AllHeroWnd.NAME);

                              // GuideHero runs on the hero list component, and only then does the
                              // guide advance. The window is cast without a null check; step 73's
                              // condition required it to be open when the hand was set up.
                              wnd.mAllHero.GuideHero();

                              ToNextGuide();


                        });


                  }

                  if (guideProxy.topForceGuideStep.curSubGuideID == 74)

                  {

                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              HeroSceneWnd wnd = (HeroSceneWnd)Facade.RetrieveMediator(HeroSceneWnd.NAME);

                              if (wnd != null)
                              {
                                    // Step 74 calls MSGHeroStarUpgrade with null on the hero scene
                                    // window's current hero info, if that window exists.
                                    wnd.mHeroSceneWndComp.currentHeroInfo.MSGHeroStarUpgrade(null);
                              }

                              ToNextGuide();

                        });

                  }

                  if (guideProxy.topForceGuideStep.curSubGuideID == 75)
                  {


                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                        mGuideHandTips.SetActive(true);

                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate

                        {

                              HeroSceneWnd wnd = (HeroSceneWnd)Facade.RetrieveMediator(HeroSceneWnd.NAME);

                              if (wnd != null)
                              {
                                    // Step 75 closes TipsConsumWnd before SendHeroStarUP, so that
                                    // window is shut by the time the upgrade request is sent.
                                    Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME, false);

                                    wnd.mHeroSceneWndComp.currentHeroInfo.SendHeroStarUP();
                              }

                              // The guide advances even when the hero scene window is missing and
                              // no upgrade is sent.
                              ToNextGuide();

                        });

                  }

                  //完成英雄引导

                  if (guideProxy.topForceGuideStep.curSubGuideID == 76)
                  {


                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;


                        // The closing tip's callback completes ITEM_STAR_1 and sends guide point
                        // 13 if the server proxy exists.
                        ShowBottomTips(subGuideStep, delegate

                        {

                              //==结束== TA.透传引导步骤编号 ==

                              TDGAMission.OnCompleted(GuideStep.EnumKeys.ITEM_STAR_1.ToString());


                              //经验统计终点

                              GameServerProxy gspy = (GameServerProxy)Facade.RetrieveProxy(GameServerProxy.NAME);


                              if (gspy != null)
                              {

                                    gspy.SendRecordGuidePoint(13);

                              }


                              ToNextGuide();

                              // inHeroGuide is cleared after ToNextGuide inside the tip callback.
                              // It therefore stays set until the final tip's callback runs, not
                              // just until step 76 is reached.
                              GuideProxy.inHeroGuide = false;

                        }, subGuideStep.ShowBG == EnableType.EnableTrue ? true : false);

                  }

            }

      }

}
