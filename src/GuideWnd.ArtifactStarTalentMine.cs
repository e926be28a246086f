/*
 * Runs five scripted tutorial sequences: artifact star, talent, grain plunder, gem plunder and
 * camp grain. Each one switches on the guide proxy's current sub-step ID. A step that acts first
 * stores that ID in lastSubGuideID, then shows either a bottom tip or a pointing hand whose
 * callback does the real UI action (opening a window, picking a tab, unlocking a mine) and calls
 * ToNextGuide. Later steps look up, through the Facade, the windows that earlier steps opened, and
 * several advance only when that window is open. Timer delays give windows time to appear, and a
 * late step in each sequence sends the completion tracking call and a guide point to the server.
 */
using UnityEngine;

using SanGuo.DB;

/// <summary>
/// 引导界面
/// </summary>
public partial class GuideWnd : BaseWnd
{
    /// <summary>
    /// 神兵星级奖励引导
    /// </summary>
    void HandleArtifactStar (GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // A null sub-step makes the whole handler do nothing, so no tip appears and the guide
        // cannot advance from this call.
        if (subGuideStep != null)
        {
            // 为保证顺序性，必须有先后顺序
            switch (guideProxy.topForceGuideStep.curSubGuideID)
            {
                // 神兵
                case 411:
                    // Stores the sub-step now on screen; almost every case below begins with the
                    // same assignment before it shows anything.
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // Stays true through the artifact sequence and is cleared only when the
                    // closing tip of step 417 is dismissed.
                    GuideProxy.inHeroGuide = true;
                    // ClearAllWnd runs before the first tip, so the sequence starts without other
                    // windows; step 412 then looks for MainSceneWnd.
                    ClearAllWnd();
                    // The "G" format turns the enum member into its name, which keys the tracking
                    // mission; the matching OnCompleted call is made in step 416.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.ARTIFACTSTAR.ToString("G"));
                    // The guide advances only from the tip's callback. The background flag is true
                    // only when ShowBG is exactly 1; any other value turns it off.
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
                case 412:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // The hand is activated before SetSubGuideStep configures it. The callback
                    // passed in carries this step's action and the advance.
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                        if (mainSceneWnd != null)
                        {
                            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                            // The index returned for MAIN_HERO_UID is passed to AllHeroWnd as its
                            // string argument. Step 413 gets the same index again to place the
                            // hand.
                            int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                            Game.GetAudioManager().PlayUIAudio();

                            // heroProxy was already dereferenced on the line above, so this null
                            // check only guards the request for the hero list.
                            if (heroProxy != null)
                                heroProxy.SendReqHeroList();

                            Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, index + "", EUILayer.MaxLayer);
                        }
                        // ToNextGuide runs even when MainSceneWnd is missing, so the guide
                        // advances without the hero list opening; step 413 then finds AllHeroWnd
                        // closed and shows nothing.
                        ToNextGuide();
                    });
                    break;
                case 413:
                    // If the hero list is not open, the case breaks without storing the ID or
                    // showing the hand. The guide stays on this step until the handler is called
                    // again.
                    if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME) == false)
                    {
                        break;
                    }
                    else
                    {
                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                        mGuideHandTips.SetActive(true);
                        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                        // Places the hand over the main hero's cell, six cells per row, 120 units
                        // apart across and 170 down per row. Index 8 gives x = -300 + 2*120 = -60
                        // and y = 170 - 1*170 = 0, so "-60,0,200,200". Integer division keeps
                        // indices 0 to 5 on the row at y = 170.
                        subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + (index % 6) * 120, 170 - index / 6 * 170);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                        {
                            AllHeroWnd allHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                            // The mediator is looked up again when the hand's callback fires, not
                            // captured when the step starts.
                            allHeroWnd.mAllHero.GuideHero();
                            ToNextGuide();
                        });
                    }
                    break;
                case 414:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        // The tab is selected and the guide advanced only when the hero scene is
                        // open and its main hero panel is active. Otherwise the callback returns
                        // and the guide stays on step 414.
                        if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                        {
                            // Steps 415 and 416 read heroArtifactWnd from this same component.
                            heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Artifact);
                            ToNextGuide();
                        }
                    });
                    break;
                case 415:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    HeroSceneWnd heroScene = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    // When the hero scene is closed, nothing is shown and the guide does not
                    // advance, although lastSubGuideID already holds this step.
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                    {
                        // With no WEAPON entry in equipDic the step is skipped and the guide
                        // advances at once. With one, the hand is shown first and the advance
                        // waits for its callback.
                        if (heroScene.mHeroSceneWndComp.heroArtifactWnd.equipDic.ContainsKey((int)HeroArtifactWnd.EnumArtifactType.WEAPON))
                        {
                            // 第一个
                            mGuideHandTips.SetActive(true);
                            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                            {
                                // The handler is given a new GameObject whose name is the decimal
                                // value of WEAPON (format "D"), not an existing control.
                                heroScene.mHeroSceneWndComp.heroArtifactWnd.MSGOpenArtifactMainWnd(new GameObject(HeroArtifactWnd.EnumArtifactType.WEAPON.ToString("D")));
                                ToNextGuide();
                            });
                        }
                        else
                        {
                            ToNextGuide();
                        }
                    }
                    break;
                case 416:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    HeroSceneWnd aHeroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                    {
                        if (aHeroSceneWnd.mHeroSceneWndComp.heroArtifactWnd.equipDic.ContainsKey((int)HeroArtifactWnd.EnumArtifactType.WEAPON))
                        {
                            // Waits half a second before looking up HeroArtifactWnd. If that
                            // mediator is still missing when the delay fires, no hand is shown and
                            // the guide does not advance.
                            Game.GetTimeManager().TimeDelay(0.5f, () =>
                            {
                                HeroArtifactWnd heroArtifactWnd = Facade.RetrieveMediator(HeroArtifactWnd.NAME) as HeroArtifactWnd;
                                if (heroArtifactWnd != null)
                                {
                                    mGuideHandTips.SetActive(true);
                                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                                    {
                                        // MSGStarWnd receives null as its argument; the guide
                                        // advances right after it.
                                        heroArtifactWnd.mAtrifacrWnd.mainWnd.MSGStarWnd(null);
                                        ToNextGuide();
                                    });
                                }
                            });
                        }
                        else
                        {
                            ToNextGuide();
                        }
                    }

                    // These calls run every time step 416 is handled, outside the delay and
                    // whether or not the hero scene is open. Completion is therefore reported
                    // before the star panel opens.
                    TDGAMission.OnCompleted(GuideStep.EnumKeys.ARTIFACTSTAR.ToString("G"));

                    GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    // The guide point is sent only when GameServerProxy is registered; otherwise
                    // it is skipped with no error.
                    if (gameServerProxy != null)
                        gameServerProxy.SendRecordGuidePoint(44);

                    break;
                case 417:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // Closing step: dismissing the tip advances, readies the proxy for the next
                    // guide and broadcasts GUIDE_STEP_CHANGED, and only then clears inHeroGuide.
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();

                        guideProxy.ReadyForGuide();
                        SendNotification(GUIDE_STEP_CHANGED);
                        GuideProxy.inHeroGuide = false;
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
            }
        }
    }


    /// <summary>
    /// 天赋引导
    /// </summary>
    void HandleGuideTalent(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Steps 271 to 274 follow the same path as 411 to 414 but end on the Talent tab. A null
        // sub-step again means nothing happens.
        if (subGuideStep != null)
        {
            // 为保证顺序性，必须有先后顺序
            switch (guideProxy.topForceGuideStep.curSubGuideID)
            {
                // 武将
                case 271:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    GuideProxy.inHeroGuide = true;
                    ClearAllWnd();
                    // Tracking for TALENT begins here and completes in step 276's callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.TALENT.ToString("G"));
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
                case 272:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                        if (mainSceneWnd != null)
                        {
                            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                            // As in step 412, the hero list opens at the main hero's index, and
                            // the guide advances even when MainSceneWnd is absent.
                            int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                            Game.GetAudioManager().PlayUIAudio();

                            if (heroProxy != null)
                                heroProxy.SendReqHeroList();

                            Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, index + "", EUILayer.MaxLayer);
                        }
                        ToNextGuide();
                    });
                    break;
                case 273:
                    // Same guard as step 413: with the hero list closed, nothing is recorded or
                    // shown.
                    if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME) == false)
                    {
                        break;
                    }
                    else
                    {
                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                        mGuideHandTips.SetActive(true);
                        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                        // Same six-per-row placement as step 273's artifact twin; index 0 gives
                        // "-300,170,200,200", the first cell of the top row.
                        subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + (index % 6) * 120, 170 - index / 6 * 170);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                        {
                            AllHeroWnd allHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                            allHeroWnd.mAllHero.GuideHero();
                            ToNextGuide();
                        });
                    }
                    break;
                case 274:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        // Advances only from the main hero panel of an open hero scene, after
                        // switching to the Talent tab.
                        if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                        {
                            heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Talent);
                            ToNextGuide();
                        }
                    });
                    break;
                case 275:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // A bottom tip with no window action; dismissing it just advances.
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
                case 276:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        // HeroSceneWnd is not null-checked here; this step relies on the hero
                        // scene opened in step 274.
                        HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        heroSceneWnd.mHeroSceneWndComp.heroTalentWnd.MSGTalent(null);    // 点击打开天赋界面

                        // Unlike the artifact sequence, completion tracking and the guide point
                        // are sent inside the callback, so they happen only after the talent panel
                        // is opened.
                        TDGAMission.OnCompleted(GuideStep.EnumKeys.TALENT.ToString("G"));

                        GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                            gameServerProxy.SendRecordGuidePoint(39);

                        ToNextGuide();
                        // inHeroGuide is cleared here, one step before the closing tip, whereas
                        // the artifact sequence clears it in its last step.
                        GuideProxy.inHeroGuide = false;
                    });
                    break;
                case 277:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ShowBottomTips(subGuideStep, () =>
                    {
                        // Advances, readies the proxy and broadcasts GUIDE_STEP_CHANGED, in that
                        // order.
                        ToNextGuide();
                        guideProxy.ReadyForGuide();
                        SendNotification(GUIDE_STEP_CHANGED);
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
            }
        }
    }

    /// <summary>
    /// 抢粮引导
    /// </summary>
    void HandleGuideMine(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Opens the mine view and then unlocks, harvests and clicks the WELLS mine. Unlike the
        // hero sequences, it neither clears windows nor sets inHeroGuide.
        if (subGuideStep != null)
        {
            // 为保证顺序性，必须有先后顺序
            switch (guideProxy.topForceGuideStep.curSubGuideID)
            {
                case 181:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // Tracking for PLUNDERMINE begins here and completes in step 185 after the
                    // click.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.PLUNDERMINE.ToString("G"));
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
                case 182:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd; // 隐藏其他界面
                    // ClickMenuInterior runs at once, before the hand is shown. The hand's
                    // callback later reuses the same mainSceneWnd reference.
                    if (mainSceneWnd != null)
                        mainSceneWnd.ClickMenuInterior();

                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        // OpenMine runs 0.2 seconds after the callback fires, and the guide
                        // advances only when that delay ends.
                        Game.GetTimeManager().TimeDelay(0.2f, () =>
                        {
                            mainSceneWnd.OpenMine(null);
                            ToNextGuide();
                        });
                    });
                    break;
                case 183:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    Game.GetTimeManager().TimeDelay(1.0f, () =>     // 根据策划要求延时1秒
                    {
                        // The hand is activated inside the delayed callback, so no hand is visible
                        // during that second.
                        mGuideHandTips.SetActive(true);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                        {
                            CampResWnd campResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                            // If CampResWnd is not registered when the callback fires, the unlock
                            // is skipped and the guide stays on step 183.
                            if (campResWnd != null)
                            {
                                // The mine type is passed as the int value of the server enum.
                                // Steps 184 and 185 pass the same WELLS value, so all three act on
                                // one mine.
                                campResWnd.mCampResWndCmp.NewHandUnlock((int)MineProxy.EnumServerMineType.WELLS);
                                ToNextGuide();
                            }
                        });
                    });
                    break;
                case 184:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        CampResWnd campResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                        if (campResWnd != null)
                        {
                            // Harvest uses the same guard: without CampResWnd the callback does
                            // nothing and the guide does not advance.
                            campResWnd.mCampResWndCmp.NewHandHarvest((int)MineProxy.EnumServerMineType.WELLS);
                            ToNextGuide();
                        }
                    });
                    break;
                case 185:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        CampResWnd campResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                        if (campResWnd != null)
                        {
                            campResWnd.mCampResWndCmp.NewHandClick((int)MineProxy.EnumServerMineType.WELLS);

                            // Completion and the guide point are sent only when CampResWnd was
                            // found, after the click and before the advance.
                            TDGAMission.OnCompleted(GuideStep.EnumKeys.PLUNDERMINE.ToString("G"));

                            GameServerProxy pGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                            if (pGameServerProxy != null)
                                pGameServerProxy.SendRecordGuidePoint(30);

                            ToNextGuide();
                        }
                    });
                    break;
            }
        }
    }

    /// <summary>
    /// 抢宝石引导
    /// </summary>
    void HandleGuideMineGem(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Runs the same flow as the grain plunder guide with SHARDS in place of WELLS and no click
        // step. Completion is reported at harvest in step 404, and a closing tip follows in step
        // 405.
        if (subGuideStep != null)
        {
            // 为保证顺序性，必须有先后顺序
            switch (guideProxy.topForceGuideStep.curSubGuideID)
            {
                case 401:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // Tracking for GEMMINE starts here and completes inside step 404's callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.GEMMINE.ToString("G"));
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
                case 402:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd; // 隐藏其他界面
                    if (mainSceneWnd != null)
                        mainSceneWnd.ClickMenuInterior();

                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        Game.GetTimeManager().TimeDelay(0.2f, () =>
                        {
                            mainSceneWnd.OpenMine(null);
                            ToNextGuide();
                        });
                    });
                    break;
                case 403:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // The hand appears only after this delay, inside the timer callback.
                    Game.GetTimeManager().TimeDelay(1.0f, () =>     // 根据策划要求延时1秒
                    {
                        mGuideHandTips.SetActive(true);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                        {
                            CampResWnd campResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                            if (campResWnd != null)
                            {
                                // SHARDS is used for both unlock and harvest, so both steps act on
                                // the same mine.
                                campResWnd.mCampResWndCmp.NewHandUnlock((int)MineProxy.EnumServerMineType.SHARDS);
                                ToNextGuide();
                            }
                        });
                    });
                    break;
                case 404:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        CampResWnd campResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                        if (campResWnd != null)
                        {
                            campResWnd.mCampResWndCmp.NewHandHarvest((int)MineProxy.EnumServerMineType.SHARDS);

                            // Completion is reported only if CampResWnd exists when the harvest
                            // callback fires.
                            TDGAMission.OnCompleted(GuideStep.EnumKeys.GEMMINE.ToString("G"));

                            GameServerProxy pGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                            if (pGameServerProxy != null)
                                pGameServerProxy.SendRecordGuidePoint(43);

                            ToNextGuide();
                        }
                    });
                    break;
                case 405:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // Closing tip; unlike the hero sequences it does not call ReadyForGuide or
                    // broadcast GUIDE_STEP_CHANGED.
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
            }
        }
    }

    /// <summary>
    /// 粮仓引导
    /// </summary>
    void HandleGuideCampGrain(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Guides the player from the main menu to the camp grain scene. Step 194 checks the
        // player's campID and skips the scene entry when it is 0.
        if (subGuideStep != null)
        {
            // 为保证顺序性，必须有先后顺序
            switch (guideProxy.topForceGuideStep.curSubGuideID)
            {
                case 191:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // Tracking for CAMPGRAIN starts here and completes inside step 194's delayed
                    // callback.
                    TDGAMission.OnBegin(GuideStep.EnumKeys.CAMPGRAIN.ToString("G"));
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide();
                    }, subGuideStep.ShowBG == 1 ? true : false);
                    break;
                case 192:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // No tip is shown. After 0.2 seconds the menu button is clicked and the guide
                    // advances by itself.
                    Game.GetTimeManager().TimeDelay(0.2f, () =>
                    {
                        MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd; // 隐藏其他界面
                        if (mainSceneWnd != null)
                            mainSceneWnd.ClickMenuBtn();

                        // Advances even when MainSceneWnd is missing, because only ClickMenuBtn
                        // sits inside the null check.
                        ToNextGuide();
                    });
                    break;
                case 193:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        // 进入阵营战场景
                        ToNextGuide(false);
                        // ToNextGuide(false) has already run above. mGuideScreenCollider and
                        // guideProxy.guidePath are set before ClickMenuSpr receives the NPC7
                        // member name; step 194 hides the collider again.
                        MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                        if (mainSceneWnd != null)
                        {
                            mGuideScreenCollider.SetActive(true);
                            guideProxy.guidePath = true;
                            mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC7.ToString("G"));
                        }
                    });
                    break;
                case 194:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // Hides the collider raised in step 193 at once, before the 0.3 second delay
                    // starts.
                    mGuideScreenCollider.SetActive(false);
                    Game.GetTimeManager().TimeDelay(0.3f, () =>
                    {
                        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        // 未加入国家 不进入阵营战场景
                        if (playerProxy.playerBaseInfo.campID == 0)
                        {
                            ToNextGuide();
                        }
                        else
                        {
                            // When the player has a camp, the callback starts the scene-loading
                            // fade-in and then calls ToNextGuide straight away, rather than from
                            // the fade-in callback.
                            mGuideHandTips.SetActive(true);
                            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                            {
                                Facade.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(() =>
                                    {
                                        // Entering CampGrainScene is deferred to the fade-in end
                                        // callback passed with the notification.
                                        CampGrainScene sCampScene = Game.GetScenesManager().GetCampGrainScene();
                                        sCampScene.EnterScene(CampGrainScene.NAME);
                                    }
                                ));
                                ToNextGuide();
                            });
                        }

                        // Completion and the guide point are sent in both branches, after the
                        // campID check, inside the 0.3 second callback.
                        TDGAMission.OnCompleted(GuideStep.EnumKeys.CAMPGRAIN.ToString("G"));

                        GameServerProxy pGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (pGameServerProxy != null)
                            pGameServerProxy.SendRecordGuidePoint(32);
                    });
                    break;
                case 195:
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // The closing tip appears only one second after this step starts; dismissing
                    // it advances the guide.
                    Game.GetTimeManager().TimeDelay(1.0f, () =>
                    {
                        ShowBottomTips(subGuideStep, () =>
                        {
                            ToNextGuide();
                        }, subGuideStep.ShowBG == 1 ? true : false);
                    });
                    break;
            }
        }
    }

}
