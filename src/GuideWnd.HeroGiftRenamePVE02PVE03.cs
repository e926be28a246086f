/*
 * Walks the player through scripted tutorial sequences: collecting an active gift, unlocking
 * relics, renaming, upgrading a hero, opening hero equipment, and two PVE runs that open a
 * chapter, pick a scene and start a battle. Each handler reads
 * guideProxy.topForceGuideStep.curSubGuideID and branches on it. Most branches store that ID in
 * lastSubGuideID, then show either a bottom text tip or a pointing hand whose callback performs
 * the step's action and calls ToNextGuide. The first sub-step of a sequence reports
 * TDGAMission.OnBegin, and the finishing one reports OnCompleted and calls SendRecordGuidePoint on
 * GameServerProxy.
 */
using UnityEngine;
using System.Security.Cryptography;
using SanGuo.DB;
public partial class GuideWnd : BaseWnd
{
    //*********************************************************************
    /// <summary>
    /// 隐藏奖励
    /// </summary>
    /// <param name="guideProxy">GuideProxy</param>
    /// <param name="subGuideStep">SubGuideStep</param>
    void HandleGuideActiveGift(GuideProxy guideProxy,GuideSubStep subGuideStep)
    {
        // A null step gives nothing to show, so the handler returns at once and lastSubGuideID
        // keeps its previous value.
        if (subGuideStep == null)
            return;

        //***
        //页签按钮引导
        //***

        //1
        if (guideProxy.topForceGuideStep.curSubGuideID == 251)
        {
            // This handler matches literal IDs 251 to 254 instead of GUIDEDEFINE constants. Each
            // branch first records the ID it is handling in lastSubGuideID.
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // The GUIDEDEFINE value is cast to GuideStep.EnumKeys and formatted with G. That gives
            // the enum member name, or the number itself if no member has that value. The same key
            // string is passed to OnCompleted when the sequence finishes, so the two calls pair
            // up.
            TDGAMission.OnBegin(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEPLAYACTIVEGITF).ToString("G"));
            // ShowBottomTips takes the step, a callback and a background flag. ShowBG equal to 1
            // turns the background on, and any other value, including 0, turns it off. The
            // callback here does nothing but advance the guide.
            ShowBottomTips(subGuideStep, () =>
            {              
                 ToNextGuide(true);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //2
        else if (guideProxy.topForceGuideStep.curSubGuideID == 252)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // The hand overlay is activated before SetSubGuideStep configures it. The callback
            // passed to SetSubGuideStep performs the step's action itself, here opening
            // PlayerActiveGiftWnd on the top layer.
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    Game.GetUIManager().OpenWnd(PlayerActiveGiftWnd.NAME, true, true, true, EUILayer.MaxLayer);
                }

                // The gift window opens only when the MainSceneWnd mediator is registered, but
                // this advance is unconditional, so the guide moves on even if nothing opened.
                ToNextGuide(true);
            });
        }
        //3
        else if (guideProxy.topForceGuideStep.curSubGuideID == 253)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                PlayerActiveGiftWnd playerActiveGiftWnd = Facade.RetrieveMediator(PlayerActiveGiftWnd.NAME) as PlayerActiveGiftWnd;
                // OnClickgetReward, the completion report and the guide point all run only when
                // PlayerActiveGiftWnd is registered as a mediator. The ToNextGuide call after the
                // block runs either way.
                if (playerActiveGiftWnd != null)
                {
                    playerActiveGiftWnd.OnClickgetReward();


                    TDGAMission.OnCompleted(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEPLAYACTIVEGITF).ToString("G"));
                    GameServerProxy serverPro = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (serverPro != null)
                    {
                        // Each sequence in this document passes its own fixed value to
                        // SendRecordGuidePoint. If the GameServerProxy lookup fails, nothing is
                        // sent, but the guide still advances.
                        serverPro.SendRecordGuidePoint(18);
                    }
                }
                ToNextGuide(true);
            });
        }
        //4
        else if (guideProxy.topForceGuideStep.curSubGuideID == 254)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            ShowBottomTips(subGuideStep, () =>
            {
                // This is the closing step of the sequence: after advancing, it calls
                // ReadyForGuide on the proxy and posts MAINPVEUIWND_PLAYGUIDE. The relics and
                // rename sequences end with the same three calls in the same order.
                ToNextGuide(true);
                guideProxy.ReadyForGuide();
                SendNotification(NotifyDefine.MAINPVEUIWND_PLAYGUIDE);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
    }
    //*********************************************************************
    /// <summary>
    /// 神器引导
    /// </summary>
    /// <param name="guideProxy">GuideProxy</param>
    /// <param name="subGuideStep">SubGuideStep</param>
    void HandleGuideShenQi(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
            return;

        //console–labal=父对象=页签（点击主页右上角“***”图标）
        if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDESHENQI_SUB_281)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // This starts the relics sequence. Its sub-steps use GUIDEDEFINE.GUIDESHENQI_SUB_281
            // to 284, and the begin and completion reports share the GUIDESHENQI key string.
            TDGAMission.OnBegin(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDESHENQI).ToString("G"));
            ShowBottomTips(subGuideStep, () =>
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    // The tip's callback calls MainSceneWnd.ClickMenuInterior. That call is
                    // skipped when MainSceneWnd is not registered, but the guide advances
                    // regardless.
                    mainSceneWnd.ClickMenuInterior();
                }

                ToNextGuide(true);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDESHENQI_SUB_282)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    // This mirrors a manual open of RelicsWnd. It plays the UI click sound, sends
                    // the relics info request through the static RelicsProxy.SendReqRelicsInfo,
                    // and then opens the window. The request goes out before OpenWnd is called.
                    Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                    RelicsProxy.SendReqRelicsInfo();
                    Game.GetUIManager().OpenWnd(RelicsWnd.NAME, true, true, true, EUILayer.MaxLayer);
                }

                ToNextGuide(true);
            });
        }
        //完成引导神器系统
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDESHENQI_SUB_283)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // This is an intermediate text tip with no action of its own. Its background follows
            // ShowBG.
            ShowBottomTips(subGuideStep, () =>
            {             
                ToNextGuide(true);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //完成引导，解锁神器
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDESHENQI_SUB_284)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            //请求解锁神器
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                RelicsWnd relicsWnd = Facade.RetrieveMediator(RelicsWnd.NAME) as RelicsWnd;
                if (relicsWnd != null)
                {
                    // MSGUnLock is called with a null argument, the same form used for the other
                    // message handlers invoked from guide callbacks in this document.
                    relicsWnd.mRelicsCpm.MSGUnLock(null);

                    TDGAMission.OnCompleted(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDESHENQI).ToString("G"));
                    GameServerProxy serverPro = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (serverPro != null)
                    {
                        serverPro.SendRecordGuidePoint(40);
                    }

                    // The advance, ReadyForGuide and the notification all sit inside the relicsWnd
                    // check. If RelicsWnd is not registered, the tap does nothing and this
                    // callback does not move the guide on.
                    ToNextGuide(true);
                    guideProxy.ReadyForGuide();
                    SendNotification(NotifyDefine.MAINPVEUIWND_PLAYGUIDE);
                }

            });
        }
    }
    //*********************************************************************
    /// <summary>
    /// 玩家改名引导
    /// </summary>
    /// <param name="guideProxy">GuideProxy</param>
    /// <param name="subGuideStep">SubGuideStep</param>
    void HandleGuideReName(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
            return;

        if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDERENAME_SUB_1)
        {
            // The first rename sub-step shows no tip or hand; it opens ChangeNameWnd directly. It
            // does so only while MainSceneWnd is open, and the early return leaves lastSubGuideID
            // untouched.
            if (!Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                return;

            // The branch also returns when ChangeNameWnd is already open and no longer opening, so
            // the window is not opened twice. While IsWndOpening is still true, this check does
            // not return.
            if (Game.GetUIManager().IsWndOpen(ChangeNameWnd.NAME) && !Game.GetUIManager().IsWndOpening(ChangeNameWnd.NAME))
                return;

            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            Game.GetUIManager().OpenWnd(ChangeNameWnd.NAME, true, true, true, EUILayer.MaxLayer);

            // Begin and completion are reported back to back here. This branch does not call
            // ToNextGuide, unlike sub-steps 2 and 3.
            TDGAMission.OnBegin(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDERENAME).ToString("G"));
            TDGAMission.OnCompleted(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDERENAME).ToString("G"));

            GameServerProxy serverPro = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (serverPro != null)
            {
                serverPro.SendRecordGuidePoint(3);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDERENAME_SUB_2)
        {
            // This is a plain text tip whose callback only advances. Sub-step 3 then closes the
            // sequence with the ReadyForGuide and MAINPVEUIWND_PLAYGUIDE ending.
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            //背景
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide(true);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDERENAME_SUB_3)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide(true);
                guideProxy.ReadyForGuide();
                SendNotification(NotifyDefine.MAINPVEUIWND_PLAYGUIDE);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
    }
    //*********************************************************************
    /// <summary>
    /// 武将升级引导
    /// </summary>
    /// <param name="guideProxy">GuideProxy</param>
    /// <param name="subGuideStep">SubGuideStep</param>
    void HandleGuideHeroLevel(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
            return;
        //123文本背景
        if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEHEROLEVEL_SUB_171)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // GuideProxy.inHeroGuide is a static flag. It is set here at the start of the hero
            // level sequence and cleared in the callback of sub-step 176. The equipment sequence
            // sets it and clears it the same way, at 391 and 395.
            GuideProxy.inHeroGuide = true;
            // ClearAllWnd is called before the first tip and before TDGAMission.OnBegin, in the
            // same position as in the equipment and both PVE sequences.
            ClearAllWnd();
            TDGAMission.OnBegin(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEHEROLEVEL).ToString("G"));
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide(true);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //打开武将栏：请求武将列表
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEHEROLEVEL_SUB_172)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    //设置武将界面要滚动到的index
                    int curIndex = heroProxy.SetHeroIndex(GameConst.GUIDE_HERO_NEWID);

                    Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                    if (heroProxy != null)
                    {
                        heroProxy.SendReqHeroList();
                    }

                    // The expression curIndex + "" converts the index to a string, which OpenWnd
                    // passes to AllHeroWnd. The hero list request is sent just before the window
                    // opens.
                    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, curIndex + "", EUILayer.MaxLayer);
                }

                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEHEROLEVEL_SUB_173)
        {
            // This step waits for AllHeroWnd. If the window is not open yet, the branch returns
            // without recording lastSubGuideID or showing the hand.
            if (!Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                return;

            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            //设置武将界面要滚动到的index
            int curIndex = heroProxy.SetHeroIndex(GameConst.GUIDE_HERO_NEWID);
            // The hand rectangle is rebuilt from the index, at six slots per row: x = -300 +
            // column*120, y = 170 - row*170 (row uses integer division), and the size is fixed at
            // 200 by 200. For curIndex 8, column 8 % 6 = 2 gives x = -60, and row 8 / 6 = 1 gives
            // y = 0, so the string is -60,0,200,200. The HandPosAndSize field on the passed step
            // is overwritten before SetSubGuideStep reads it.
            subGuideStep.HandPosAndSize = (-300 + (curIndex % 6 * 120)) + "," + (170 - (curIndex / 6 * 170)) + ",200,200";
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                AllHeroWnd allHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                allHeroWnd.mAllHero.GuideHero();

                // The advance follows GuideHero on the AllHero component, called in the same
                // callback.
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEHEROLEVEL_SUB_174)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                HeroSceneWnd heroWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                // The upgrade message fires, and the guide advances, only when HeroSceneWnd is
                // open and its mainHeroWnd object is active. Otherwise the tap has no effect and
                // this callback does not advance.
                if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                {
                    heroWnd.mHeroSceneWndComp.currentHeroInfo.MSGHeroUpgrade(null);

                    ToNextGuide(true);
                }

            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEHEROLEVEL_SUB_175)
        {
            //界面升级
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd != null)
                {
                    // HeroLevelUpMax receives null. The completion report and guide point are sent
                    // after ToNextGuide, and all of it happens only when HeroSceneWnd is open and
                    // registered.
                    heroSceneWnd.mHeroSceneWndComp.currentHeroInfo.heroUpgradeLevelWnd.HeroLevelUpMax(null);

                    ToNextGuide(true);

                    TDGAMission.OnCompleted(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEHEROLEVEL).ToString("G"));
                    GameServerProxy serverPro = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (serverPro != null)
                    {
                        serverPro.SendRecordGuidePoint(11);
                    }
                }
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEHEROLEVEL_SUB_176)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // The closing tip always shows its background, ignoring ShowBG. The callback clears
            // inHeroGuide after advancing.
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide(true);
                GuideProxy.inHeroGuide = false;
            }, true);
        }
    }
    //*********************************************************************
    /// <summary>
    /// 武将装备引导
    /// </summary>
    /// <param name="guideProxy">GuideProxy</param>
    /// <param name="subGuideStep">SubGuideStep</param>
    void HandleGuideArms(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
            return;

        if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEARMS_SUB_391)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // Sub-steps 391 to 393 repeat hero level steps 171 to 173: the same window opening,
            // hero index and hand placement. The two sequences differ from 394 on, where
            // MSGArmsBtn is called instead of the upgrade.
            GuideProxy.inHeroGuide = true;
            ClearAllWnd();
            TDGAMission.OnBegin(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEARMS).ToString("G"));
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide(true);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEARMS_SUB_392)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    //设置武将界面要滚动到的index
                    int curIndex = heroProxy.SetHeroIndex(GameConst.GUIDE_HERO_NEWID);

                    Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                    if (heroProxy != null)
                    {
                        heroProxy.SendReqHeroList();
                    }

                    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, curIndex + "", EUILayer.MaxLayer);
                }

                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEARMS_SUB_393)
        {
            if (!Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                return;
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            //设置武将界面要滚动到的index
            int curIndex = heroProxy.SetHeroIndex(GameConst.GUIDE_HERO_NEWID);
            // This uses the same six-per-row hand formula as sub-step 173. For example, curIndex 0
            // gives column 0 and row 0, so the string is -300,170,200,200.
            subGuideStep.HandPosAndSize = (-300 + (curIndex % 6 * 120)) + "," + (170 - (curIndex / 6 * 170)) + ",200,200";
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                AllHeroWnd allHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                allHeroWnd.mAllHero.GuideHero();

                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEARMS_SUB_394)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                HeroSceneWnd heroWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                // As in 174, the callback acts and advances only when HeroSceneWnd is open with
                // mainHeroWnd active.
                if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                {
                    heroWnd.mHeroSceneWndComp.currentHeroInfo.MSGArmsBtn(null);
                    ToNextGuide(true);
                }
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEARMS_SUB_395)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            ShowBottomTips(subGuideStep, () =>
            {
                // In this sequence, the completion report and guide point are sent from the
                // closing tip's callback, before the advance, instead of from a hand step. The
                // tip's background is always on.
                TDGAMission.OnCompleted(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEARMS).ToString("G"));
                GameServerProxy serverPro = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (serverPro != null)
                {
                    serverPro.SendRecordGuidePoint(41);
                }

                ToNextGuide(true);
                GuideProxy.inHeroGuide = false;

            }, true);
        }
    }
    //*********************************************************************
    /// <summary>
    /// PVE选择地图引导
    /// </summary>
    /// <param name="guideProxy">GuideProxy</param>
    /// <param name="subGuideStep">SubGuideStep</param>
    void HandleGuidePVE02(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
            return;

        if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_31)
        {
            // The first PVE map step acts only once MainScene is loaded and MainSceneWnd is open.
            // Otherwise nothing is recorded or shown on this call.
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                ClearAllWnd();
                //打开的时候发送。。。
                TDGAMission.OnBegin(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEPVE02).ToString("G"));
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_32)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // This sub-step shows no tip or hand. After a 0.2 second TimeDelay,
            // GuideClickMenu2Btn(false) is called and the guide advances, even if MainSceneWnd was
            // not found.
            Game.GetTimeManager().TimeDelay(0.2f, () =>
            {
                //点击系统打开副本界面（369,-18）
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                if (mainSceneWnd != null)
                {
                    mainSceneWnd.GuideClickMenu2Btn(false);
                }

                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_33)
        {
            mGuideHandTips.SetActive(true);
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // Inside this callback, ToNextGuide is passed false and is called before the click,
            // whether or not MainSceneWnd exists. Every other advance in these sequences passes
            // true.
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                //副本UI中点击主线剧情3（291,-18）
                ToNextGuide(false);
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    // The screen collider is turned on and guidePath is set on the proxy before
                    // ClickMenuSpr receives the member name NPC1 of AgentLocomotion.EnumNPCChoose.
                    // The collider stays on until sub-step 34 turns it off.
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString("G"));
                }
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_34)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // This turns off the collider raised by the previous sub-step before the hand is
            // shown. Sub-steps 35 and 36 turn it back on inside their callbacks, and 36 to 38 turn
            // it off again when they start.
            mGuideScreenCollider.SetActive(false);
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                PVEUIWnd pveUIWnd = Facade.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                // OpenChapter is given GameConst.PVE_SCENE_GUIDE_CHAPTERID2. The next sub-step
                // then picks a scene inside that chapter.
                pveUIWnd.OpenChapter(GameConst.PVE_SCENE_GUIDE_CHAPTERID2);

                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_35)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                // The ChapterScene for GameConst.PVE_SCENE_GUIDE_SCENEID2 is looked up in PVEProxy
                // and passed to OpenWnd as the argument for PVESceneWnd.
                PVEProxy.ChapterScene chapterScend = pveProxy.GetSceneBySceneID(GameConst.PVE_SCENE_GUIDE_SCENEID2);
                Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScend, EUILayer.MaxLayer);

                mGuideScreenCollider.SetActive(true);
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_36)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideScreenCollider.SetActive(false);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                PVESceneWnd pveSceneWnd = Facade.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (pveSceneWnd != null)
                {
                    // ClickBattleBtn receives index 2 here, while the PVE03 sequence passes 0.
                    pveSceneWnd.ClickBattleBtn(2);
                }
                mGuideScreenCollider.SetActive(true);
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_37)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideScreenCollider.SetActive(false);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                EmbattleSceneWnd embattleWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                if (embattleWnd != null)
                {
                    // GuideUpBattle runs only if EmbattleSceneWnd is registered, but the advance
                    // is unconditional. This callback does not turn the collider back on.
                    embattleWnd.mEmbattleSceneWndCom.GuideUpBattle();
                }
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE02_SUB_38)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideScreenCollider.SetActive(false);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                BattleScene battleScene = Game.GetScenesManager().GetBattleScene();

                PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                EmbattleSceneWnd battleWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                if (battleWnd != null)
                {
                    // MSGBattle starts the battle when the embattle window exists. The completion
                    // report, guide point and advance follow whether or not it did.
                    battleWnd.mEmbattleSceneWndCom.MSGBattle();
                }

                TDGAMission.OnCompleted(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEPVE02).ToString("G"));
                GameServerProxy serverPro = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (serverPro != null)
                {
                    serverPro.SendRecordGuidePoint(6);
                }

                ToNextGuide(true);
            });
        }


    }
    //*********************************************************************
    /// <summary>
    /// PVE战斗第一场引导
    /// </summary>
    /// <param name="guideProxy">GuideProxy</param>
    /// <param name="subGuideStep">SubGuideStep</param>
    void HandleGuidePVE03(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
            return;

        // This handler uses the GUIDEPVE01 sub-step constants and analytics key, and otherwise
        // follows HandleGuidePVE02 step for step. It differs in the scene ID, the battle button
        // index, the guide point value, and sub-step 297, which advances at once where PVE02 calls
        // GuideUpBattle.
        if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_291)
        {
            if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                TDGAMission.OnBegin(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEPVE01).ToString("G"));
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_292)
        {
            //点击系统打开副本界面（369,-18）
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // This is the same delayed GuideClickMenu2Btn(false) call and unconditional advance as
            // sub-step 32 of the PVE02 sequence.
            Game.GetTimeManager().TimeDelay(0.2f, () =>
            {
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                if (mainSceneWnd != null)
                {
                    mainSceneWnd.GuideClickMenu2Btn(false);
                }

                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_293)
        {
            mGuideHandTips.SetActive(true);
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                //副本UI中点击主线剧情3（291,-18）
                ToNextGuide(false);
                MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainSceneWnd != null)
                {
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    mainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString("G"));
                }
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_294)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideScreenCollider.SetActive(false);
            mGuideHandTips.SetActive(true);

            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                PVEUIWnd pveUIWnd = Facade.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                // The chapter is the same GameConst.PVE_SCENE_GUIDE_CHAPTERID2 that the PVE02
                // sequence opens.
                pveUIWnd.OpenChapter(GameConst.PVE_SCENE_GUIDE_CHAPTERID2);

                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_295)
        {
            //点击剧情2中的章节3（133,-15）
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                // The scene is GUIDE_SCENEID3, looked up within the chapter opened in 294.
                PVEProxy.ChapterScene chapterScend = pveProxy.GetSceneBySceneID(GameConst.PVE_SCENE_GUIDE_SCENEID3);
                Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScend, EUILayer.MaxLayer);

                mGuideScreenCollider.SetActive(true);
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_296)
        {
            //点击进入第一关卡 （219,156）
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideScreenCollider.SetActive(false);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                PVESceneWnd pveSceneWnd = Facade.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (pveSceneWnd != null)
                {
                    // ClickBattleBtn receives index 0 here, versus 2 in the PVE02 sequence.
                    pveSceneWnd.ClickBattleBtn(0);
                }

                mGuideScreenCollider.SetActive(true);
                ToNextGuide(true);
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_297)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // This sub-step advances immediately with no tip, hand or collider change. The
            // collider turned on in 296's callback stays on until 298 turns it off.
            ToNextGuide(true);
        }
        //点击出战
        else if (guideProxy.topForceGuideStep.curSubGuideID == GUIDEDEFINE.GUIDEPVE01_SUB_298)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideScreenCollider.SetActive(false);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                BattleScene battleScene = Game.GetScenesManager().GetBattleScene();

                PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                EmbattleSceneWnd battleWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                if (battleWnd != null)
                {
                    battleWnd.mEmbattleSceneWndCom.MSGBattle();
                }
                // The completion report for the GUIDEPVE01 key and the guide point are sent
                // whether or not EmbattleSceneWnd was found, and then the guide advances.
                TDGAMission.OnCompleted(((GuideStep.EnumKeys)GUIDEDEFINE.GUIDEPVE01).ToString("G"));
                GameServerProxy serverPro = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (serverPro != null)
                {
                    serverPro.SendRecordGuidePoint(8);
                }

                ToNextGuide(true);
            });
        }
    }
}
