/*
 * Runs the scripted tutorial sequences for recruiting, teams, official rank, arena duels, trials,
 * the army book and an activity battle. Each public or private Handle method does nothing on a
 * null sub-step and otherwise branches on guideProxy.topForceGuideStep.curSubGuideID, running only
 * the branch for that one sub-step. A sequence opens once the main scene is loaded and the main
 * window is open: it clears windows, starts an analytics mission and shows bottom tips. Later
 * steps simulate menu clicks after short delays, or show the hand pointer, whose click callback
 * walks to an NPC, toggles mGuideScreenCollider, sets guideProxy.guidePath and reports a guide
 * point to the server. Every branch first stores its ID in lastSubGuideID and mostly moves on
 * through ToNextGuide.
 */
using UnityEngine;

using SanGuo.DB;

public partial class GuideWnd : BaseWnd
{
    #region 引导部分剧情相关方法

    /// <summary>
    ///引导2队出战 
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    public void HandleGuideTeamBattle(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // A null subGuideStep makes the call a no-op. Each branch matches exactly one ID from 371
        // to 374, so any other ID falls through with no effect and lastSubGuideID is left as it
        // was.
        if (subGuideStep != null)
        {
            //371点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 371)
            {
                // If the main scene is not loaded or the main window is not open, step 371 does
                // nothing at all, not even recording lastSubGuideID. A later call with the same
                // step runs it once both conditions hold.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    // lastSubGuideID is stored before any delayed or callback work, so it reflects
                    // the step being handled even while that step waits for a click or a timer.
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // ClearAllWnd runs before the bottom tips are created, so it cannot close the
                    // tips this step shows.
                    ClearAllWnd();
                    // The analytics mission named by the enum member (ToString("G") yields the
                    // member name) starts here. It is completed only in step 373's click callback,
                    // and only when the main window is found there.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide13_1.ToString("G"));
                    // The third argument is true only when ShowBG equals 1; 0 or any other value
                    // gives false. The sequence advances only when the tips invoke this callback.
                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//372点击界面右下角武将重
            else if (guideProxy.topForceGuideStep.curSubGuideID == 372)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // lastSubGuideID is set at once, but the simulated menu click waits 0.2 seconds on
                // the time manager.
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        // If the main window mediator cannot be retrieved, the click is skipped
                        // but ToNextGuide still runs, so the sequence advances either way.
                        mainSceneWnd.GuideClickMenu2Btn(false);
                    }
                    ToNextGuide();
                   
                });
                

            }//373指引至武将
            else if (guideProxy.topForceGuideStep.curSubGuideID == 373)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The hand pointer object is activated before SetSubGuideStep configures it for
                // this sub-step.
                mGuideHandTips.SetActive(true);
                // The delegate runs when the hand pointer is clicked. Every hand-pointer step in
                // this file passes the same false, Vector2.zero and true arguments.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    // ToNextGuide(false) is called before the mediator lookup, so the sequence
                    // advances even when the main window is missing. In that case the collider,
                    // guidePath, the NPC walk, the analytics completion and the server record are
                    // all skipped.
                    ToNextGuide(false);
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        // The screen collider is switched on here, and step 374 switches it off
                        // again at its start. guidePath is set to true just before ClickMenuSpr is
                        // called.
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        // ClickMenuSpr receives the enum member name, for example "NPC14", as a
                        // string.
                        mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC14.ToString("G"));

                        TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide13_1.ToString("G"));

                       

                        // The server proxy lookup is guarded separately. A missing proxy only
                        // skips the record and does not stop the step.
                        GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            // Each sequence here records its own point number on completion: 35
                            // here, then 34, 33, 42, 27, 37, 26 and 5 in the other methods.
                            gameServerProxy.SendRecordGuidePoint(35);
                        }


                    }

                }
                );
            }//374点击武将界面
            else if (guideProxy.topForceGuideStep.curSubGuideID == 374)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Step 374 turns the collider off immediately, not after the delay, undoing what
                // step 373's callback enabled.
                mGuideScreenCollider.SetActive(false);
                // The bottom tips appear 0.5 seconds later. The sequence advances only from the
                // tips' callback.
                Game.GetTimeManager().TimeDelay(0.5f,()=>
                {
                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                });
               
            }
        }
    }

    
    /// <summary>
    ///引导官衔 
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    public void HandleGuideOfficial(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles sub-steps 381 to 384 in the same way as the team sequence; other IDs and a null
        // step do nothing.
        if (subGuideStep != null)
        {
            //381点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 381)
            {
                // Like every opening step, 381 waits for the main scene and main window and
                // otherwise does nothing.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    // This starts the Guide14 mission, which is completed in step 383's callback
                    // only when the main window is found.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide14.ToString("G"));
                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//382点击界面右下角太守府
            else if (guideProxy.topForceGuideStep.curSubGuideID == 382)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // There is a 0.2 second delay before the simulated click. This sequence clicks the
                // interior menu instead of the GuideClickMenu2Btn used by the other sequences.
                Game.GetTimeManager().TimeDelay(0.2f,()=>
                {
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.ClickMenuInterior();
                    }
                    // ToNextGuide runs even when the main window could not be retrieved.
                    ToNextGuide();

                });
               

            }//383任命
            else if (guideProxy.topForceGuideStep.curSubGuideID == 383)
            {

                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Step 383 shows the hand pointer without first enabling the screen collider,
                // because step 382 never turned it on.
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    // In this callback the collider is disabled first. ToNextGuide runs last and
                    // only inside the null check, so a missing main window leaves the sequence at
                    // 383.
                    mGuideScreenCollider.SetActive(false);

                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        // OpenAppoint is called with a null argument, which the shown code passes
                        // unchanged.
                        mainSceneWnd.OpenAppoint(null);

                        TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide14.ToString("G"));
                            
                       

                        GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if(gameServerProxy !=null)
                        {
                            // Guide point 34 is recorded before ToNextGuide is called.
                            gameServerProxy.SendRecordGuidePoint(34);
                        }
                        ToNextGuide();
                    }

                }
               );



            }//384军队引导未出战
            else if (guideProxy.topForceGuideStep.curSubGuideID == 384)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The collider is cleared at once, and the tips follow 0.3 seconds later.
                mGuideScreenCollider.SetActive(false);
                Game.GetTimeManager().TimeDelay(0.3f, () =>
                {
                    ShowBottomTips(subGuideStep, delegate
                   {
                       ToNextGuide();
                       // This closing callback calls ReadyForGuide after ToNextGuide. Recruit step
                       // 24 uses the same pair in the same order.
                       guideProxy.ReadyForGuide();
                   }, subGuideStep.ShowBG == 1 ? true : false);
                });
               

            }     
        }
    }

    #endregion
    #region 引导部分剧情相关方法

    /// <summary>
    /// 引导神将降临 
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    public void HandleGuideStarFight(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles sub-steps 201 to 204. The structure matches the team sequence: open, click the
        // second menu button, walk to an NPC, then show closing tips.
        if (subGuideStep != null)
        {
            //201点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 201)
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    // This starts the Guide11 mission, which is completed in step 203's callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide11.ToString("G"));
                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//202点击界面右下角武将功
            else if (guideProxy.topForceGuideStep.curSubGuideID == 202)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // There is a 0.2 second delay before GuideClickMenu2Btn(false). The advance
                // happens regardless of the lookup result.
                Game.GetTimeManager().TimeDelay(0.2f,()=>
                {
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.GuideClickMenu2Btn(false);
                    }

                    ToNextGuide();
                
                });
                

            }//203指引至七星坛
            else if (guideProxy.topForceGuideStep.curSubGuideID == 203)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    // The sequence advances first. Everything after that depends on retrieving the
                    // main window.
                    ToNextGuide(false);
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        // The walk target here is the NPC10 member name. guidePath is set just
                        // before the call.
                        mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC10.ToString("G"));

                        TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide11.ToString("G"));

                        GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            // Guide point 33 is recorded only when both the main window and the
                            // server proxy are found.
                            gameServerProxy.SendRecordGuidePoint(33);
                        }

                    }

                }
                );
            }//204点击神女界面
            else if (guideProxy.topForceGuideStep.curSubGuideID == 204)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The collider from step 203 is cleared immediately. The tips wait a full second,
                // which is longer than in the team and official sequences.
                mGuideScreenCollider.SetActive(false);
                Game.GetTimeManager().TimeDelay(1f,()=>
                {
                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                });
               

            }     
        }
    }

    #endregion

    #region 引导部分剧情相关方法

    /// <summary>
    ///引导巅峰对决 
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    public void HandleTopBattle(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles sub-steps 231 to 237, the longest sequence here. Steps 234 to 236 act on arena
        // windows instead of the main window.
        if (subGuideStep != null)
        {
            //231点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 231)
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    // This starts the Guide19 mission, which is completed in step 233's callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide19.ToString("G"));

                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//232点击界面右下角活动
            else if (guideProxy.topForceGuideStep.curSubGuideID == 232)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        // The same simulated second-menu click is used here. The sequence advances
                        // whether or not the main window was found.
                        mainSceneWnd.GuideClickMenu2Btn(false);
                    }

                    ToNextGuide();

                });


            }//233进入巅峰对决界面
            else if (guideProxy.topForceGuideStep.curSubGuideID == 233)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    // The sequence advances before the lookup. Walking to the NPC3 member, the
                    // analytics completion and guide point 42 all depend on the main window being
                    // found.
                    ToNextGuide(false);
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC3.ToString("G"));

                        TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide19.ToString("G"));

                        GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            gameServerProxy.SendRecordGuidePoint(42);
                        }
                    }

                }
                );
            }//234点击竞技场对象
            else if (guideProxy.topForceGuideStep.curSubGuideID == 234)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The collider enabled in step 233 is cleared before the hand pointer is shown for
                // the arena target.
                mGuideScreenCollider.SetActive(false);

                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    TopArenaMainWnd mainArenaWnd = this.Facade.RetrieveMediator(TopArenaMainWnd.NAME) as TopArenaMainWnd;
                    // The callback acts only if the arena main window is retrieved and reports
                    // IsOpen. Otherwise neither MSGArenaTarget nor ToNextGuide runs, and the
                    // sequence stays at 234.
                    if (mainArenaWnd != null && mainArenaWnd.IsOpen())
                    {
                        // MSGArenaTarget is called with a null argument on the window's component.
                        mainArenaWnd.mTopArenaMainWnd.MSGArenaTarget(null); ;
                        ToNextGuide();
                    }
                }
                );
               
            }//235打一波
            else if (guideProxy.topForceGuideStep.curSubGuideID == 235)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    TopPVPRivalWnd mTopPVPRivalWnd = this.Facade.RetrieveMediator(TopPVPRivalWnd.NAME) as TopPVPRivalWnd;
                    // Like 234, this step advances only when the rival window exists and is open,
                    // after GuideFight has been triggered on its component.
                    if (mTopPVPRivalWnd != null && mTopPVPRivalWnd.IsOpen())
                    {
                        mTopPVPRivalWnd.topPVPRivalWndWndComp.GuideFight();
                        ToNextGuide();
                    }
                }
               );
               



            }//236进入派编阵法
            else if (guideProxy.topForceGuideStep.curSubGuideID == 236)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    TopArenaBattleEmbattleWnd mTopArenaBattleEmbattleWnd = this.Facade.RetrieveMediator(TopArenaBattleEmbattleWnd.NAME) as TopArenaBattleEmbattleWnd;
                    // The embattle window must be retrieved and open. Only then are
                    // MSGEmbattle(null) and the advance performed.
                    if (mTopArenaBattleEmbattleWnd != null && mTopArenaBattleEmbattleWnd.IsOpen())
                    {
                        mTopArenaBattleEmbattleWnd.mTopArenaMainWnd.MSGEmbattle(null);
                        ToNextGuide();
                    }
                }
               );

            }//237结束语
            else if (guideProxy.topForceGuideStep.curSubGuideID == 237)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The final step clears the collider again and shows the tips at once, without a
                // delay.
                mGuideScreenCollider.SetActive(false);
                ShowBottomTips(subGuideStep, delegate
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);



            }

        }
    }

    #endregion

    #region 引导部分剧情相关方法

    /// <summary>
    /// 引导三国志
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    public void HandleGuideArmy(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles sub-steps 151 to 154. Here the middle click uses ClickMenuBtn, not the
        // second-menu helper.
        if (subGuideStep != null)
        {
            //151点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 151)
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    // This starts the Guide9 mission, which is completed in step 153's callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide9.ToString("G"));
                    
                    ShowBottomTips(subGuideStep, delegate
                    {
                        
                        ToNextGuide();

                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//152点击按钮
            else if (guideProxy.topForceGuideStep.curSubGuideID == 152)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // After 0.2 seconds ClickMenuBtn is simulated. The advance does not depend on
                // finding the main window.
                Game.GetTimeManager().TimeDelay(0.2f,()=>
                {
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.ClickMenuBtn();
                    }
                    ToNextGuide();
                
                });
               


            }//153台后队伍精灵
            else if (guideProxy.topForceGuideStep.curSubGuideID == 153)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    ToNextGuide(false);
                    // Unlike the sibling sequences, the collider is enabled before the mediator
                    // check, so it turns on even without a main window.
                    mGuideScreenCollider.SetActive(true);
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        guideProxy.guidePath = true;
                        mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC8.ToString("G"));
                    }

                    // The analytics completion and guide point 27 sit outside the null check, so
                    // they run whether or not the NPC8 walk happened.
                    TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide9.ToString("G"));


                        GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if(gameServerProxy!=null)
                        {
                            gameServerProxy.SendRecordGuidePoint(27);
                        }
                    
                }
                );
            }//154引导队伍对话
            else if (guideProxy.topForceGuideStep.curSubGuideID == 154)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Step 154 clears the collider immediately and shows the tips without a delay.
                mGuideScreenCollider.SetActive(false);
                ShowBottomTips(subGuideStep, delegate
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);
            }

        }
    }

    #endregion

    #region 引导部分剧情相关方法

    /// <summary>
    /// 引导神将试炼
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    public void HandleGuideTrial(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles sub-steps 221 to 224, following the same four-step shape as the official-rank
        // and star-fight sequences.
        if (subGuideStep != null)
        {
            //221引导点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 221)
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    // This starts the Guide15 mission, which is completed in step 223's callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide15.ToString("G"));

                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//222引导点击界面右下角王座
            else if (guideProxy.topForceGuideStep.curSubGuideID == 222)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // There is a 0.2 second delay before the second-menu click. ToNextGuide runs
                // regardless of the lookup.
                Game.GetTimeManager().TimeDelay(0.2f,()=>
                {
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.GuideClickMenu2Btn(false);
                    }

                    ToNextGuide();
                
                });
                

            }//223引导至将星封印(界面关闭)
            else if (guideProxy.topForceGuideStep.curSubGuideID == 223)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    ToNextGuide(false);
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        // The walk goes to the NPC4 member name. The collider and guidePath are
                        // set only when the main window exists.
                        mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC4.ToString("G"));

                        TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide15.ToString("G"));


                        GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            // Guide point 37 is recorded inside the main window check, so a
                            // missing window skips it.
                            gameServerProxy.SendRecordGuidePoint(37);
                        }
                    }

                }
                );
            }//224引导神将试炼界直接打第一波
            else if (guideProxy.topForceGuideStep.curSubGuideID == 224)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideScreenCollider.SetActive(false);
                // The collider is cleared immediately. The tips wait one second, as in the
                // star-fight sequence.
                Game.GetTimeManager().TimeDelay(1f,()=>
                {
                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                });
               

            }
        }
    }

    #endregion

    #region 引导ACPVE相关方法

    /// <summary>
    /// 引导ACPVE
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    public void HandleGuideACPVE(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles sub-steps 141 to 146. The analytics completion and server record come at step
        // 145, not at the NPC walk.
        if (subGuideStep != null)
        {
            //141引导点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 141)
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    // This starts the Guide12 mission, which is completed only in step 145's
                    // callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide12.ToString("G"));

                    ShowBottomTips(subGuideStep, delegate
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//142引导点击界面右下角活动
            else if (guideProxy.topForceGuideStep.curSubGuideID == 142)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // After 0.2 seconds the second-menu click is simulated. The sequence then advances
                // unconditionally.
                Game.GetTimeManager().TimeDelay(0.2f,()=>
                {
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.GuideClickMenu2Btn(false);
                    }

                    ToNextGuide();
                
                });
                

            }//143引导至活动界面
            else if (guideProxy.topForceGuideStep.curSubGuideID == 143)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    // The sequence advances first. The NPC11 walk follows only when the main
                    // window is found, and this step records no analytics or server point.
                    ToNextGuide(false);
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC11.ToString("G"));
                    }

                }
                );
            }//144引导至步战沙场
            else if (guideProxy.topForceGuideStep.curSubGuideID == 144)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Step 144 clears the collider set in 143 before showing the hand pointer on the
                // activity window.
                mGuideScreenCollider.SetActive(false);
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    ActivityWnd activityWnd = this.Facade.RetrieveMediator(ActivityWnd.NAME) as ActivityWnd;
                    if (activityWnd != null)
                    {
                        // GuideActivity is triggered only when the activity window is retrieved.
                        // The advance on the next line runs either way.
                        activityWnd.GuideActivity();
                    }
                    ToNextGuide();

                }
                );
            }//145进行第一个战役
            else if (guideProxy.topForceGuideStep.curSubGuideID == 145)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    ActivityWnd activityWnd = this.Facade.RetrieveMediator(ActivityWnd.NAME) as ActivityWnd;
                    if (activityWnd != null)
                    {
                        // GuideActivityFight is the only call guarded here. ToNextGuide, the
                        // Guide12 completion and guide point 26 run even if the activity window is
                        // missing.
                        activityWnd.GuideActivityFight();
                       
                    }
                    ToNextGuide();
                    TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide12.ToString("G"));
                       

                    GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if(gameServerProxy!=null)
                    {
                        gameServerProxy.SendRecordGuidePoint(26);
                    }
                }
                );

            }//146解释说明
            else if (guideProxy.topForceGuideStep.curSubGuideID == 146)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The closing step of this sequence shows tips without a delay and does not touch
                // the collider.
                ShowBottomTips(subGuideStep, delegate
                {
                    ToNextGuide();      
                }, subGuideStep.ShowBG == 1 ? true : false);
             }
        }
    }
    #endregion

    #region 引导招募
    /// <summary>
    /// 引导招募武将
    /// </summary>
    /// <param name="guideProxy"></param>
    /// <param name="subGuideStep"></param>
    private void HandleGuideRecruit(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // This method is private, unlike the other handlers. It covers sub-steps 21 to 24, and
        // step 24 finishes the sequence without user input.
        if (subGuideStep != null)
        {
            //21引导点击屏幕
            if (guideProxy.topForceGuideStep.curSubGuideID == 21)
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    // This starts the Guide1 mission, which is completed in step 24.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.Guide1.ToString("G"));
                    ShowBottomTips(subGuideStep, delegate 
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                }

            }//22引导至窨波亭
            else if (guideProxy.topForceGuideStep.curSubGuideID == 22)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                {
                    // The sequence advances before the lookup. The collider, guidePath and the
                    // NPC5 walk happen only if the main window exists.
                    ToNextGuide(false);
                    MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC5.ToString("G"));
                    }

                }
                );

            }//23点击窨波亭按钮
            else if (guideProxy.topForceGuideStep.curSubGuideID == 23)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Here the 0.3 second delay wraps both the collider clearing and the hand pointer
                // setup, instead of clearing the collider immediately.
                Game.GetTimeManager().TimeDelay(0.3f, () =>
                {
                    mGuideScreenCollider.SetActive(false);
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, delegate
                    {
                        HeroRecruitWnd mHeroRecruitWnd = this.Facade.RetrieveMediator(HeroRecruitWnd.NAME) as HeroRecruitWnd;
                        // The open check goes through the UI manager, not the retrieved mediator.
                        // This callback does not call ToNextGuide; it only triggers RecruitGuide
                        // on the recruit window's component.
                        if (Game.GetUIManager().IsWndOpen(HeroRecruitWnd.NAME))
                        {
                            mHeroRecruitWnd.heroRecruitWndComp.RecruitGuide();
                        }
                       
                    }
                   );
                });
                


            }//24招募完成
            else if (guideProxy.topForceGuideStep.curSubGuideID == 24)
            {

                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Step 24 runs straight through with no delay or click: it advances, calls
                // ReadyForGuide, then completes the analytics mission and records the server
                // point.
                ToNextGuide();
                guideProxy.ReadyForGuide();

                TDGAMission.OnCompleted(GuideStep.EnumKeys.Guide1.ToString("G"));
                   

                GameServerProxy gameServerProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if(gameServerProxy!=null)
                {
                    // Guide point 5 is recorded only when the server proxy is retrieved. A missing
                    // proxy still leaves the sequence advanced.
                    gameServerProxy.SendRecordGuidePoint(5);
                }
               
            }
        }
    }
    #endregion
}
