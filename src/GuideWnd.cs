/*
 * Drives the forced, step-by-step tutorial overlay: when a guide-step notification arrives, it
 * looks up the current guide and sub-step and runs the matching handler. Each handler branches on
 * the sub-step ID, shows a bottom tip or a pointing hand, and in the tap callback performs the
 * guided action itself before advancing the proxy with ToNextGuide. lastSubGuideID is shared by
 * HandleNotification and every handler so a repeated notification for the same sub-step does not
 * re-show its tip. InitSubGuideStepDic must run before notifications are handled, since dispatch
 * reads the dictionary it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using static AgentLocomotion;


public partial class GuideWnd : BaseWnd
{
    /// <summary>
    /// Window name; ClearAllWnd passes it in its keep-open list so the guide overlay survives its
    /// own window sweep.
    /// </summary>
    public static string NAME = "GuideWnd";

    //引导步骤改变的通知ID
    private const int GUIDE_STEP_CHANGED = 1310729;
    //主角武将的UID
    private const uint MAIN_HERO_UID = 10020004u;

    /// <summary>
    /// Keyed by the top forced guide's guideID, not by sub-step ID; one handler covers all
    /// sub-steps of a guide and picks the sub-step itself.
    /// </summary>
    private Dictionary<int, HandleSubGuideStep> mHandleSubGuideStepDic;//小步骤处理字典
    /// <summary>
    /// Returned as-is by ListNotificationInterests, so the IDs it holds decide which notifications
    /// ever reach HandleNotification.
    /// </summary>
    private List<Int32> mListNotification;

    //记录上次的ID，避免同一步骤重复弹TIP
    private int lastSubGuideID;

    private GameObject mGuideBottomTips;     //底部引导UI
    public GameObject mGuideHandTips;       //小手引导UI
    /// <summary>
    /// Turned on by sub-steps 82 and 262 just before the scene menu click and turned off by 83 and
    /// 263 after their delay, so it covers the screen during that transition.
    /// </summary>
    public GameObject mGuideScreenCollider; //全屏引导阻塞层
    public GameObject mGuidePVE;  //PVE引导的底部提示

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// Moves the GuideProxy's forced guide to its next sub-step; handlers pass false only where
    /// their own callback opens an NPC menu right afterwards.
    /// </summary>
    public void ToNextGuide(bool showNext = true)
    {
        GuideProxy guideProxy = this.Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
        guideProxy.ToNextForceSubGuide(showNext);
    }

    /// <summary>
    /// Builds the guide-ID-to-handler table used by HandleNotification; guide IDs with no entry
    /// here get no handling and no tip hiding.
    /// </summary>
    private void InitSubGuideStepDic()
    {
        // A new dictionary replaces any earlier one; Dictionary.Add throws ArgumentException if
        // two entries share an enum key.
        mHandleSubGuideStepDic = new Dictionary<int, HandleSubGuideStep>();
        //PVE引导小步骤
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE01, HandleGuidePVE01);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideRecruit, HandleGuideRecruit);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE02, HandleGuidePVE02);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideTianMing, HandleGuideTianMing);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE03, HandleGuidePVE03);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideTask, HandleGuideTask);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE04, HandleGuidePVE04);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideHeroLevel, HandleGuideHeroLevel);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE05, HandleGuidePVE05);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideHeroStar, HandleGuideHeroStar);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE06, HandleGuidePVE06);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideSkillLevel, HandleGuideSkillLevel);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideReName, HandleGuideReName);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideDayTask, HandleGuideDayTask);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideActiveGift, HandleGuideActiveGift);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideArena, HandleGuideArena);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideArena1, HandleGuideArena1);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideDayTask1, HandleGuideDayTask1);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE08, HandleGuidePVE08);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideDayTask2, HandleGuideDayTask2);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideArtifactGet, HandleArtifactGet);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideArtifactWear, HandleArtifactWear);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVEAC, HandleGuideACPVE);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideArmy, HandleGuideArmy);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideFriend, HandleGuideFriend);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideCamp, HandleGuideCamp);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideMine, HandleGuideMine);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuidePVE09, HandleGuidePVE09);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideCampGrain, HandleGuideCampGrain);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideStarFight, HandleGuideStarFight);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideOfficial, HandleGuideOfficial);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideTeamBattle, HandleGuideTeamBattle);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideMineGem, HandleGuideMineGem);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideEquipInlay, HandleGuideEquipInlay);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideTrial, HandleGuideTrial);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideTalentGet, HandleGuideTalentGet);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideTalent, HandleGuideTalent);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideShenQi, HandleGuideShenQi);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideArms, HandleGuideArms);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideTopBattle, HandleTopBattle);
        mHandleSubGuideStepDic.Add((int)GuideStep.EnumKeys.GuideArtifactStar, HandleArtifactStar);
    }

    /// <summary>
    /// Acts only while the game's guide mode is on and all player data is loaded, and only on
    /// GUIDE_STEP_CHANGED; other notification IDs fall through to the empty default.
    /// </summary>
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        if (Game.Instance().guide)
        {
            // Returning before data is loaded means an early step-change notification is dropped,
            // not queued.
            if (!PlayerProxy.allInitDataLoaded) { return; }
            GuideProxy guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
            switch (notification.ID)
            {
                case GUIDE_STEP_CHANGED:  //响应步骤改变的通知
                    //收到通知时，自动判断是否当前步骤改变，如没改变则无视
                    if (guideProxy.topForceGuideStep != null)
                    {
                        bool hasHandler = false;
                        // The sub-step record comes from the DB by the current sub-step ID and is
                        // what every handler receives and reads ShowBG and HandPosAndSize from.
                        GuideSubStep subStep = DBStore.instance.getGuideSubStep(guideProxy.topForceGuideStep.curSubGuideID);
                        if (mHandleSubGuideStepDic.ContainsKey(guideProxy.topForceGuideStep.guideID))
                        {
                            hasHandler = true;
                            // Suppresses re-running a handler for a sub-step it already processed,
                            // e.g. lastSubGuideID 82 and a second notification at 82 does nothing;
                            // a new sub-step 83 runs again.
                            if (lastSubGuideID != subStep.ID)
                            {
                                mHandleSubGuideStepDic[guideProxy.topForceGuideStep.guideID](guideProxy, subStep);
                            }
                        }

                        //PVE引导用自己的UI
                        if (hasHandler)
                        {
                            // Runs whenever the guide has a handler, even if dedup skipped it, so
                            // the main scene's own hand and task tips stay hidden behind this
                            // window's overlay.
                            MainSceneWnd mainSceneWnd = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                            if (mainSceneWnd != null && mainSceneWnd.mMainSceneWndComp != null)
                            {
                                mainSceneWnd.mMainSceneWndComp.uiGuideHandTips.gameObject.SetActive(false);
                                mainSceneWnd.mMainSceneWndComp.uiGuideTaskTips.gameObject.SetActive(false);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }

    //清扫引导场景内所有非指定窗口
    private void ClearAllWnd()
    {
        // Closes every UI window except the error, guide, top-loading and main-scene windows,
        // giving each guide's first sub-step a known starting screen.
        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME});
    }

    #region[悬赏宝箱&扩展武器格]

    /// <summary>
    /// Guide flow of four sub-steps: intro tip, open the NPC menu, open the box from the main
    /// scene, then trigger the ten-draw in the box window.
    /// </summary>
    private void HandleArtifactGet(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            // Each branch records its sub-step ID in lastSubGuideID before showing UI, which is
            // what the dedup check in HandleNotification compares against.
            if (guideProxy.topForceGuideStep.curSubGuideID == 81)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();

                // The mission key is the enum member's name, as "G" formatting gives the name for
                // a defined enum value.
                TDGAMission.OnBegin(GuideStep.EnumKeys.GuideArtifactGet.ToString("G"));

                // The callback runs once the tip is dismissed and advances the guide; the third
                // argument is true only when the sub-step's ShowBG equals 1.
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, (subGuideStep.ShowBG == 1) ? true : false);
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 82)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The hand overlay must be active before SetSubGuideStep configures it; the final
                // delegate runs when the player taps the pointed-at target.
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                {

                    // Advancing before ClickMenuSpr means the next sub-step is already current
                    // when the menu opens.
                    ToNextGuide(false);

                    MainSceneWnd scene = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (scene != null)
                    {
                        // Raising the full-screen blocker before the menu click keeps taps off the
                        // scene until sub-step 83 clears it.
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        scene.ClickMenuSpr(EnumNPCChoose.NPC6.ToString());
                    }
                }
                );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 83)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The 0.2 second delay gives the menu opened by sub-step 82 time to appear before
                // the blocker is lowered and the next hand is placed.
                Game.GetTimeManager().TimeDelay(0.2f, delegate
                {
                    mGuideScreenCollider.SetActive(false);
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                        subGuideStep, false, Vector2.zero, true, delegate()
                   {
                       MainSceneWnd scene = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                       if (scene != null)
                       { 
                           // The guide performs the box opening itself, then advances; if the main
                           // scene mediator is gone the tap does nothing and the guide stays on
                           // 83.
                           scene.mMainSceneWndComp.OnOpenMagicBox(null);
                           ToNextGuide(true);
                       }
                   }
                    );
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 84)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // A one second delay lets the box window and its scene load before the hand is
                // shown.
                Game.GetTimeManager().TimeDelay(1f, delegate
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                        subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        // Both the window and its scene must be up; otherwise the tap is ignored
                        // and the sub-step is not advanced.
                        if (Game.GetUIManager().IsWndOpen(MagicalBoxWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(MagicalBoxScene.NAME))
                        {
                            MagicalBoxWnd mBoxWnd = this.Facade.RetrieveMediator(MagicalBoxWnd.NAME) as MagicalBoxWnd;
                            mBoxWnd.mMagicalBoxWndComp.OnClickRareTen(null);
                            ToNextGuide(true);
                            // ReadyForGuide is called only after this last sub-step; the
                            // guide-point ID is only reported if the server proxy is registered.
                            guideProxy.ReadyForGuide();
                            //秒云数据收集
                            TDGAMission.OnCompleted(GuideStep.EnumKeys.GuideArtifactGet.ToString("G"));
                            GameServerProxy gsProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                            if (gsProxy != null)
                            {
                                gsProxy.SendRecordGuidePoint(24);
                            }
                        }
                    }
                    );
                });
            }
        }
    }
    #endregion

    #region[军师栏位开启三星引导]
    /// <summary>
    /// Same four-step shape as HandleArtifactGet, using the talent card window and its scene, plus
    /// a closing tip at 265 that calls ReadyForGuide.
    /// </summary>
    private void HandleGuideTalentGet(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == 261)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();

                TDGAMission.OnBegin(GuideStep.EnumKeys.GuideTalentGet.ToString("G"));

                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                }, (subGuideStep.ShowBG == 1) ? true : false);
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 262)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                {

                    ToNextGuide(false);
                    MainSceneWnd scene = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (scene != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        scene.ClickMenuSpr(EnumNPCChoose.NPC6.ToString());
                    }
                }
                );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 263)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The 0.2 second delay matches sub-step 83, giving the NPC menu opened by 262 time
                // to show before the blocker drops.
                Game.GetTimeManager().TimeDelay(0.2f, delegate
                {
                    mGuideScreenCollider.SetActive(false);
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                        subGuideStep, false, Vector2.zero, true, delegate()
                   {
                       MainSceneWnd scene = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                       if (scene != null)
                       {
                           scene.mMainSceneWndComp.OnOpenTalentChooseCard(null);
                           ToNextGuide(true);
                       }
                   }
                    );
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 264)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(1f, delegate
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                        subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        // The continuous draw is fired only when both the card window and its
                        // scene are loaded; a tap earlier leaves the guide on 264.
                        if (Game.GetUIManager().IsWndOpen(TalentChooseCardWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(TalentChooseCardScene.NAME))
                        {
                            TalentChooseCardWnd talentChooseCardWnd = this.Facade.RetrieveMediator(TalentChooseCardWnd.NAME) as TalentChooseCardWnd;
                            talentChooseCardWnd.mTalentChooseCardWndComp.OnClickContinuousShootingBtn(null);
                            ToNextGuide(true);

                            //秒云数据收集
                            TDGAMission.OnCompleted(GuideStep.EnumKeys.GuideTalentGet.ToString("G"));
                            GameServerProxy gsProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                            if (gsProxy != null)
                            {
                                gsProxy.SendRecordGuidePoint(38);
                            }
                        }
                    }
                    );
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 265)
            {
                // Unlike HandleArtifactGet, this flow ends on a tip whose dismissal both advances
                // and calls ReadyForGuide.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ShowBottomTips(subGuideStep, delegate
                {
                    ToNextGuide(true);
                    guideProxy.ReadyForGuide();
                }, (subGuideStep.ShowBG == 1) ? true : false);
            }
        }
    }
    #endregion

    #region[技能升级]

    /// <summary>
    /// Walks the player from the main scene into the main hero's skill page and runs an automatic
    /// skill upgrade, bracketing the flow with GuideProxy.inHeroGuide.
    /// </summary>
    private void HandleGuideSkillLevel(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == 101)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // Static flag raised for the whole hero-window flow and lowered only in sub-step
                // 105's callback.
                GuideProxy.inHeroGuide = true;
                ClearAllWnd();

                //秒云数据收集
                TDGAMission.OnBegin(GuideStep.EnumKeys.GuideSkillLevel.ToString("G"));

                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);

                }, (subGuideStep.ShowBG == 1) ? true : false);
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 102)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        MainSceneWnd scene = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                        if (scene != null)
                        {
                            HeroProxy heroProxy = this.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                            // SetHeroIndex returns the main hero's position in the list; it is
                            // passed as a string to AllHeroWnd, so the window opens at that hero.
                            int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                            Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                            //打开武将界面之前先客户端丢包修复一下
                            if (heroProxy != null)
                                heroProxy.SendReqHeroList();
                            // ToNextGuide runs even if the main scene mediator is missing, so the
                            // guide advances whether or not the window opened.
                            Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, index.ToString());
                        }
                        ToNextGuide(true);
                    });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 103)
            {
                // If the hero list is not open, lastSubGuideID is left unchanged and nothing is
                // shown, so a later notification for 103 can still run this branch.
                if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    HeroProxy heroProxy = this.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                    // Grid slot of six columns 120 apart and rows 170 apart; index 7 gives column
                    // 1 and row 1, so "-180,0,200,200", and index 0 gives "-300,170,200,200".
                    subGuideStep.HandPosAndSize = (-300 + (index % 6) * 120).ToString() + "," + (170 - (index / 6) * 170).ToString() + ",200,200";
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                        subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        AllHeroWnd allHeroWnd = this.Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                        // GuideHero acts on the hero list on the player's behalf before advancing.
                        allHeroWnd.mAllHero.GuideHero();
                        ToNextGuide(true);
                    });
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 104)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        HeroSceneWnd heroSceneWnd = this.Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        // The tap only switches to the skill tab when the hero window is open with
                        // its main hero panel active; otherwise the guide stays on 104.
                        if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                        {
                            heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Skill);
                            ToNextGuide(true);
                        }
                    }
                    );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 105)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        HeroSceneWnd heroSceneWnd = this.Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                        {
                            // Triggers the auto skill upgrade through the skill panel's handler
                            // with a null argument, then reports completion before advancing.
                            heroSceneWnd.mHeroSceneWndComp.heroSkillwnd.MSGAutoSkillUpgrade(null);

                            //秒云数据收集
                            TDGAMission.OnCompleted(GuideStep.EnumKeys.GuideSkillLevel.ToString("G"));
                            GameServerProxy gsProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                            if (gsProxy != null)
                            {
                                gsProxy.SendRecordGuidePoint(15);
                            }

                            ToNextGuide(true);
                            // Sending the step-changed notification right after advancing makes
                            // HandleNotification dispatch the new sub-step at once, since
                            // lastSubGuideID still holds 105.
                            this.SendNotification(GUIDE_STEP_CHANGED);
                            // Lowered after the notification is sent, so inHeroGuide is still true
                            // while that dispatch runs.
                            GuideProxy.inHeroGuide = false;
                        }
                    }
                    );
            }
        }
    }
    #endregion

    #region[武将神器装备]

    /// <summary>
    /// Walks the player into the main hero's artifact tab, equips a chosen artifact, then opens the
    /// compound window and presses its add and refine buttons, bracketed by inHeroGuide.
    /// </summary>
    private void HandleArtifactWear(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == 90)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // Raised here and lowered only when the closing tip at sub-step 99 is dismissed.
                GuideProxy.inHeroGuide = true;
                ClearAllWnd();

                //秒云数据收集
                TDGAMission.OnBegin(GuideStep.EnumKeys.GuideArtifactWear.ToString("G"));

                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);

                }, (subGuideStep.ShowBG == 1) ? true : false);
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 91)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        MainSceneWnd scene = this.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                        if (scene != null)
                        {
                            HeroProxy heroProxy = this.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                            int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                            Game.GetAudioManager().PlayUIAudio(GameConst.UIAudioID);
                            //打开武将界面之前先客户端丢包修复一下
                            if (heroProxy != null)
                                heroProxy.SendReqHeroList();
                            Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, index.ToString());
                        }
                        ToNextGuide(true);
                    });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 92)
            {
                // Same guard as sub-step 103: with the hero list closed, nothing is recorded, so
                // the branch can run on a later notification.
                if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    HeroProxy heroProxy = this.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    int index = heroProxy.SetHeroIndex(MAIN_HERO_UID);
                    // Same six-column grid formula as sub-step 103, placing the hand over the main
                    // hero's slot.
                    subGuideStep.HandPosAndSize = (-300 + (index % 6) * 120).ToString() + "," + (170 - (index / 6) * 170).ToString() + ",200,200";
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                        subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        AllHeroWnd allHeroWnd = this.Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                        allHeroWnd.mAllHero.GuideHero();
                        ToNextGuide(true);
                    });
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 93)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                {
                    HeroSceneWnd heroSceneWnd = this.Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                    {
                        // Switches to the artifact tab only when the main hero panel is showing;
                        // otherwise the tap is ignored.
                        heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Artifact);
                        ToNextGuide(true);
                    }
                }
                );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 94)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                {
                    HeroSceneWnd heroSceneWnd = this.Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                    {
                        // The argument is the hero's Uid followed by the fixed values 1, 1 and 0,
                        // comma-joined; Uid 5 gives "5,1,1,0".
                        Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, heroSceneWnd.mHeroSceneWndComp.heroArtifactWnd.mInfo.Uid + "," + 1 + "," + 1 + "," + 0);
                        ToNextGuide(true);
                    }
                }
                );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 95)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                {
                    if (Game.GetUIManager().IsWndOpen(SelectArtifactWnd.NAME))
                    {
                        SelectArtifactWnd selectArtifactWnd = this.Facade.RetrieveMediator(SelectArtifactWnd.NAME) as SelectArtifactWnd;
                        HeroSceneWnd heroSceneWnd = this.Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        // Sends the wear request directly with the equip ID the select window
                        // prepared for the guide and the hero's Uid cast to uint, using the fixed
                        // position and wear flag values.
                        ArtifactProxy.SendReqWearEquip(new NGReqWearEquip
                        {
                            qwEquipId = selectArtifactWnd.mArtifactSelect.guideWillUseEquipID,
                            dwHeroId = (uint)heroSceneWnd.mHeroSceneWndComp.heroArtifactWnd.mInfo.Uid,
                            dwPostion = 1,
                            byWearFlag = 1
                        });

                        //秒云数据收集
                        TDGAMission.OnCompleted(GuideStep.EnumKeys.GuideArtifactWear.ToString("G"));
                        GameServerProxy gsProxy = this.Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gsProxy != null)
                        {
                            gsProxy.SendRecordGuidePoint(25);
                        }

                        ToNextGuide(true);
                    }
                }
                );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 96)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        HeroSceneWnd heroSceneWnd = this.Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                        {
                            // Opens the compound window through the artifact panel's own handler,
                            // then advances.
                            heroSceneWnd.mHeroSceneWndComp.heroArtifactWnd.MSGOpenArtifactCompoundWnd(null);
                            ToNextGuide(true);
                        }
                    }
                    );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 97)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The 0.3 second delay gives the fuse window opened at 96 time to appear before
                // the hand is positioned.
                Game.GetTimeManager().TimeDelay(0.3f, delegate
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                        subGuideStep, false, Vector2.zero, true, delegate()
                       {
                           PlayerFuseWnd playerForgeWnd = this.Facade.RetrieveMediator(PlayerFuseWnd.NAME) as PlayerFuseWnd;
                           if (Game.GetUIManager().IsWndOpen(PlayerFuseWnd.NAME))
                           {
                               // DealClickUIButton receives a new GameObject named BtnRefineryAdd,
                               // so the click handler sees that name and acts as if that button
                               // was pressed.
                               playerForgeWnd.mMainSceneWndComp.DealClickUIButton(new GameObject("BtnRefineryAdd"));
                               ToNextGuide(true);
                           }
                       }
                        );
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 98)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(
                    subGuideStep, false, Vector2.zero, true, delegate()
                    {
                        PlayerFuseWnd playerForgeWnd = this.Facade.RetrieveMediator(PlayerFuseWnd.NAME) as PlayerFuseWnd;
                        if (Game.GetUIManager().IsWndOpen(PlayerFuseWnd.NAME))
                        {
                            // Same approach as sub-step 97 with the name BtnRefinery; advances
                            // only if the fuse window is open.
                            playerForgeWnd.mMainSceneWndComp.DealClickUIButton(new GameObject("BtnRefinery"));
                            ToNextGuide(true);
                        }
                    }
                    );
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 99)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Closing tip: dismissal advances, readies the proxy, re-dispatches the step
                // change at once, then lowers inHeroGuide last.
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide(true);
                    guideProxy.ReadyForGuide();
                    this.SendNotification(GUIDE_STEP_CHANGED);
                    GuideProxy.inHeroGuide = false;
                }, (subGuideStep.ShowBG == 1) ? true : false);
            }
        }
    }
    #endregion
}
