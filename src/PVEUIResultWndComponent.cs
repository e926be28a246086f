/*
 * Runs the window shown after a fight. It displays a win or lose title, then rewards, experience
 * or HP bars and world-boss damage, and finally sends the player to the scene that fits the server
 * module that started the fight. ShowPVEResult, or NotifyBattleDrop once result data arrives,
 * picks a path from PVEProxy.openFightModule and ends in _ShowBattleResult, which loads the title
 * prefab and hands it AnimEnd as its callback. Only AnimEnd attaches the button handlers and shows
 * rewards or loss options. The navigation handlers share the canClickBtn gate and ask
 * TopLoadingWnd for a fade-in, and the fade-in callback does the scene and window routing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using Battle;

public class PVEUIResultWndComponent : MonoBehaviour
{
    /// <summary>
    /// These are Inspector references. allReardTitle is hidden when no reward icon is placed.
    /// loseGoBtnsPanel is shown by ShowLoseInfo after a loss that has no rewards.
    /// </summary>
    public UILabel allReardTitle;
    public GameObject loseGoBtnsPanel;
    public GameObject rewardPanel;
    public GameObject buttonPanel;
    public UIButton replayBtn;
    public UIButton reFightBtn;
    public UIButton nextCoustomBtn;
    public UIButton menuBtn;

    /// <summary>
    /// Spawned objects are parented here: reward icons under rewardAttachObj, hero icons and their
    /// bars under heroAttachObj, and the leader bar under leaderAttachObj. ShowRewardInfo recenters
    /// the first two from the number of children it adds.
    /// </summary>
    public GameObject rewardAttachObj;
    public GameObject heroAttachObj;
    public GameObject leaderAttachObj;

    /// <summary>
    /// These are templates cloned by NGUITools.AddChild in ShowRewardInfo. Each clone is expected
    /// to carry a BattleHeroExpProgress.
    /// </summary>
    public GameObject expProgressObj;
    public GameObject leaderExpProgressObj;

    /// <summary>
    /// bgSprite gets the background click handler in Start. It is hidden while a result is waiting
    /// for data, and NotifyBattleDrop shows it again.
    /// </summary>
    public UISprite bgSprite;
    public UISprite iconLightSprite;

    /// <summary>
    /// The statistics button is wired in AnimEnd and hidden there when PVEProxy has no fightStats.
    /// </summary>
    public UIButton statisticsBtn;
    public GameObject statisticsPanel;

    /// <summary>
    /// The world-boss widgets are used only when openFightModule is world boss and fightStats
    /// exist. worldBossIsHighLabel is revealed when the summed damage is higher than curDamage from
    /// WorldBossProxy.
    /// </summary>
    public GameObject worldBossDemageObj;
    public UILabel worldBossDemageLabel;
    public UILabel worldBossIsHighLabel;

    /// <summary>
    /// leaderProgress and leaderHeroExpProgress point to the same BattleHeroExpProgress, set in
    /// ShowRewardInfo. WinFadeInEnd replays the first, and OnLightEnd reveals the second.
    /// expProgressList holds only hero bars that animate experience, not the HP bars.
    /// </summary>
    private BattleHeroExpProgress leaderProgress = null;
    private List<BattleHeroExpProgress> expProgressList = new List<BattleHeroExpProgress>();

    /// <summary>
    /// The result data is kept here by _ShowBattleResult so that AnimEnd can later show rewards or
    /// loss info. On the loss path it may be null.
    /// </summary>
    private PVEProxy.BattleResultInfo mBattleResultInfo;
    /// <summary>
    /// fightWin is set only by ShowPVEResult. NotifyBattleDrop, AnimEnd and the fade-in callbacks
    /// read it later, so they rely on ShowPVEResult having run first.
    /// </summary>
    private bool fightWin = false;
    private bool mCallAnimEnd = false;
    /// <summary>
    /// When result data exists, _ShowBattleResult overwrites this with the result's battleType.
    /// </summary>
    private int fightModlueType = 47616;

    private BattleHeroExpProgress leaderHeroExpProgress;
    /// <summary>
    /// This is read only in the camp-mine exit route, where true makes
    /// CampResProxy.RemoveSelfResFuNum run.
    /// </summary>
    private bool isLeaderRelive = false;
    /// <summary>
    /// It records which loss shortcut was pressed: 1 opens HeroSceneWnd, 2 EquipmentWnd, 3
    /// SkillTreeWnd and 4 MountWnd. Any other value, including the starting 0, adds no window.
    /// OnClickFailBtnsFadeInSceneLoadingEnd reads it after the fade.
    /// </summary>
    private int clickBtnType = 0; 

    /// <summary>
    /// This click gate is shared by the navigation handlers. A press sets it false, so repeated
    /// taps during the fade are ignored. ShowRewardInfo, ShowHeroLevelUpWnd and the stamina-lottery
    /// branch set it true again. A leader level gain in ShowRewardInfo sets it false again.
    /// </summary>
    private bool canClickBtn = true;

    /// <summary>
    /// This holds the instantiated title prefab. OnClickRePlay and OnClickWinBackPVPBtn destroy it.
    /// </summary>
    GameObject winLoseTitleObj = null;

    /// <summary>
    /// Only the background click is wired at start. The button handlers wait for AnimEnd.
    /// </summary>
    void Start()
    {
        if (bgSprite != null)
        {
            UIEventListener.Get(bgSprite.gameObject).onClick = OnClickBGSpirte;
        }
    }

    /// <summary>
    /// This is the fade-in callback for the four loss shortcuts. It closes the result window before
    /// HandlePVEEndGuilde so that a pending forced guide step can take over the routing. Otherwise
    /// clickBtnType picks the target window, opened on top of MainSceneWnd in the main scene.
    /// </summary>
    public void OnClickFailBtnsFadeInSceneLoadingEnd()
    {
        Game.GetAudioManager().PlayBackgroundMusic(101);
        Game.GetUIManager().CloseWnd(PVEResultWnd.NAME, false);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (HandlePVEEndGuilde(pveProxy))
        {
            return;
        }
        switch (clickBtnType)
        {
            case 1:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                // This parameter string is passed to HeroSceneWnd unchanged.
                string param = "2,0,0";
                Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, true, true,param, EUILayer.MaxLayer);
                break;
            case 2:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            case 3:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                // Unlike the mount branch below, this branch checks the skill proxy for null and
                // sends its request only when the proxy is found.
                SkillTreeProxy skillTreePro = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                if (skillTreePro != null)
                {
                    skillTreePro.isRecvData = false;
                    skillTreePro.SendReqRoleSkills();
                }
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(SkillTreeWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            case 4:
                    Game.GetScenesManager().ChangeScene(MainScene.NAME);
                    Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                    MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
                    mountProxy.SendReqGetMount();
                    Game.GetUIManager().OpenWnd(MountWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
        }
    }

    /// <summary>
    /// This is the loss shortcut for the hero screen. Like the three handlers below it, it closes
    /// the gate, asks TopLoadingWnd to fade in with OnClickFailBtnsFadeInSceneLoadingEnd as the
    /// callback, and records its type for that callback to read.
    /// </summary>
    public void OnClickHeroBtn(GameObject go)
    {
        if (!canClickBtn) return;
        canClickBtn = false;
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 1;
    }

    public void OnClickEquipBtn(GameObject go)
    {
        if (!canClickBtn) return;
        canClickBtn = false;
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 2;
    }

    public void OnClickSkillBtn(GameObject go)
    {
        if (!canClickBtn) return;
        canClickBtn = false;
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 3;
    }

    public void OnClickPetBtn(GameObject go)
    {
        if (!canClickBtn) return;
        canClickBtn = false;
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 4;
    }

    public void OnClickBGSpirte(GameObject go)
    {
        // The handler removes its own listener first, so the background answers only one click,
        // and mCallAnimEnd notes that the click was taken.
        UIEventListener.Get(bgSprite.gameObject).onClick = null;
        if (!mCallAnimEnd)
        {
            mCallAnimEnd = true;
            if (fightWin)
            {
                if (mBattleResultInfo != null)
                {
                }
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// This settles chapter progress for a fight entered from the guide, then returns to the main
    /// scene. With no result data, or after a loss, it calls LoseOrReFight(0, false). After a win
    /// it moves on by the earned stars, and it refreshes the chapter list only when
    /// WinChangeToNextPoint returns true.
    /// </summary>
    private void _PveSceneFromGuide()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.battleReultInfo == null)
        {
            pveProxy.LoseOrReFight(0, false);
        }
        else
        {
            if (fightWin)
            {
                if (pveProxy.WinChangeToNextPoint(pveProxy.battleReultInfo.star))
                {
                    pveProxy.SendReqChapterList(true);
                }
            }
            else
            {
               pveProxy.LoseOrReFight(0, false);
            }
        }
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().VisibleAllWndExceptTop(true);
    }

    /// <summary>
    /// This is the fade-in callback for the next and menu buttons, reached through _toNextCoustom.
    /// It closes the result window and lets a forced guide claim the route first. Otherwise it
    /// routes by openFightModule to that module's scene and windows. Modules without a case fall to
    /// the default chapter view. Each non-guide route ends by clearing battleReultInfo, so a later
    /// window cannot reuse it.
    /// </summary>
    public void FadeInSceneLoadingEnd()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        Game.GetUIManager().CloseWnd(PVEResultWnd.NAME, false);
        if (HandlePVEEndGuilde(pveProxy))
        {
            Game.GetAudioManager().PlayBackgroundMusic(101);
            return;
        }
        switch (pveProxy.openFightModule)
        {
            case SERVER_MODULE_ID.ID_MODULE_CARBON:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                if (pveProxy.pveSceneFromGuide)
                {
                    // fromGuideFightEnd is set before _PveSceneFromGuide changes the scene.
                    pveProxy.fromGuideFightEnd = true; 
                    _PveSceneFromGuide();
                }
                else
                {
                    // Carbon runs that did not start from the guide return to the lobby. With
                    // result data, progress is settled the same way as in _PveSceneFromGuide
                    // before PVEUIWnd reopens.
                    Game.GetScenesManager().ChangeScene("Lobby");
                    if (pveProxy.battleReultInfo == null)
                    {
                        pveProxy.LoseOrReFight(0, false);
                        Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        if (fightWin)
                        {
                            if (pveProxy.WinChangeToNextPoint(pveProxy.battleReultInfo.star))
                            {
                                pveProxy.SendReqChapterList(true);
                            }
                        }
                        else
                        {
                            pveProxy.LoseOrReFight(0, false);
                        }
                        Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                        MallProxy.OpenSpecialShopShow();
                    }
                }
                break;
            case SERVER_MODULE_ID.ID_MODULE_ARENA:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TRIALS:
                Game.GetUIManager().CloseAllWndExceptTop( );
                // Trials passes fightWin into the scene change. Its background music id is not the
                // shared id used by the other routes; it comes from DB role base entry 121, parsed
                // as an integer.
                Game.GetScenesManager().ChangeScene(HeroTrialScene.NAME, fightWin);
                int bgmusic = 201;
                string globalValue = DBStore.instance.getRoleBase(121).Value;
                int.TryParse(globalValue, out bgmusic);
                Game.GetAudioManager().PlayBackgroundMusic(bgmusic);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                CampGrainScene campGrainScene = Game.GetScenesManager().GetCampGrainScene();
                campGrainScene.EnterScene(CampGrainScene.NAME);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_MINE:
                CampResProxy campResProxy = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
                // A won camp-mine fight removes the other side's resource data from CampResProxy
                // before the camp resource scene is entered again.
                if (fightWin)
                {
                    campResProxy.RemoveOtherCampResData();
                }
                if (isLeaderRelive)
                {
                    campResProxy.RemoveSelfResFuNum();
                }
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                CampResScene campResScene = Game.GetScenesManager().GetCampResScene();
                campResScene.EnterScene(CampResScene.NAME);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                CampProxy campPorxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                campPorxy.SendActRoleRank(5);
                Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(PlayerGangWnd.NAME, true, false, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                ActivityProxy actProxy = Facade.Instance.RetrieveProxy( ActivityProxy.NAME ) as ActivityProxy;
                Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
                // The activity list is requested for nActType, the activity type already stored on
                // ActivityProxy.
                ActivityProxy.SendReqActivityList(actProxy.nActType);
                MallProxy.OpenSpecialShopShow();
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                // This route changes no scene itself. It only closes the windows and sends the
                // league self-info request.
                LeagueFightProxy.SendReqSelfInfo();
                break;
            case SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(GetStarScene.NAME);
                GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                // A pending fight-report flag on GetStarProxy is cleared and moved into
                // mOpenGetStarFightLog.
                if (getStarProxy.isShowFightReport)
                {
                    getStarProxy.isShowFightReport = false;
                    getStarProxy.mOpenGetStarFightLog = true;
                }
                
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE:
                // Team battle only refreshes basic info through TeamChallenge. It closes no
                // windows and changes no scene here.
                TeamPVEProxy teamPveProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
                teamPveProxy.TeamChallenge.SendBasicInfo();
                break;
            case SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE:
                // Invade battle goes back to the main scene and requests the invade status,
                // without closing the open windows first.
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                invadeProxy.SendInvadeStatus( true );
                break;
            // Modules with no case here, such as league beast, request the chapter list and open
            // PVEUIWnd in the main scene.
            default:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                pveProxy.SendReqChapterList(true);
                Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
        }

        pveProxy.battleReultInfo = null;
    }

    /// <summary>
    /// This gives a forced guide step priority over normal routing. ReadyForGuide runs first. A
    /// non-null topForceGuideStep then means the guide owns the next screen: progress is settled
    /// (only Carbon wins move on a point), all but the top window close, the main scene opens, and
    /// true tells the caller to return. Callers return before clearing battleReultInfo, so it stays
    /// set on this path.
    /// </summary>
    private bool HandlePVEEndGuilde(PVEProxy pveProxy)
    {
        GuideProxy guide = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        
        guide.ReadyForGuide();

        if (guide.topForceGuideStep != null)
        {
            pveProxy.pveSceneFromGuide = false;
            Game.GetUIManager().CloseAllWndExceptTop();
            if (pveProxy.battleReultInfo == null)
            {
                pveProxy.LoseOrReFight(0, false);
            }
            else
            {
                if (fightWin)
                {
                    if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON && pveProxy.WinChangeToNextPoint(pveProxy.battleReultInfo.star))
                    {
                        pveProxy.SendReqChapterList(true);
                    }
                }
                else
                {
                    pveProxy.LoseOrReFight(0, false);
                }
            }
            Game.GetScenesManager().ChangeScene(MainScene.NAME);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
            return true;
        }
        return false;
    }

    /// <summary>
    /// This closes the window and its title, then sends notification 2097173. It does not use the
    /// fade or the click gate.
    /// </summary>
    public void OnClickWinBackPVPBtn(GameObject obj = null)
    {
        Game.GetUIManager().CloseWnd(PVEResultWnd.NAME, false);
        if (winLoseTitleObj != null)
        {
            Destroy(winLoseTitleObj);
        }
        Facade.Instance.SendNotification(2097173);
    }

    /// <summary>
    /// This is the main exit for the next and menu buttons. _ShowBattleResult and ShowPVEResult
    /// also call it with null, and a null obj skips the click sound. When a stamina reward is
    /// pending, it opens BattleLotteryWnd instead, hides the result panels and opens the gate
    /// again, so the button can be pressed again later.
    /// </summary>
    public void OnClickNextCoustomBtn(GameObject obj = null)
    {
        TopLoadingWnd wnd = Facade.Instance.RetrieveMediator(TopLoadingWnd.NAME) as TopLoadingWnd;
        wnd.showNetLoading = true;
        Debug.Log("OnClickNextCoustomBtn");
        if (!canClickBtn) return;
        canClickBtn = false;
        if (obj != null)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
        }
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.ntyStaminaReward != null)
        {
            Game.GetUIManager().OpenWnd(BattleLotteryWnd.NAME, true, false, null, EUILayer.MaxLayer);
            canClickBtn = true;
            loseGoBtnsPanel.gameObject.SetActive(false);
            rewardPanel.gameObject.SetActive(false);
            buttonPanel.gameObject.SetActive(false);
            winLoseTitleObj.gameObject.SetActive(false);
        }
        else
        {
            //军团离开确认
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Confirmation is asked only when leagueID is 0 and the fight came from the league
            // beast module. Every other case goes straight to _toNextCoustom.
            if ((playerProxy.playerBaseInfo.leagueID == 0) && (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST))
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LeagueMovedOut"), delegate()
                {
                    //点击确定后进行的操作
                    Game.GetAudioManager().PlayUIAudio(1001);
                    _toNextCoustom();
                }, false, 0);
            }
            else
            {
                _toNextCoustom();
            }

        }
    }

    /// <summary>
    /// This tears the battle down through destoryDelegate before the fade starts. If the delegate
    /// is missing it is logged and the fade still goes ahead, ending in FadeInSceneLoadingEnd.
    /// </summary>
    private void _toNextCoustom()
    {
        if (Battle.BattleDataTable.Instance.destoryDelegate != null)
        {
            Battle.BattleDataTable.Instance.destoryDelegate();
        }
        else
        {
            Debug.LogError("Battle.BattleDataTable.Instance.destoryDelegate is null");
        }
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    /// <summary>
    /// Replay closes the window and runs replayDelegate only when one is set. The title is
    /// destroyed either way. The gate stays closed, so the gated buttons do not respond afterwards.
    /// </summary>
    public void OnClickRePlay(GameObject go)
    {
        if (!canClickBtn) return;
        canClickBtn = false;
        Game.GetAudioManager().PlayUIAudio(1001);
        if (Battle.BattleDataTable.Instance.replayDelegate != null)
        {
            Game.GetUIManager().CloseWnd(PVEResultWnd.NAME, false);
            Battle.BattleDataTable.Instance.replayDelegate();
        }
        if (winLoseTitleObj != null)
        {
            Destroy(winLoseTitleObj);
        }
    }


    /// <summary>
    /// This is the fade-in callback for re-fight. Guide handling is the same as in
    /// FadeInSceneLoadingEnd. Otherwise LoseOrReFight gets true and the earned stars (0 without
    /// result data), all but the top window close, and only Carbon reopens the lobby and PVEUIWnd.
    /// Both battleReultInfo and fightStats are cleared at the end.
    /// </summary>
    public void ReFightFadeInSceneLoadingEnd()
    {
        Game.GetAudioManager().PlayBackgroundMusic(101);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (HandlePVEEndGuilde(pveProxy))
        {
            return;
        }
        if (pveProxy.pveSceneFromGuide)
        {
            pveProxy.fromGuideFightEnd = true; 
            Game.GetScenesManager().ChangeScene(MainScene.NAME);
            Game.GetUIManager().CloseWnd(PVEResultWnd.NAME, false);
            _PveSceneFromGuide();
            Game.GetUIManager().VisibleAllWndExceptTop(true);
        }
        else
        {
            if (pveProxy.battleReultInfo != null)
            {
                pveProxy.LoseOrReFight(pveProxy.battleReultInfo.star, true);
            }
            else
            {
                pveProxy.LoseOrReFight(0, true);
            }

            Game.GetUIManager().CloseAllWndExceptTop();
            switch (pveProxy.openFightModule)
            {
                case SERVER_MODULE_ID.ID_MODULE_CARBON:
                    Game.GetScenesManager().ChangeScene("Lobby");
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                    break;
            }
        }
        pveProxy.battleReultInfo = null;
        pveProxy.fightStats = null;
    }

    /// <summary>
    /// This is the re-fight button, wired in AnimEnd. Like _toNextCoustom, it tears the battle down
    /// through destoryDelegate before the fade, but its fade ends in ReFightFadeInSceneLoadingEnd.
    /// </summary>
    public void OnClickReFight(GameObject go)
    {
        TopLoadingWnd wnd = Facade.Instance.RetrieveMediator(TopLoadingWnd.NAME) as TopLoadingWnd;
        wnd.showNetLoading = true;
        if (!canClickBtn) return;
        canClickBtn = false;
        Game.GetAudioManager().PlayUIAudio(1001);
        if (Battle.BattleDataTable.Instance.destoryDelegate != null)
        {
            Battle.BattleDataTable.Instance.destoryDelegate();
        }
        else
        {
            Debug.LogError("Battle.BattleDataTable.Instance.destoryDelegate is null");
        }
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(ReFightFadeInSceneLoadingEnd));
    }

    /// <summary>
    /// This shows the result once PVEProxy has result data. It serves paths where ShowPVEResult
    /// found none and hid the background, and it reuses the fightWin stored by ShowPVEResult.
    /// </summary>
    public void NotifyBattleDrop()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.battleReultInfo != null)
        {
            bgSprite.gameObject.SetActive(true);
            _ShowBattleResult(pveProxy, fightWin);
        }
    }
    
    /// <summary>
    /// This is the entry point for a finished fight. It stores the outcome, then uses
    /// openFightModule to decide whether re-fight is offered and whether to show the result now or
    /// wait. On the waiting branches the background is hidden and NotifyBattleDrop finishes the job
    /// later. A module that appears in none of the groups gets no result display here.
    /// </summary>
    public void ShowPVEResult(PVEProxy proxy, bool win)
    {
        fightWin = win;

        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON)
        {
            if (win)
            {
                HandlePVEWin(proxy, win);
            }
            else
            {
                // The failed scene is looked up from curPveRecord.sceneID and reported through
                // TDGAMission.OnFailed. An unknown id skips the report.
                Scene curScene = DBStore.instance.getScene((int)proxy.curPveRecord.sceneID);
                if (curScene != null)
                {
                    TDGAMission.OnFailed(curScene.ID.ToString(), string.Empty);
                }
                _ShowBattleResult(proxy, win);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE ||
            proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE ||
            proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
        {
            // Re-fight is hidden for every non-Carbon module. For this group the result shows
            // whenever data exists, win or lose; otherwise it waits for NotifyBattleDrop.
            NGUITools.SetActive(reFightBtn.gameObject, false);
            if (proxy.battleReultInfo != null)
            {
                _ShowBattleResult(proxy, win);
            }
            else
            {
                bgSprite.gameObject.SetActive(false);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN ||
                 proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ARENA || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE ||
                 proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT)
        {
            // This group shows the result at once, even with no result data, and _ShowBattleResult
            // then decides whether to exit straight away.
            NGUITools.SetActive(reFightBtn.gameObject, false);
            _ShowBattleResult(proxy, win);
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON ||
                 proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE)
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
            if (win)
            {
                if (proxy.battleReultInfo != null)
                {
                    _ShowBattleResult(proxy, win);
                }
                else
                {
                    bgSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                _ShowBattleResult(proxy, win);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT)
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
            GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // While a fight report is being viewed, the window is skipped and the exit runs at
            // once without the click sound.
            if (getStarProxy.isShowFightReport)
            {
                OnClickNextCoustomBtn(null);
                return;
            }
            if (win)
            {
                if (proxy.battleReultInfo != null)
                {
                    _ShowBattleResult(proxy, win);
                }
                else
                {
                    bgSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                _ShowBattleResult(proxy, win);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT)
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
            if (win)
            {
                if (proxy.battleReultInfo != null)
                {
                    _ShowBattleResult(proxy, win);
                }
                else
                {
                    bgSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                _ShowBattleResult(proxy, win);
            }
        }
    }

    /// <summary>
    /// This is the Carbon win path. Re-fight is offered only for a big point when the player's
    /// level is above 5. The completed scene is reported through TDGAMission.OnCompleted, then the
    /// result is shown or left to NotifyBattleDrop.
    /// </summary>
    private void HandlePVEWin(PVEProxy proxy, bool win)
    {
        PlayerProxy playerPxoxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (proxy.CurFightIsBigPoint() && playerPxoxy.level > 5)
        {
            NGUITools.SetActive(reFightBtn.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
        }
        if (proxy != null && proxy.curPveRecord != null)
        {
            Scene curScene = DBStore.instance.getScene((int)proxy.curPveRecord.sceneID);
            if (curScene != null)
            {
                TDGAMission.OnCompleted(curScene.ID.ToString());
            }
        }
        if (proxy.battleReultInfo != null)
        {
            _ShowBattleResult(proxy, win);
        }
        else
        {
            bgSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This starts the title animation that leads to AnimEnd, running clearDelegate first when it
    /// is set. League beast and league fight take the win-style branch even after a loss, which
    /// stores the result data and hides the loss shortcuts. World boss is forced to a win with star
    /// 0. A lost league fight still loads the lose title.
    /// </summary>
    private void _ShowBattleResult(PVEProxy proxy, bool win) 
    {
        if (Battle.BattleDataTable.Instance.clearDelegate != null)
        {
            Battle.BattleDataTable.Instance.clearDelegate();
        }

        if( proxy.battleReultInfo != null )
        {
            fightModlueType = (int)proxy.battleReultInfo.battleType;
        }
        bool isHaveLastButton = false;
        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST )
        {
            isHaveLastButton = true;
        }
        bool isShowCountFromUp = false;
        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT)
        {
            isShowCountFromUp = true;
        }
        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
        {
            win = true;//世界bosg
            isShowCountFromUp = true;
            proxy.battleReultInfo.star = 0;
        }
        if (win || isHaveLastButton || isShowCountFromUp)
        {
            NGUITools.SetActive(menuBtn.gameObject, false);
            if (proxy.battleReultInfo != null)
            {
                loseGoBtnsPanel.gameObject.SetActive(false);
                mBattleResultInfo = proxy.battleReultInfo;

                // The null check here stops a new load once a title exists. The repeat check
                // inside each callback covers a load still pending when a second call arrives, so
                // only one title is instantiated.
                if (winLoseTitleObj == null)
                {
                    if (!win && isShowCountFromUp)
                    {
                        Game.GetResourceManager().LoadResByKey("BattleResultLose", delegate(string key, UnityEngine.Object obj, object userData)
                        {
                            if (winLoseTitleObj == null)
                            {
                                winLoseTitleObj = Instantiate(obj) as GameObject;
                                winLoseTitleObj.SetActive(true);
                                winLoseTitleObj.GetComponent<BattleResultLoseComponent>().Show(AnimEnd);
                                Game.GetAudioManager().PlayUIAudio(1011);
                                Game.GetAudioManager().PlayUIAudio(700006);
                            }
                        });
                    }
                    else
                    {
                        Game.GetResourceManager().LoadResByKey("BattleResultWin", delegate(string key, UnityEngine.Object obj, object userData)
                        {
                            if (winLoseTitleObj == null)
                            {
                                winLoseTitleObj = Instantiate(obj) as GameObject;
                                winLoseTitleObj.SetActive(true);
                                winLoseTitleObj.GetComponent<BattleResultWinComponent>().Show(mBattleResultInfo.star, false, AnimEnd);
                                Game.GetAudioManager().PlayUIAudio(1009);
                                Game.GetAudioManager().PlayUIAudio(700003);
                            }
                        });
                    }
                }
            }
            else
            {
                // A win-style path with no result data skips the window and exits as if the next
                // button had been pressed.
                OnClickNextCoustomBtn(null);
                Debug.LogWarning("No pve win result info!");
            }
        }
        else
        {
            // On the loss path the next button is hidden. The shortcut panel stays off until
            // ShowLoseInfo, run after the title animation, chooses between it and the rewards.
            NGUITools.SetActive(nextCoustomBtn.gameObject, false);
                mBattleResultInfo = proxy.battleReultInfo;
                loseGoBtnsPanel.SetActive(false);
                if (winLoseTitleObj == null)
                {
                    Game.GetResourceManager().LoadResByKey("BattleResultLose", LoadLosePrefabBack);
                }
        }
    }

    /// <summary>
    /// This is the load callback for the lose title. It hands AnimEnd to the title component and
    /// plays the same two UI sounds as the inline lose callback.
    /// </summary>
    public void LoadLosePrefabBack(string key, Object obj, object userData)
    {
        if (winLoseTitleObj == null)
        {
            winLoseTitleObj = Instantiate(obj) as GameObject;
            winLoseTitleObj.SetActive(true);
            winLoseTitleObj.GetComponent<BattleResultLoseComponent>().Show(AnimEnd);

            Game.GetAudioManager().PlayUIAudio(1011);
            Game.GetAudioManager().PlayUIAudio(700006);
        }       
    }

    /// <summary>
    /// AnimEnd calls this after a loss. Rewards take precedence over shortcuts: any currency or
    /// item entry, or one of the listed modules, shows the reward panel. Otherwise, and also when
    /// info is null, the shortcut panel appears. For example, a Carbon loss with 0 currencies and 0
    /// items shows the shortcuts.
    /// </summary>
    public void ShowLoseInfo(PVEProxy.BattleResultInfo info)
    {
        if (buttonPanel != null)
        {
            NGUITools.SetActive(buttonPanel, true);
        }
        if (info != null)
        {
            PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            if (info.currencysInfo.Count + info.itemsInfo.Count > 0 ||
                pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE ||
                pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE ||
                pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
            {
                NGUITools.SetActive(rewardPanel, true);
                ShowRewardInfo(info);
                loseGoBtnsPanel.SetActive(false);
            }
            else
            {
                loseGoBtnsPanel.SetActive(true);
                NGUITools.SetActive(rewardPanel, false);
            }
        }
        else
        {
            if (loseGoBtnsPanel != null)
            {
                loseGoBtnsPanel.SetActive(true);
            }

            if (rewardPanel != null)
            {
                NGUITools.SetActive(rewardPanel, false);
            }
        }
    }

    /// <summary>
    /// This fills the reward panel in order: world-boss damage, the leader bar, one icon and bar
    /// per hero, then item and currency icons in one row. It opens the button panel and the click
    /// gate first, so a leader level gain further down can close the gate again.
    /// </summary>
    public void ShowRewardInfo(PVEProxy.BattleResultInfo info)
    {
        HeroProxy hProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        ShowButtonPanel();
        canClickBtn = true;
        //显示世界boss伤害
        if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS && pveProxy.fightStats != null)
        {
            int tempDemage = 0; 
            // Damage is the sum of each own unit's atk, and each value is cast to int before it is
            // added.
            for (int i = 0; i < pveProxy.fightStats.selfUnitStatsList.Count; i++)
            {
                tempDemage += (int)pveProxy.fightStats.selfUnitStatsList[i].atk;
            }
            if (tempDemage > 0)
            {
                worldBossDemageObj.gameObject.SetActive(true);
                worldBossDemageLabel.text = "[b][i]" + "0";
                // The label starts at 0. The second delegate adds a third of the total multiplied
                // by unscaledDeltaTime, truncated to int, and clamps at the total; 900 damage with
                // a 0.02 step adds 6 per call. The first delegate writes the exact total and
                // compares it with WorldBossProxy's curDamage. Both delegates do nothing once
                // canClickBtn is false.
                float time = 2f;
                int curDemage = 0;
                Game.GetTimeManager().TimeDelay(time, delegate()
                {
                    if (canClickBtn)
                    {
                        worldBossDemageLabel.text = "[b][i]" + tempDemage.ToString();
                        WorldBossProxy wbp = Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
                        if (wbp != null && wbp.GetNGAckWBossBaseInfo().curDamage < (ulong)tempDemage)
                        {
                            if (worldBossIsHighLabel != null && worldBossIsHighLabel.gameObject != null)
                            {
                                worldBossIsHighLabel.gameObject.SetActive(true);
                            }
                        }
                    }
                }, delegate() 
                { 
                    if (canClickBtn)
                    {
                        curDemage += (int)((tempDemage / 3f) * Time.unscaledDeltaTime);
                        if (curDemage > tempDemage)
                        {
                            curDemage = tempDemage;
                        }
                        if (worldBossIsHighLabel != null && worldBossIsHighLabel.gameObject != null)
                        {
                            worldBossDemageLabel.text = "[b][i]" + curDemage.ToString();
                        }
                    }
                });
            }
        }

        if (info.leader != null)
        {
            if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
            {
                GameObject go = NGUITools.AddChild(leaderAttachObj, leaderExpProgressObj);
                NGUITools.SetActive(go, true);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                // Each bar fraction is exp divided by that level's max: 30 of 120 gives 0.25
                // before the fight, and 90 of 150 gives 0.6 after. Because of the else, maxOldExp
                // and maxNewExp cannot both be true: maxNewExp is checked only when the bar was
                // not already full at roleMaxLevel.
                float oldExp = (info.leader.lastExp * 1f / info.leader.lastMaxExp);
                float newExp = (info.leader.curExp * 1f / info.leader.curMaxExp);
                bool maxOldExp = false;
                bool maxNewExp = false;

                if (info.leader.lastLevel == hProxy.roleMaxLevel && info.leader.lastExp == info.leader.lastMaxExp)
                {
                    maxOldExp = true;
                }
                else if (info.leader.curLevel == hProxy.roleMaxLevel && info.leader.curExp == info.leader.curMaxExp)
                {
                    maxNewExp = true;
                }
                BattleHeroExpProgress expProgress = go.GetComponent<BattleHeroExpProgress>();
                // The level gain passed here is curLevel minus lastLevel; going from 12 to 14
                // passes 2. The trailing arguments mark this as the leader bar and pass this
                // component and the leader data.
                expProgress.InitAnim(null, (int)info.leader.lastLevel, oldExp, newExp, (int)(info.leader.curLevel - info.leader.lastLevel), maxOldExp, maxNewExp, true, this, info.leader);

                leaderProgress = expProgress;
                leaderHeroExpProgress = expProgress;
                // Any leader level gain closes the click gate until ShowHeroLevelUpWnd is called.
                if (info.leader.curLevel > info.leader.lastLevel)
                {
                    canClickBtn = false;
                }
            }
        }

        if (info.generls != null)
        {
            // This centers the hero row, whose icons are placed 110 apart. With 3 heroes the
            // parent sits at (-1.5 + 0.5) * 110 = -110, so the icons at 0, 110 and 220 end up at
            // -110, 0 and 110.
            heroAttachObj.transform.localPosition = new Vector3((-info.generls.Count / 2f + 0.5f) * 110f, -10f, 0f);
            for (int i = 0; i < info.generls.Count; i++)
            {
                GameObject iconObj = Game.GetResourceManager().GetIconByKey(null, (int)info.generls[i].skinID, IconType.HeroIcon, 10, IconSize.Fine);
                iconObj.transform.parent = heroAttachObj.transform;
                iconObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                iconObj.transform.localPosition = new Vector3(110 * i, 0f, 0f);

                // The icon starts at lastLevel, the level the hero had before the fight.
                iconObj.GetComponent<UIIconManager>().SetNewHeroLv((int)info.generls[i].lastLevel);

                iconObj.GetComponent<UIIconManager>().SetPlayerIcon((int)info.generls[i].tid, CampProxy.mLastSelfRank);

                iconObj.GetComponent<UIIconManager>().ShowIconHeroFrameSpriteLevel((int)info.generls[i].grade);
                iconObj.GetComponent<UIIconManager>().SetHeroAwake((int)info.generls[i].awakeLv);
                iconObj.GetComponent<UIIconManager>().SetArmsIcon((int)info.generls[i].skinID, (int)info.generls[i].armsLv);

                iconObj.GetComponent<UIIconManager>().SetStar((int)info.generls[i].star, false);

                GameObject expObj = NGUITools.AddChild(heroAttachObj, expProgressObj);
                NGUITools.SetActive(expObj, true);
                expObj.transform.localScale = Vector3.one;
                expObj.transform.localPosition = new Vector3(110 * i, -62f, 0f);
                float oldExp = (info.generls[i].lastExp * 1f / info.generls[i].lastMaxExp);
                float newExp = (info.generls[i].curExp * 1f / info.generls[i].curMaxExp);
                bool maxOldExp = false;
                bool maxNewExp = false;
                if (info.generls[i].lastLevel == hProxy.roleMaxLevel && info.generls[i].lastExp == info.generls[i].lastMaxExp)
                {
                    maxOldExp = true;
                }
                else if (info.generls[i].curLevel == hProxy.roleMaxLevel && info.generls[i].curExp == info.generls[i].curMaxExp)
                {
                    maxNewExp = true;
                }

                BattleHeroExpProgress expProgress = expObj.GetComponent<BattleHeroExpProgress>();
                // These modules show HP instead of experience. When SetHPProgress returns true,
                // the hero icon is grayed. These bars are not added to expProgressList, so
                // WinFadeInEnd leaves them still.
                if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE ||
                    pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE ||
                    pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE)
                {
                    if (expProgress.SetHPProgress(info.generls[i].totalHP, info.generls[i].curHP, false))
                    {
                        iconObj.GetComponent<UIIconManager>().IconGray(true);
                    }
                    expProgress.stateLabel.transform.localPosition = new Vector3(0f, 100f, 0f);
                }
                else
                {
                    expProgress.InitAnim(iconObj, (int)info.generls[i].lastLevel, oldExp, newExp, (int)(info.generls[i].curLevel - info.generls[i].lastLevel),
                        maxOldExp, maxNewExp);
                    expProgress.levelUpLabel.transform.localPosition = new Vector3(0f, 100, 0f);
                    expProgressList.Add(expProgress);
                }
            }
        }
        // rewardCount is shared by both loops, so currency icons continue the row after the items
        // at 110 apart. Entries with a zero id or type, or a zero count or value, are skipped.
        // Star fight shows no reward icons.
        int rewardCount = 0;
        if (pveProxy.openFightModule != SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT)
        {
            for (int i = 0; i < info.itemsInfo.Count; i++)
            {
                if (info.itemsInfo[i].id != 0 && info.itemsInfo[i].count != 0)
                {
                    GameObject iconObj = Game.GetResourceManager().GetIconByKey(null, (int)info.itemsInfo[i].id, IconType.ItemIcon, 10, IconSize.Fine);

                    iconObj.transform.parent = rewardAttachObj.transform;
                    iconObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    iconObj.transform.localPosition = new Vector3(110 * rewardCount, 0f, 0f);
                    iconObj.GetComponent<UIIconManager>().SetIconCount((int)info.itemsInfo[i].count);

                    // The icon name carries the numeric id, and OnClickRewardIcon parses it back.
                    iconObj.name = info.itemsInfo[i].id.ToString();
                    UIEventListener.Get(iconObj).onClick = OnClickRewardIcon;
                    rewardCount++;
                    if (rewardCount >= 10)
                    {
                        break;
                    }
                }
            }

            for (int i = 0; i < info.currencysInfo.Count; i++)
            {
                if (info.currencysInfo[i].type != 0 && info.currencysInfo[i].value != 0)
                {
                    GameObject iconObj = Game.GetResourceManager().GetIconByKey(null, (int)info.currencysInfo[i].type, IconType.CoinIcon, 10, IconSize.Fine);

                    iconObj.transform.parent = rewardAttachObj.transform;
                    iconObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    iconObj.transform.localPosition = new Vector3(110 * rewardCount, 0f, 0f);
                    iconObj.GetComponent<UIIconManager>().SetIconCount((int)info.currencysInfo[i].value);

                    iconObj.name = info.currencysInfo[i].type.ToString();
                    UIEventListener.Get(iconObj).onClick = OnClickRewardIcon;

                    rewardCount++;
                    if (rewardCount >= 10)
                    {
                        break;
                    }
                }
            }
        }

        // The row is centered like the heroes and lowered to -165. With 4 icons, x is (-2 + 0.5) *
        // 110 = -165. With no icons the title is hidden below.
        rewardAttachObj.transform.localPosition = new Vector3((-rewardCount / 2f + 0.5f) * 110f, -165f, 0f);

        if (rewardCount == 0 && allReardTitle != null)
        {
            allReardTitle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This opens the player upgrade window once per IfRefresh flag, and only after Carbon or
    /// activity fights. It opens the click gate again in every case.
    /// </summary>
    public void ShowHeroLevelUpWnd()
    {
		PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
        {
            if (PlayerLvUpProxy.IfRefresh)
            {
                PlayerLvUpProxy playerLvUpProxy = Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
                PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
                data.typeWnd = UI_UpgradeWnd.TypeWnd.Player;
                data.playerLv = playerLvUpProxy.playerLvUpData;
                Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, data, EUILayer.MaxLayer);
                PlayerLvUpProxy.IfRefresh = false;
            }
        }
        canClickBtn = true;
    }

    public void OnClickRewardIcon(GameObject go)
    {
        int tid = 0;
        // A name that does not parse to a positive integer leaves tid at or below 0, and the click
        // is ignored.
        int.TryParse(go.name, out tid);
        if (tid > 0)
        {
            VIPProxy vipPro = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipPro != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                vipPro.OpenTipById(tid);
            }
        }
    }

    /// <summary>
    /// This plays the leader revive effect on the given icon. A light sprite cloned from
    /// iconLightSprite scales from 0 to 3 and fades to half opacity over 0.2 seconds. iTween calls
    /// OnLightEnd by name on this object, passing the sprite, and the coroutine removes the icon's
    /// gray.
    /// </summary>
    public void OnFinishLeaderShake(GameObject go)
    {
        go.transform.localPosition = Vector3.zero;
        UISprite sprite = NGUITools.AddChild(go.gameObject, iconLightSprite.gameObject).GetComponent<UISprite>();
        NGUITools.SetActive(sprite.gameObject, true);
        sprite.transform.localPosition = Vector3.zero;
        sprite.transform.localScale = Vector3.zero;
        sprite.depth = 50;

        Hashtable args = new Hashtable();
        args.Add("scale", new Vector3(3f, 3f, 3f));
        args.Add("time", 0.2f);//	滑行的时间
        args.Add("islocal", true);
        args.Add("oncomplete", "OnLightEnd");
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncompleteparams", sprite.gameObject);//滑行结束时候所调用的方法的参数
        args.Add("looptype", iTween.LoopType.none);
        iTween.ScaleTo(sprite.gameObject, args);

        Hashtable args2 = new Hashtable();
        args2.Add("amount", 0.5); //透明度
        args2.Add("time", 0.2f);//	滑行的时间
        args2.Add("looptype", iTween.LoopType.none);
        iTween.FadeTo(sprite.gameObject, args2);

        StartCoroutine( ShowLeaderNormalIcon(go) );
    }

    /// <summary>
    /// This shows the leader bar kept by ShowRewardInfo, plays its revive text and destroys the
    /// light sprite it was passed. leaderHeroExpProgress is set only for Carbon and activity
    /// fights.
    /// </summary>
    public void OnLightEnd(GameObject go)
    {
        leaderHeroExpProgress.gameObject.SetActive( true );
        leaderHeroExpProgress.PlayReLiveTextAnim( );
        Destroy(go);
    }

    public System.Collections.IEnumerator ShowLeaderNormalIcon(GameObject go)
    {
        // Yielding a plain value makes Unity resume the coroutine on a later frame, after which
        // the icon's gray is removed.
        yield return 0.1f;
        go.GetComponent<UIIconManager>().IconGray( false );
    }

    public void OnClickStatistics(GameObject go)
    {
        // The panel opens even when there are no stats. AnimEnd hides the button in that case.
        statisticsPanel.SetActive(true);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.fightStats != null)
        {
            statisticsPanel.GetComponent<BattleStatisticsComponent>().Show(pveProxy.fightStats);
        }
    }

    /// <summary>
    /// This is the title animation's callback, and the point where the window becomes usable. Click
    /// handlers are attached only here, and menu shares the next handler. It branches on the stored
    /// fightWin, not on the local win in _ShowBattleResult, so a world boss whose fightWin was
    /// recorded as a loss goes to ShowLoseInfo, which still lists world boss for the reward panel.
    /// </summary>
    public void AnimEnd()
    {
        if (nextCoustomBtn != null)
        {
            UIEventListener.Get(nextCoustomBtn.gameObject).onClick = OnClickNextCoustomBtn;
        }
        if ( menuBtn != null )
        {
            UIEventListener.Get( menuBtn.gameObject ).onClick = OnClickNextCoustomBtn;
        }
        if (replayBtn != null)
        {
            UIEventListener.Get(replayBtn.gameObject).onClick = OnClickRePlay;
        }
        if (reFightBtn != null)
        {
            UIEventListener.Get(reFightBtn.gameObject).onClick = OnClickReFight;
        }
        if (statisticsBtn != null)
        {
            UIEventListener.Get(statisticsBtn.gameObject).onClick = OnClickStatistics;
        }
        PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (proxy.fightStats == null)
        {
            statisticsBtn.gameObject.SetActive(false);
        }
        if (fightWin)
        {
            if (mBattleResultInfo != null)
            {
                NGUITools.SetActive(rewardPanel, true);
                ShowRewardInfo(mBattleResultInfo);
                // The reward panel is in place: its bars start.
                WinFadeInEnd();
            }
        }
        else
        {
            ShowLoseInfo(mBattleResultInfo);
        }
    }

    public void ShowButtonPanel()
    {
        NGUITools.SetActive(buttonPanel, true);
    }

    /// <summary>
    /// This starts every hero bar in expProgressList and then the leader bar, if one exists.
    /// </summary>
    public void WinFadeInEnd()
    {
        foreach (BattleHeroExpProgress expProgress in expProgressList)
        {
            expProgress.PlayAnim();
        }
        if (leaderProgress != null)
        {
            leaderProgress.PlayAnim();
        }
    }
}
