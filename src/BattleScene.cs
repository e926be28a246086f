/*
 * Runs battles for many game modes and sends the player back out afterwards. An Enter method
 * switches to this scene, opens SceneLoadWnd, sets PVEProxy.openFightModule and starts a
 * coroutine. The coroutine waits for OnLevelWasLoaded and an open loading window, then asks a
 * proxy for a battleground. The reply reaches HandleNotification, whose handler decodes the battle
 * buffer into mBattleSource and starts an InterCmdCtrl with a BattleDataCollection of callbacks.
 * At fight end the mode's submit callback sends the record and BattleFightEnd shows results, while
 * exit and error paths pick the return scene from openFightModule.
 */
using Battle;
using static BattlePlayer;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Battle state lives on this instance. A handler creates mBattleSource and mInterCmdCtrl together,
/// the fight's callbacks read them back, and OnExitBefore clears both. Clearing them is what lets
/// the next fight start, because every handler refuses to build a battle while mInterCmdCtrl is
/// set.
/// </summary>
public class BattleScene : SceneBase
{
    /// <summary>
    /// One string serves as both the scene name and the mediator name, so scene switching and
    /// notification registration refer to the same value.
    /// </summary>
    public static string NAME = "BattleScene";
    /// <summary>
    /// OnEnter resets this to false and OnLevelWasLoaded sets it true. Every wait coroutine polls
    /// it every 0.2 seconds before it touches windows or sends a request, so nothing goes to the
    /// server until the battle level is loaded.
    /// </summary>
    public bool sceneIsLoad;
    /// <summary>
    /// Built from the battle buffer of the current fight. The submit methods send its GetRecord
    /// bytes to the server, the exit-notification branch sends its GetReport bytes, and
    /// SaveFightReport writes GetReport to disk, so all of these need the fight to have been
    /// started first.
    /// </summary>
    private BattleSourceImpl mBattleSource;
    /// <summary>
    /// Null means no battle is running. Each handler builds a battle only while this is null, so a
    /// second ack for the same fight is ignored until OnExitBefore destroys the controller and
    /// clears the field.
    /// </summary>
    private InterCmdCtrl mInterCmdCtrl;
    /// <summary>
    /// Star count handed to EnterAcitivityBattle and read when the activity ack arrives. A value of
    /// 3 or more forces the jump button on and resets this to 0, so the forced button applies to
    /// one fight only.
    /// </summary>
    private int acitivityBattleStar;
    /// <summary>
    /// Spot id kept from EnterLegionCommBattle so that SendLegionCommBattleSubmit can commit the
    /// record against the same spot after the fight.
    /// </summary>
    private uint spotid;
    /// <summary>
    /// Boss id kept from EnterLegionBossBattle so that SendLegionBossBattleSubmit can commit the
    /// record against the same boss.
    /// </summary>
    private uint bossid;
    /// <summary>
    /// Wraps the raw battle buffer of the fight being started, with len equal to the buffer length.
    /// Handlers refresh it before starting the controller and then copy its presence into
    /// BattleDataTable.Instance.fightReportExist.
    /// </summary>
    private NetEventData fightReportData;
    private AsyncOperation artSceneAsync;
    /// <summary>
    /// Non-null only while battle resources load. A handler creates it just before DoStart,
    /// BattleResLoading writes progress into it, and Update reads it each frame and nulls it once
    /// finish is reported, which also stops further progress updates.
    /// </summary>
    private BattleResLoadAsync battleResLoadAsync;
    /// <summary>
    /// Share of the top loading bar given to the network step; it is sent as soon as DoStart
    /// returns.
    /// </summary>
    private readonly float NET_PER;
    /// <summary>
    /// Share of the bar given to resource loading. With NET_PER this adds to 1.0, so the bar runs
    /// from 0.3 to 1.0 as resource progress goes from 0 to 1.
    /// </summary>
    private readonly float ART_SCENE_PER;
    /// <summary>
    /// Notification ids this mediator subscribes to; ListNotificationInterests returns this same
    /// instance.
    /// </summary>
    private List<int> mListNotification;

    /// <summary>
    /// Fixes the bar split and builds the subscription list once. A new notification needs both an
    /// entry in this list and a branch in HandleNotification, since ids left out of the list are
    /// never delivered to this mediator.
    /// </summary>
    public BattleScene()
    {
        this.NET_PER = 0.3f;
        this.ART_SCENE_PER = 0.7f;

        List<int> listNotification = new List<int>();
        listNotification.Add(NotiConst.ACK_FIGHT_REPORT);
        listNotification.Add(NotiConst.ACK_PVE_FIGHT);
        listNotification.Add(NotiConst.ACK_TRIALS_FIGHT);
        listNotification.Add(NotiConst.ACK_ACITIVITY_BATTLE_FIGHT);
        listNotification.Add(NotiConst.ACK_LEAGUE_PVE_FIGHT);
        listNotification.Add(NotiConst.NTF_EXIT_ACITIVITY_BATTLE_FIGHT);
        listNotification.Add(NotiConst.NTF_BATLE_FIGHT_EXIT);
        listNotification.Add(NotiConst.NTF_EXIT_LEAGUE_PVE_FIGHT);
        listNotification.Add(NotiConst.NTF_TRIALS_FIGHT_EXIT);
        listNotification.Add(NotiConst.ACK_Camp_Res_Battle_Fight);
        listNotification.Add(NotiConst.NTF_EXIT_Camp_Res_Battle);
        listNotification.Add(NotiConst.ACK_NEXT_FIGHT);
        listNotification.Add(NotiConst.NTF_EXIT_STAR_FIGHT);
        listNotification.Add(NotiConst.ACK_StarBattle_Fight);
        listNotification.Add(NotiConst.ACK_COMM_PVE_FIGHT);
        listNotification.Add(NotiConst.NTF_EXIT_COMM_PVE_FIGHT);
        listNotification.Add(61976);
        listNotification.Add(NotiConst.ACK_BOSSPVE_FIGHT);
        listNotification.Add(NotiConst.NTF_EXIT_BOSS_PVE_FIGHT);
        listNotification.Add(NotiConst.ACK_TEAM_FIGHT);
        listNotification.Add(NotiConst.NTF_EXIT_TEAMBATTLE_FIGHT);
        listNotification.Add(NotiConst.ACK_WORLDBOSS_FIGHT);
        listNotification.Add(NotiConst.NTF_WORLD_BOSS_FIGHT);
        listNotification.Add(NotiConst.NTF_EXIT_INVADE_FIGHT);
        listNotification.Add(NotiConst.ACK_INVADE_FIGHT);
        this.mListNotification = listNotification;

        // Entry methods pass SceneName to Re_Register and ChangeScene, and OnLevelWasLoaded
        // compares it with the manager's current scene, so this default holds unless SetScene
        // replaces it.
        this.SceneName = BattleScene.NAME;
    }

    /// <summary>
    /// The base name is set first and then overwritten, so the mediator is always registered under
    /// NAME.
    /// </summary>
    public override void SetMediatorName()
    {
        base.SetMediatorName();
        this.mMediatorName = BattleScene.NAME;
    }

    /// <summary>
    /// Each id gets its own if rather than an else chain, and the base class sees every
    /// notification first. Fight acks go to a per-mode handler, ACK_NEXT_FIGHT goes to the running
    /// controller, and every exit id shares one error path. Some handlers take the bare
    /// NetEventData body and others the whole notification, which they unpack themselves.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == NotiConst.ACK_FIGHT_REPORT)
        {
            HandleAckFightReport(notification.Body as NetEventData);
        }

        if (notification.ID == NotiConst.ACK_PVE_FIGHT)
        {
            HandlePVEHandFight(notification.Body as NetEventData);
        }

        if (notification.ID == NotiConst.ACK_TRIALS_FIGHT)
        {
            HandleTrialsHandFight(notification.Body as NetEventData);
        }

        if (notification.ID == NotiConst.ACK_ACITIVITY_BATTLE_FIGHT)
        {
            HandleAcitivityBattleGround(notification);
        }

        if (notification.ID == NotiConst.ACK_LEAGUE_PVE_FIGHT)
        {
            HandleLeaguePveBattleGround(notification);
        }

        if (notification.ID == NotiConst.ACK_Camp_Res_Battle_Fight)
        {
            HandleCampResBattleGround(notification);
        }

        if (notification.ID == NotiConst.ACK_StarBattle_Fight)
        {
            HandleStarBattleGround(notification);
        }

        if (notification.ID == NotiConst.ACK_COMM_PVE_FIGHT)
        {
            HandleCommPveBattleGround(notification);
        }

        // A boss fight's entry method sends its request without switching scenes. The ack
        // therefore switches scene and starts the wait coroutine first, and the handler then
        // builds the battle in the same call, without waiting for the coroutine.
        if (notification.ID == NotiConst.ACK_BOSSPVE_FIGHT)
        {
            DoEnterLegionBossBattle();
            HandleBossPveBattleGround(notification);
        }

        // Team fights follow the same order as boss fights: the scene switch and loading window
        // start when the ack arrives, and the battle is built right after in this same call.
        if (notification.ID == NotiConst.ACK_TEAM_FIGHT)
        {
            DoEnterTeamBattle();
            HandleTeamHandFight(notification.Body as NetEventData);
        }

        // Invade fights also enter the scene here on ack; DoEnterInvadeBattle also hides the pause
        // button before the battle is built.
        if (notification.ID == NotiConst.ACK_INVADE_FIGHT)
        {
            DoEnterInvadeBattle();
            HandleInvadeHandFight(notification.Body as NetEventData);
        }

        // Multi-round PVP asks for the next round through this ack. The controller started for the
        // first round handles it, so that controller must still exist when the ack arrives.
        if (notification.ID == NotiConst.ACK_NEXT_FIGHT)
        {
            this.mInterCmdCtrl.HandleNextTurnBattlePVP(notification);
        }

        if (notification.ID == NotiConst.ACK_WORLDBOSS_FIGHT)
        {
            HandleWorldBossPveBattleGround(notification);
        }

        // Every exit notification ends the fight the same way. The current report is sent through
        // PVEProxy, then the top loading screen fades in, and once it has faded in
        // ErrorBattleFadeInSceneLoadingEnd picks the return scene from openFightModule.
        if (notification.ID == NotiConst.NTF_EXIT_ACITIVITY_BATTLE_FIGHT
          || notification.ID == NotiConst.NTF_BATLE_FIGHT_EXIT
          || notification.ID == NotiConst.NTF_EXIT_LEAGUE_PVE_FIGHT
          || notification.ID == NotiConst.NTF_TRIALS_FIGHT_EXIT
          || notification.ID == NotiConst.NTF_EXIT_Camp_Res_Battle
          || notification.ID == NotiConst.NTF_EXIT_STAR_FIGHT
          || notification.ID == NotiConst.NTF_EXIT_COMM_PVE_FIGHT
          || notification.ID == NotiConst.NTF_EXIT_BOSS_PVE_FIGHT
          || notification.ID == NotiConst.NTF_EXIT_TEAMBATTLE_FIGHT
          || notification.ID == NotiConst.NTF_WORLD_BOSS_FIGHT
          || notification.ID == NotiConst.NTF_EXIT_INVADE_FIGHT)
        {
            PVEProxy pv = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            if (pv != null)
            {
                // GetReport is read from the current battle source, so this path needs
                // mBattleSource to be set when an exit notification arrives.
                pv.SendReqBattleErrReport(mBattleSource.GetReport());
            }
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
            new TopLoadingWnd.SceneLoadingFadeInEnd(this.ErrorBattleFadeInSceneLoadingEnd));
        }
    }

    /// <summary>
    /// Starts a league PVE fight from the server ack, and the other ground handlers follow the same
    /// steps. A non-zero errno sends the player back through the error fade. Otherwise, when no
    /// battle is running, the handler decodes the package, wraps its buffer, builds the source,
    /// runs the version check, creates and parents the controller, fills a BattleDataCollection,
    /// starts it and sets the bar to NET_PER.
    /// </summary>
    void HandleLeaguePveBattleGround(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // A non-zero server errno means no battleground was sent, so the player is faded out
        // through the same routing used for exit notifications.
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        // Guards against a second battle: if a controller already exists, the ack is dropped
        // without touching the current fight.
        if (this.mInterCmdCtrl==null)
        {
            NGAckOnLeaguePveBattleGround pkg_content = new NGAckOnLeaguePveBattleGround();
            try
            {
                // A decode exception is logged and not rethrown, so the steps below run on
                // whatever the package object holds.
                CommonFunc.ReadMSGByStream<NGAckOnLeaguePveBattleGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }
            // The battle bytes are kept in fightReportData as well as in the battle source, which
            // lets fightReportExist be set from it after the start.
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.cBattleBuf;
            fightReportData.len = pkg_content.cBattleBuf.Length;

            // Fights built from a ground ack pass 1 as the first argument here, while report
            // replays in DoPlayFightReportBuff pass 0.
            this.mBattleSource = new BattleSourceImpl(1, pkg_content.cBattleBuf);

            // A failed version check asks GameServerProxy to return to the lobby; the method does
            // not return at this point.
            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            // Parenting the controller's object under this scene's transform ties it to the scene
            // object; OnExitBefore destroys it explicitly when the scene is left.
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            // The collection carries every per-mode choice and callback into DoStart, so all
            // fields must be set before that call.
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            // The in-battle exit button calls ExitBattleFight, which fades in loading and routes
            // by openFightModule.
            bdc.exitBattleDel = ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            // The battle reports resource progress through this callback; BattleResLoading copies
            // it into battleResLoadAsync for Update to show.
            bdc.battleResLoadingEvent = BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            // The jump button follows the global skipPVE setting in this mode.
            bdc.showJumpBtn = Game.Instance().skipPVE;
            // Called when every round is over; for league PVE it commits the record, unless the
            // player has left the league.
            bdc.allFightEndDel = this.SendLeaguePveBattleSubmit;
            // BattleFightEnd is the shared result step for all modes; it branches on
            // openFightModule.
            bdc.calculateAccountDel = this.BattleFightEnd;

            // Music is looked up from openFightModule, which the entry method set before the
            // request went out.
            bdc.fightMusicId = _getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            // Network work is done once DoStart returns, so the bar jumps to 0.3 here and Update
            // carries it on from there.
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if(fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
        
    }

    /// <summary>
    /// Starts a camp resource fight from its ack. Unlike league PVE, the jump button is always
    /// shown, the exit button is disabled, and the end callback commits through CampResProxy.
    /// </summary>
    void HandleCampResBattleGround(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            GSTAckBattleCampRes pkg_content = new GSTAckBattleCampRes();
            try
            {
                CommonFunc.ReadMSGByStream<GSTAckBattleCampRes>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.battle;
            fightReportData.len = pkg_content.battle.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.battle);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            // The jump button is forced on here instead of following skipPVE.
            bdc.showJumpBtn = true;
            // Players cannot leave this fight early; they can only jump to the end.
            bdc.disableExitBtn = true;
            // The record goes to CampResProxy with the mine id the proxy kept.
            bdc.allFightEndDel = this.SendCampMineBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = _getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }


    }

    /// <summary>
    /// Star fight end callback. It commits only when the open module is the star fight and win is
    /// true, sending the proxy's current layer and monster id with the record, so a lost star fight
    /// sends nothing.
    /// </summary>
    public void SendStarBattleSubmit(bool win = true)
    {
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT)
        {
            if (win == true)
            {
                GetStarProxy pro = Facade.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                if (pro != null)
                {
                    byte[] _bat = mBattleSource.GetRecord();
                    pro.SendAckGetStarCommitFight(pro.curFightLayer, pro.curMonsterID, _bat);

                    TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
                    // The net-loading spinner is switched off; BattleFightEnd switches it back on
                    // for listed modes while pve.battleReultInfo is still null.
                    topLoading.showNetLoading = false;
                }
            }
        }
    }

    /// <summary>
    /// Starts an activity fight from its ack, following the league PVE steps; the only extra rule
    /// is the star check for the jump button.
    /// </summary>
    void HandleAcitivityBattleGround(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckAcitivityBattleGround pkg_content = new NGAckAcitivityBattleGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckAcitivityBattleGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.cBattleBuf;
            fightReportData.len = pkg_content.cBattleBuf.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.cBattleBuf);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = Game.Instance().skipPVE;
            // Example: EnterAcitivityBattle was given star 3, so the button is forced on and the
            // stored star drops to 0; with star 2, skipPVE alone decides.
            if (this.acitivityBattleStar >= 3)
            {
                this.acitivityBattleStar = 0;
                bdc.showJumpBtn = true;
            }
            bdc.allFightEndDel = this.SendAcitivityBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = _getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }


    }

    /// <summary>
    /// The facade reads this list to decide which notifications reach HandleNotification.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    /// <summary>
    /// Changes the name used by later Re_Register and ChangeScene calls and by the check in
    /// OnLevelWasLoaded, so it must match the level that actually loads.
    /// </summary>
    public void SetScene(string strScene)
    {
        this.SceneName = strScene;
    }

    /// <summary>
    /// sceneIsLoad is cleared before base.OnEnter, so coroutines already waiting keep polling until
    /// OnLevelWasLoaded confirms the new level. LoadInitResource gets an empty effect list.
    /// </summary>
    public override void OnEnter(object sceneInfo)
    {
        this.sceneIsLoad = false;

        base.OnEnter(sceneInfo);

        List<string> effList = new List<string>();
        this.LoadInitResource(effList);
    }

    /// <summary>
    /// The controller's game object is destroyed and both battle fields are nulled. Without this
    /// the next ack would see a controller and refuse to start a new fight.
    /// </summary>
    public override void OnExitBefore()
    {
        base.OnExitBefore();
        if(this.mInterCmdCtrl!=null)
        {
            UnityEngine.Object.Destroy(this.mInterCmdCtrl.gameObject);
        }
        this.mInterCmdCtrl = null;
        this.mBattleSource = null;
    }

    /// <summary>
    /// Unity calls this after any level load. The flag is set only when this scene's name matches
    /// the manager's current scene, so loading some other level leaves the wait coroutines waiting.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (SceneName != Game.GetScenesManager().CurrentSceneName)
        {
            return;
        }
        this.isLoaded = true;
        this.sceneIsLoad = true;
    }

    /// <summary>
    /// While resources load, the bar shows NET_PER plus the weighted progress; for example,
    /// progress 0.5 gives 0.3 + 0.5 × 0.7 = 0.65.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (this.battleResLoadAsync != null)
        {
            if (!this.battleResLoadAsync.finish)
            {
                Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER + this.battleResLoadAsync.progress * this.ART_SCENE_PER);
            }
            else
            {
                // Once loading is finished the bar is pinned at 1, the tracker is dropped so this
                // block stops running, and the scene loading window is hidden and closed.
                Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, 1f);
                this.battleResLoadAsync = null;
                SceneLoadWnd sceneLoad = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
                sceneLoad.SetSliderActive(false);
                Game.GetUIManager().CloseWnd(SceneLoadWnd.NAME, false);
            }
        }
    }

    /// <summary>
    /// Waits one frame, then polls every 0.2 seconds until the level is loaded and every 0.1
    /// seconds until SceneLoadWnd is open, and only then sends the carbon battleground request.
    /// Sending earlier could deliver the ack before the scene or window is ready.
    /// </summary>
    public IEnumerator EnterPVEWait(uint chapterID, uint sceneID)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        PVEProxy pveProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Normal entry closes every window except the error, guide, top loading and scene loading
        // windows. Entry from the guide hides windows instead of closing them, so they can be
        // shown again on return.
        if (!pveProxy.pveSceneFromGuide)
        {
            Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        }
        else
        {
            Game.GetUIManager().VisibleAllWndExceptTop(false);

            // After hiding everything except the top layer, the loading window's parent object is
            // switched back on so the loading bar stays visible.
            sceneLoadWnd.WndRootGameobject.transform.parent.gameObject.SetActive(true);
           
        }

        if (pveProxy != null)
        {
            pveProxy.SendReqCarbonBattleGround(0, 0, chapterID, sceneID);
        }
    }


    /// <summary>
    /// Entry point for a campaign stage. It re-registers and switches to the battle scene, opens
    /// the loading window, tells PVEProxy which chapter and scene are being fought and marks the
    /// module as carbon. The wait coroutine then sends the request.
    /// </summary>
    public void EnterPVE(uint chapterID, uint sceneID)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        if (pve != null)
        {
            pve.PVEFightScene(chapterID, sceneID);
        }

        // Setting the module here, before any ack, is what makes music lookup, submit and exit
        // routing take their carbon branches.
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_CARBON;

        this.StartCoroutine(EnterPVEWait(chapterID, sceneID));
    }

    /// <summary>
    /// Replays a finished PVP report once the level and loading window are ready. visibleAllWnd
    /// picks hiding over closing the other windows, and selfIsAttacker tells the player which side
    /// the local player was on.
    /// </summary>
    public IEnumerator EnterPVPWait(byte[] buff, bool selfIsAttacker = true, bool visibleAllWnd = false)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (!visibleAllWnd)
        {
            Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        }
        else
        {
            Game.GetUIManager().VisibleAllWndExceptTop(false);
            sceneLoadWnd.WndRootGameobject.transform.parent.gameObject.SetActive(true);
        }

        //--开始战斗过程--
        fightReportData = new NetEventData();
        fightReportData.buf = buff;
        fightReportData.len = buff.Length;

        if (fightReportData == null)
        {
            BattleDataTable.Instance.fightReportExist = false;
        }
        else
        {
            BattleDataTable.Instance.fightReportExist = true;
        }

        BattlePlayerData bpd = new BattlePlayerData();
        bpd.selfIsAttacker = selfIsAttacker;
        PlayFightReportBuff(buff.Length, buff, bpd);
    }

    /// <summary>
    /// Carbon report ack: an error falls back to the error route, otherwise the embedded report is
    /// replayed through PlayPVEFightReport.
    /// </summary>
    public void HandleAckFightReport(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        PlayPVEFightReport(data.len, data.buf);
    }

    /// <summary>
    /// Starts a campaign stage fight from its ack. Beyond the common steps, it works out plot
    /// playback, first-fight status, exit locking, guide type and speed-button guidance from
    /// PVEProxy, the player and the config tables, and reports a mission start for the stage.
    /// </summary>
    public void HandlePVEHandFight(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckCarbonBattleGround pkg_content = new NGAckCarbonBattleGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckCarbonBattleGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }
            BattlePlayerData bpd = new BattlePlayerData();
            PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            
            // Plot is on if the scene has a plot, or below if this is the scene's first fight and
            // its config row lists any plot ids.
            if (pve.CheckSceneHasPlot())
            {
                bpd.needPlot = true;
            }

            bpd.sceneID = (int)pve.curPveRecord.sceneID;

            if (Game.Instance().sceneFirstFight)
            {
                DBStore dbs = (DBStore)DBStore.instance;
                SanGuo.DB.Scene scene = dbs.getScene((int)pve.curPveRecord.sceneID);
                if (scene != null && scene.PlotID.Count > 0)
                {
                    bpd.needPlot = true;
                    bpd.sceneID = (int)pve.curPveRecord.sceneID;
                }
            }

            // With skipPVE on, the fight is never treated as a first fight, so the jump button
            // shown below is always available.
            if (Game.Instance().skipPVE)
            {
                bpd.isFirstFight = false;
            }
            else
            {
                bpd.isFirstFight = pve.IsFirstFight();
            }

            //--开始战斗过程--
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.buff;
            fightReportData.len = pkg_content.buff.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.buff);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = bpd.needPlot;
            bdc.sceneID = bpd.sceneID;

            bdc.exitBattleDel = this.ExitBattleFight;
            BattleGlobal.SceneID = bdc.sceneID;
            //新手关卡不能退出战斗
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            RoleBase roleBase = ((DBStore)DBStore.instance).getRoleBase(230);
            int level = int.Parse(roleBase.Value);
            if (playerProxy != null && playerProxy.level < level)
            {
                bdc.disableExitBtn = true;
            }

            // Guide type depends on the stage: scene 1 gets a strict guide, scenes 2 and 3 a tip
            // guide, and both only when plot playback is on; every other scene has no guide.
            if (pve.curPveRecord.sceneID == 1)
            {
                bdc.hasGuide = bpd.needPlot;
                bdc.guideType = BattleGuideType.Strict;
            }
            else if (pve.curPveRecord.sceneID == 2 || pve.curPveRecord.sceneID == 3)
            {
                bdc.hasGuide = bpd.needPlot;
                bdc.guideType = BattleGuideType.Tip;
            }
            else
            {
                bdc.hasGuide = false;
            }

            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = bpd.prologue;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            // The jump button is shown only when this is not a first fight, which skipPVE above
            // already forces.
            bdc.showJumpBtn = !bpd.isFirstFight;
            bdc.allFightEndDel = this.SendCarbonBattleSubmit;
            // Heroes that will level up in this stage are passed in so the battle can show them.
            bdc.upgradeActorTidList = pve.GetHeroLevelUpList();
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = _getFightSceneMusicID();
            // A per-user PlayerPrefs key is created with 0 when missing. A stored 1 turns the
            // speed-button guide off. Otherwise the guide is on once the player's level reaches
            // role-base row 128: for a row value of 5, level 5 turns it on and level 4 leaves it
            // off.
            string guideKey = playerProxy.playerBaseInfo.userID + "hasGuidedSpeedBtn";
            if (!PlayerPrefs.HasKey(guideKey))
            {
                PlayerPrefs.SetInt(guideKey, 0);
            }
            int hasGuidedSpeedBtn = PlayerPrefs.GetInt(guideKey);
            if (hasGuidedSpeedBtn == 1)
            {
                bdc.guideSpeedBtn = false;
            }
            else
            {
                RoleBase guideRow = ((DBStore)DBStore.instance).getRoleBase(128);
                int guideLevel = int.Parse(guideRow.Value);
                if (guideLevel > playerProxy.playerBaseInfo.level)
                {
                    bdc.guideSpeedBtn = false;
                }
                else
                {
                    bdc.guideSpeedBtn = true;
                }
            }

            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
            // The stage row is looked up again after DoStart, and a mission begin is reported with
            // its id as text when the row exists.
            DBStore dbs2 = (DBStore)DBStore.instance;
            SanGuo.DB.Scene stageScene = dbs2.getScene((int)pve.curPveRecord.sceneID);
            if (stageScene != null)
            {
                TDGAMission.OnBegin(stageScene.ID.ToString());
            }
        }
    }

    /// <summary>
    /// Carbon end callback, also used for report replays in DoPlayFightReportBuff. It submits only
    /// when the module is carbon and the fight was won, so other modes and lost fights send
    /// nothing. It sends chapter and scene from curPveRecord together with the battle record.
    /// </summary>
    public void SendCarbonBattleSubmit(bool win = true)
    {
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON && win == true)
        {
            if (pve.curPveRecord != null && pve != null && this.mBattleSource != null)
            {
                byte[] _bat = this.mBattleSource.GetRecord();
                pve.SendReqCarbonBattleSubmit(0, 0, pve.curPveRecord.chapterID, pve.curPveRecord.sceneID, _bat);

                TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
                topLoading.showNetLoading = false;
            }
        }
    }

    /// <summary>
    /// Decodes the PVE report ack, sets plot and first-fight flags from PVEProxy, and replays the
    /// embedded report buffer. A plot scene also passes its scene id so the battle can show that
    /// plot.
    /// </summary>
    private void PlayPVEFightReport(int len, byte[] buf)
    {
        NGAckBattlePVE report = new NGAckBattlePVE();

        try
        {
            CommonFunc.ReadMSGByStream<NGAckBattlePVE>(report, buf);
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError("Exception: " + ex.ToString());
        }

        BattlePlayerData bpd = new BattlePlayerData();
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pve.CheckSceneHasPlot())
        {
            bpd.needPlot = true;
            bpd.sceneID = (int)pve.curPveRecord.sceneID;
        }

        bpd.isFirstFight = pve.IsFirstFight();

        PlayFightReportBuff(report.reportBuff.Length, report.reportBuff, bpd);
        fightReportData = new NetEventData();
        fightReportData.buf = report.reportBuff;
        fightReportData.len = report.reportBuff.Length;

        if (fightReportData == null)
        {
            BattleDataTable.Instance.fightReportExist = false;
        }
        else
        {
            BattleDataTable.Instance.fightReportExist = true;
        }


    }

    /// <summary>
    /// Enters the battle scene to replay star fight reports. The reports are joined in list order
    /// into one buffer: three reports of 100, 200 and 50 bytes give a 350-byte buffer that starts
    /// with report 0.
    /// </summary>
    public void EnterStarFightReport(List<byte[]> reports)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT;

        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        ms.Seek(0, System.IO.SeekOrigin.Begin);
        for (int i = 0; i < reports.Count; i++)
        {
            ms.Write(reports[i], 0, reports[i].Length);
        }
        byte[] data = ms.ToArray();

        this.StartCoroutine(EnterStarFightReportWait(data));
    }

    /// <summary>
    /// Marks the star proxy as showing a report, which makes BattleFightEnd return early on a win
    /// without waiting for a server result.
    /// </summary>
    public IEnumerator EnterStarFightReportWait(byte[] buff)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        GetStarProxy getProxy = Facade.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        if (getProxy != null)
        {
            getProxy.isShowFightReport = true;
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });

        //--开始战斗过程--

        BattlePlayerData bpd = new BattlePlayerData();
        bpd.selfIsAttacker = true;
        PlayFightReportBuff(buff.Length, buff, bpd);

    }


    /// <summary>
    /// Entry for a live star fight: switches scene, opens the loading window, sets the star module
    /// and hands all challenge arguments to the wait coroutine.
    /// </summary>
    public void EnterStarFight(uint unLayer, uint unMonsterID, uint unGiftID, List<uint> list, uint monsterNum)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT;

        this.StartCoroutine(EnterStarFightWait(unLayer, unMonsterID, unGiftID, list, monsterNum));
    }

    /// <summary>
    /// Unlike the other waits, this one sends the fight request before closing the other windows;
    /// the reply reaches HandleStarBattleGround.
    /// </summary>
    public IEnumerator EnterStarFightWait(uint unLayer, uint unMonsterID, uint unGiftID, List<uint> list, uint monsterNum)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        GetStarProxy getProxy = Facade.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        if (getProxy != null)
        {
            getProxy.SendAckGetStarFight(unLayer, unMonsterID, unGiftID, list, monsterNum);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
    }

    /// <summary>
    /// Starts a star fight from its ack. The jump button follows skipPVE, the exit button stays
    /// enabled, and the end callback commits only on a win.
    /// </summary>
    private void HandleStarBattleGround(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckGetStarFight pkg_content = new NGAckGetStarFight();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckGetStarFight>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.fightbuf;
            fightReportData.len = pkg_content.fightbuf.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.fightbuf);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = Game.Instance().skipPVE;
            bdc.disableExitBtn = false;
            bdc.allFightEndDel = this.SendStarBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = _getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
    }

    /// <summary>
    /// Entry for a camp resource fight with the chosen mine and heroes; the module is set to camp
    /// mine before the wait begins.
    /// </summary>
    public void EnterCampResBattle(uint mid, List<ulong> heros)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_MINE;

        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        this.StartCoroutine(EnterCampResBattleWait(mid, heros));
    }
    /// <summary>
    /// Waits two frames instead of one before polling the load flag, then sends the battle request
    /// through CampResProxy once the loading window is open.
    /// </summary>
    public IEnumerator EnterCampResBattleWait(uint mid, List<ulong> heros)
    {
        yield return null;
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        CampResProxy pro = Facade.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (pro != null)
        {
            pro.SendReqBattle(mid, heros);
        }
    }

    /// <summary>
    /// Camp resource end callback. It does not check win or the module: the record is committed
    /// against the proxy's battleMid whenever the fight ends, if the proxy exists.
    /// </summary>
    public void SendCampMineBattleSubmit(bool win = true)
    {
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        byte[] _bat = this.mBattleSource.GetRecord();
        CampResProxy pro = Facade.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (pro != null)
        {
            pro.SendReqCommit(pro.battleMid, _bat);
        }

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }

    /// <summary>
    /// Plays a ground buffer the caller already holds, so no server request is made. The wait
    /// coroutine builds the battle directly once the scene and window are ready.
    /// </summary>
    public void EnterCampRes(byte[] ground)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_TRIALS;

        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        this.StartCoroutine(EnterCampResWait(ground));
    }

    /// <summary>
    /// Builds the battle locally from the given buffer, with the same fields as the trials handler,
    /// including the trials submit callback.
    /// </summary>
    public IEnumerator EnterCampResWait(byte[] ground)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });

        this.mBattleSource = new BattleSourceImpl(1, ground);

        if (!this.mBattleSource.CheckVersion())
        {
            this.ErrorBackToLobby();
        }
        //--开始战斗过程--
        this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
        this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
        BattleDataCollection bdc = new BattleDataCollection();
        bdc.needPlot = false;
        bdc.sceneID = 0;
        bdc.exitBattleDel = this.ExitBattleFight;
        //不影响加载
        this.battleResLoadAsync = new BattleResLoadAsync();
        bdc.battleResLoadingEvent = this.BattleResLoading;
        bdc.needAjustFormation = false;

        bdc.isChoosingMainActorScene = false;
        bdc.choosingMainActorSceneEffectList = new List<string>();
        bdc.isLocalClientFight = true;
        bdc.showJumpBtn = Game.Instance().skipPVE;
        bdc.allFightEndDel = this.SendTrialBattleSubmit;
        bdc.calculateAccountDel = this.BattleFightEnd;

        bdc.fightMusicId = this._getFightSceneMusicID();
        this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
        Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

        if (fightReportData == null)
        {
            BattleDataTable.Instance.fightReportExist = false;
        }
        else
        {
            BattleDataTable.Instance.fightReportExist = true;
        }
    }



    /// <summary>
    /// Entry for a world boss fight with the chosen formation; the module is set to world boss
    /// before the request.
    /// </summary>
    public void EnterWorldBoss(List<uint> form)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS;

        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        this.StartCoroutine(EnterWorldBossWait(form));
    }

    /// <summary>
    /// Once the scene and window are ready, the world boss battleground request is sent with the
    /// formation.
    /// </summary>
    public IEnumerator EnterWorldBossWait(List<uint> form)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        WorldBossProxy worldBossProxy = Facade.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
        worldBossProxy.ReqFightwbossBattleGround(form);
    }

    /// <summary>
    /// Starts a world boss fight from its ack. Jump is always shown and exit enabled, and the end
    /// callback commits the record through WorldBossProxy.
    /// </summary>
    public void HandleWorldBossPveBattleGround(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckFightwbossBattleGround pkg_content = new NGAckFightwbossBattleGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckFightwbossBattleGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }

            // Writing the package buffer into a MemoryStream and calling ToArray yields a separate
            // array, so the battle source and fightReportData do not share the package's buffer.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            ms.Write(pkg_content.buf, 0, pkg_content.buf.Length);
            byte[] reportBytes = ms.ToArray();

            //--开始战斗过程--
            fightReportData = new NetEventData();
            fightReportData.buf = reportBytes;
            fightReportData.len = reportBytes.Length;

            this.mBattleSource = new BattleSourceImpl(1, reportBytes);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = this.ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = this.BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = true;
            bdc.disableExitBtn = false;
            bdc.allFightEndDel = this.SendWorldBossSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = this._getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
    }

    /// <summary>
    /// World boss end callback: commits the record regardless of win, then turns off the
    /// net-loading spinner.
    /// </summary>
    public void SendWorldBossSubmit(bool win = true)
    {
        WorldBossProxy pro = Facade.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
        byte[] _bat = this.mBattleSource.GetRecord();
        pro.ReqFightwbossBattleCommit(_bat);

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }


    /// <summary>
    /// Entry for a hero trial against the given uid; the module is set to trials before the wait.
    /// </summary>
    public void EnterTrialsBattle(ulong uid)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_TRIALS;

        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        this.StartCoroutine(EnterTrialsBattleWait(uid));
    }

    /// <summary>
    /// The trial battleground request goes through a static proxy method once the scene and window
    /// are ready.
    /// </summary>
    public IEnumerator EnterTrialsBattleWait(ulong uid)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        HeroTrialProxy.SendReqTrialsBattleGround(uid);
    }

    /// <summary>
    /// Trial end callback: commits the record for the proxy's current enemy, cast to uint, with a
    /// leading 0 argument, whether the fight was won or lost.
    /// </summary>
    public void SendTrialBattleSubmit(bool win = true)
    {
        HeroTrialProxy pro = Facade.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
        byte[] _bat = this.mBattleSource.GetRecord();
        HeroTrialProxy.SendReqTrialsBattleSubmit(0, (uint)pro.trialTollgate.currentEmeny, _bat);

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }

    /// <summary>
    /// Team battle end callback: submits the record through the static proxy method on any result.
    /// </summary>
    public void SendTeamBattleSubmit(bool win = true)
    {
        byte[] battle = this.mBattleSource.GetRecord();
        TeamPVEProxy.SendReqTeamBattleSubmit(battle);

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }

    /// <summary>
    /// Invade end callback: commits the record through InvadeProxy on any result.
    /// </summary>
    public void SendInvadeBattleSubmit(bool win = true)
    {
        byte[] battle = this.mBattleSource.GetRecord();
        InvadeProxy pro = Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
        pro.SendInvadeCommitGround(battle);
        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }

    /// <summary>
    /// Starts a trial fight from its ack; the jump button follows skipPVE and the end callback is
    /// the trial submit.
    /// </summary>
    public void HandleTrialsHandFight(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckTrialsBattleGround pkg_content = new NGAckTrialsBattleGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckTrialsBattleGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }

            //--开始战斗过程--
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.buff;
            fightReportData.len = pkg_content.buff.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.buff);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = this.ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = this.BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = Game.Instance().skipPVE;
            bdc.allFightEndDel = this.SendTrialBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = this._getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
    }

    /// <summary>
    /// Starts a team fight from its ack; the scene switch has just been started by
    /// DoEnterTeamBattle in the same notification branch.
    /// </summary>
    public void HandleTeamHandFight(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckGetGround pkg_content = new NGAckGetGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckGetGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }

            //--开始战斗过程--
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.ground;
            fightReportData.len = pkg_content.ground.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.ground);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = this.ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = this.BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = true;
            bdc.allFightEndDel = this.SendTeamBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = this._getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
    }

    /// <summary>
    /// Starts an invade fight from its ack; jump is forced on and the end callback is the invade
    /// commit.
    /// </summary>
    public void HandleInvadeHandFight(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckInvadeGetGround pkg_content = new NGAckInvadeGetGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckInvadeGetGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }

            //--开始战斗过程--
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.battleground;
            fightReportData.len = pkg_content.battleground.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.battleground);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = this.ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = this.BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = true;
            bdc.allFightEndDel = this.SendInvadeBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = this._getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
    }

    /// <summary>
    /// Stores the star count for the ack handler, records pre-fight state in PVEProxy, then marks
    /// the activity module and opens the loading window.
    /// </summary>
    public void EnterAcitivityBattle(uint actID, uint fightID, List<uint> form, int star)
    {
        this.acitivityBattleStar = star;

        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        pve.RecordPreFightInfo();
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE;
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        this.StartCoroutine(EnterAcitivityBattleWait(actID, fightID, form));
    }
    /// <summary>
    /// Sends the activity battleground request with activity, fight and formation ids once the
    /// scene and window are ready.
    /// </summary>
    public IEnumerator EnterAcitivityBattleWait(uint actID, uint fightID, List<uint> form)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        PVEProxy proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (proxy != null)
        {
            proxy.SendReqAcitivityBattleGround(actID, fightID, form);
        }
    }

    /// <summary>
    /// Activity end callback: commits the record with the activity and fight ids PVEProxy kept from
    /// the last battleground, on any result.
    /// </summary>
    public void SendAcitivityBattleSubmit(bool win = true)
    {
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        byte[] battle = this.mBattleSource.GetRecord();
        pve.SendReqAcitivityBattleSubmit(pve.lastAcitivityBattleGround.unActID, pve.lastAcitivityBattleGround.unFightID, battle);

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }

    /// <summary>
    /// Entry for a legion checkpoint fight. The spot id is stored for the later commit, and the
    /// module is set to league PVE fight.
    /// </summary>
    public void EnterLegionCommBattle(uint spotid, ulong[] uid)
    {
        this.spotid = spotid;

        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT;
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        this.StartCoroutine(EnterLegionCommBattleWait(spotid, uid));
    }
    /// <summary>
    /// Requests the checkpoint battleground with the spot and hero uids once the scene and loading
    /// window are ready.
    /// </summary>
    public IEnumerator EnterLegionCommBattleWait(uint spotid, ulong[] uid)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        LegionCheckpointProxy.SendReqGetCommPveBattleGround(spotid, uid);
    }

    /// <summary>
    /// Checkpoint end callback. If the player's leagueID is 0, a confirmation dialog is shown and
    /// its callback fades out through the error route, with no commit. Otherwise the record is
    /// committed for the stored spot id.
    /// </summary>
    public void SendLegionCommBattleSubmit(bool win = true)
    {
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (player.playerBaseInfo.leagueID == 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LeagueMovedOut"), () =>
            {
                Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
               new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            });
            return;
        }

        LegionCheckpointProxy proxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        byte[] battle = this.mBattleSource.GetRecord();
        LegionCheckpointProxy.SendReqCommitCommPveBattle(spotid, battle);

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }

    /// <summary>
    /// Starts a legion checkpoint fight from its ack, with jump shown, exit enabled and the
    /// checkpoint commit as the end callback.
    /// </summary>
    protected void HandleCommPveBattleGround(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckGetCommPveBattleGround pkg_content = new NGAckGetCommPveBattleGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckGetCommPveBattleGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }

            //--开始战斗过程--
            fightReportData = new NetEventData();
            fightReportData.buf = pkg_content.battleground;
            fightReportData.len = pkg_content.battleground.Length;

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.battleground);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = this.ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = this.BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = true;
            bdc.disableExitBtn = false;
            bdc.allFightEndDel = this.SendLegionCommBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = this._getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
    }

    /// <summary>
    /// Stores the boss id and sends the battleground request directly, without switching scenes;
    /// the switch to this scene happens only when the ack arrives.
    /// </summary>
    public void EnterLegionBossBattle(uint bossid, ulong[] uid)
    {
        this.bossid = bossid;

        Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME, false);
        LegionCheckpointProxy.SendReqFightPvebossBattleGround(bossid, uid);
    }

    /// <summary>
    /// Called from the boss ack branch. It switches scene, marks the league boss module, opens the
    /// loading window and starts a wait that only closes windows.
    /// </summary>
    public void DoEnterLegionBossBattle()
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
    
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT;
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);

        this.StartCoroutine(EnterLegionBossBattleWait());
    }

    /// <summary>
    /// The request was already answered by the time this runs, so it only waits for the scene and
    /// window and then closes the other windows.
    /// </summary>
    public IEnumerator EnterLegionBossBattleWait()
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
    }

    /// <summary>
    /// Called from the team ack branch: sets the team module and enters the scene; the battle
    /// itself is built right after by HandleTeamHandFight.
    /// </summary>
    public void DoEnterTeamBattle()
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE;
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);

        this.StartCoroutine(DoEnterTeamBattleWait());
    }

    /// <summary>
    /// Same as the team entry but for invade, and it also turns off the global pause-button flag
    /// before the battle starts.
    /// </summary>
    public void DoEnterInvadeBattle()
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE;
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        BattleGlobal.isShowPauseBtn = false;
        this.StartCoroutine(DoEnterInvadeBattleWait());
    }

    public IEnumerator DoEnterInvadeBattleWait()
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
    }

    public IEnumerator DoEnterTeamBattleWait()
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
    }

    /// <summary>
    /// Boss end callback. As with checkpoints, a player without a league gets the confirmation and
    /// error route; otherwise the record is committed against the stored boss id.
    /// </summary>
    public void SendLegionBossBattleSubmit(bool win = true)
    {
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (player.playerBaseInfo.leagueID == 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LeagueMovedOut"), () =>
            {
                Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
               new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            });
            return;
        }

        LegionCheckpointProxy proxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        byte[] battle = this.mBattleSource.GetRecord();
        LegionCheckpointProxy.SendReqFightPvebossBattleCommit(bossid, battle);

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }
    /// <summary>
    /// Starts a league boss fight from its ack, with jump shown, exit disabled and the boss commit
    /// as the end callback.
    /// </summary>
    protected void HandleBossPveBattleGround(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data.head.uMsgErrno != 0)
        {
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
                new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            return;
        }
        if (this.mInterCmdCtrl == null)
        {
            NGAckFightPvebossBattleGround pkg_content = new NGAckFightPvebossBattleGround();
            try
            {
                CommonFunc.ReadMSGByStream<NGAckFightPvebossBattleGround>(pkg_content, data.buf);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError("Exception: " + ex.ToString());
            }

            //--开始战斗过程--

            this.mBattleSource = new BattleSourceImpl(1, pkg_content.buf);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = false;
            bdc.sceneID = 0;

            bdc.exitBattleDel = this.ExitBattleFight;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = this.BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = false;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = true;
            bdc.showJumpBtn = true;
            bdc.disableExitBtn = true;
            bdc.allFightEndDel = this.SendLegionBossBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = this._getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
            Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, this.NET_PER);

            if (fightReportData == null)
            {
                BattleDataTable.Instance.fightReportExist = false;
            }
            else
            {
                BattleDataTable.Instance.fightReportExist = true;
            }
        }
    }

    /// <summary>
    /// Entry for a league PVE stage; the module is marked league carbon, which selects that branch
    /// in music lookup, result handling and exit routing.
    /// </summary>
    public void EnterLeaguePveBattle(uint pveID)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON;

        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);
        this.StartCoroutine(EnterLeaguePveBattleWait(pveID));
    }
    /// <summary>
    /// Sends the league PVE battleground request for pveID once the scene and window are ready.
    /// </summary>
    public IEnumerator EnterLeaguePveBattleWait(uint pveID)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pve != null)
        {
            pve.SendReqOnLeaguePveBattleGround(pveID);
        }
    }

    /// <summary>
    /// League PVE end callback: blocked with the confirmation dialog when leagueID is 0, otherwise
    /// committed with the last league PVE battle id PVEProxy holds.
    /// </summary>
    public void SendLeaguePveBattleSubmit(bool win = true)
    {
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (player.playerBaseInfo.leagueID == 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LeagueMovedOut"), () =>
            {
                Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING,
               new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));
            });
            return;
        }
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        byte[] battle = this.mBattleSource.GetRecord();
        pve.SendReqOnLeaguePveBattleSubmit(pve.lastLeaguePveBattleID, battle);

        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
        topLoading.showNetLoading = false;
    }

    /// <summary>
    /// Replays a league fight report. openFightModule is not changed here, so music and exit
    /// routing follow whatever module was set before.
    /// </summary>
    public void EnterLeagueFight(byte[] buff, bool isAttackDoor = false, bool selfIsAttacker = true)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);

        this.StartCoroutine(EnterLeagueFightWait(buff, isAttackDoor, selfIsAttacker));
    }

    /// <summary>
    /// isAttackDoor reaches the battle as fightAgainstCityDoor through DoPlayFightReportBuff, and
    /// selfIsAttacker chooses which side the local player sees as their own.
    /// </summary>
    public IEnumerator EnterLeagueFightWait(byte[] buff, bool isAttackDoor = false, bool selfIsAttacker = true)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }


        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });

        //--开始战斗过程--
        fightReportData = new NetEventData();
        fightReportData.buf = buff;
        fightReportData.len = buff.Length;

        if (fightReportData == null)
        {
            BattleDataTable.Instance.fightReportExist = false;
        }
        else
        {
            BattleDataTable.Instance.fightReportExist = true;
        }

        BattlePlayerData bpd = new BattlePlayerData();
        bpd.selfIsAttacker = selfIsAttacker;
        bpd.isAttackDoor = isAttackDoor;
        PlayFightReportBuff(buff.Length, buff, bpd);
    }

    /// <summary>
    /// Replays a report file from disk once the scene and window are ready. The whole file is read
    /// into one buffer sized to the file length and played with default player data.
    /// </summary>
    public IEnumerator RePlayWithLoaclDataWait(string fightReportPath)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });

        UnityEngine.Debug.Log(fightReportPath);
        FileStream fs = System.IO.File.Open(fightReportPath, FileMode.Open);
        int len = (int)fs.Length;
        byte[] buf = new byte[len];
        fs.Read(buf, 0, len);
        fs.Close();

        BattlePlayerData bpd = new BattlePlayerData();
        PlayFightReportBuff(len, buf, bpd);

    }

    /// <summary>
    /// Entry for a local report replay; it switches to this scene, opens the loading window and
    /// passes the file path on to the wait coroutine.
    /// </summary>
    public void RePlayWithLoaclData(string fightReportPath)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);

        this.StartCoroutine(RePlayWithLoaclDataWait(fightReportPath));
    }

    /// <summary>
    /// Plays the prologue report with plot on, the prologue flag on and first-fight off. The plot
    /// scene id comes from role-base row 93 via TryParse, so a non-numeric value leaves sceneID at
    /// 0.
    /// </summary>
    public IEnumerator PlayPrologueWait(int len, byte[] buf)
    {
        yield return null;

        while (!sceneIsLoad)
        {
            yield return new WaitForSeconds(0.2f);
        }

        SceneLoadWnd sceneLoadWnd = (SceneLoadWnd)Facade.RetrieveMediator(SceneLoadWnd.NAME);
        while (!sceneLoadWnd.IsOpen())
        {
            yield return new WaitForSeconds(0.1f);
        }

        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, SceneLoadWnd.NAME });

        BattlePlayerData bpd = new BattlePlayerData();
        bpd.needPlot = true;
        RoleBase roleBase = ((DBStore)DBStore.instance).getRoleBase(93);
        int sceneID = 0;
        int.TryParse(roleBase.Value, out sceneID);
        bpd.sceneID = sceneID;
        bpd.prologue = true;  //是否选角色
        bpd.isFirstFight = false;
        PlayFightReportBuff(len, buf, bpd);
    }

    /// <summary>
    /// Resource callback for the prologue data; it starts playback only when the loaded object is a
    /// TextAsset.
    /// </summary>
    public void LoadPrologueFightDataCllBack(string key, UnityEngine.Object obj, System.Object userData)
    {
        TextAsset fightDataAsset = obj as TextAsset;
        if (fightDataAsset != null)
        {
            this.StartCoroutine(PlayPrologueWait(fightDataAsset.bytes.Length, fightDataAsset.bytes));
        }    
    }

    /// <summary>
    /// Sets isPlayPrologue first, so BattleFightEnd later sends the player to login instead of a
    /// result window. It then enters the scene and loads the prologue data by key, and the callback
    /// starts the playback.
    /// </summary>
    public void PlayPrologue() // 播放新手教学关
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.isPlayPrologue = true;

        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);

        Game.GetResourceManager().LoadResByKey("PrologueFightData", LoadPrologueFightDataCllBack, null);

    }

    /// <summary>
    /// A single report is passed through as is; several are joined in list order into one buffer,
    /// as in EnterStarFightReport, before the replay starts.
    /// </summary>
    public void EnterPVP(List<byte[]> reports, bool selfIsAttacker = true)
    {
        if(reports.Count == 1)
        {
            EnterPVP(reports[0], selfIsAttacker, false);
        }
        else
        {

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            for (int i = 0; i < reports.Count; i++)
            {
                ms.Write(reports[i], 0, reports[i].Length);
            }
            byte[] data = ms.ToArray();
            EnterPVP(data, selfIsAttacker, false);
        }
    }
    /// <summary>
    /// Enters the battle scene to replay one PVP buffer; the wait coroutine does the playback once
    /// the level and loading window are ready.
    /// </summary>
    public void EnterPVP(byte[] buff, bool selfIsAttacker = true, bool visibleAllWnd = false)
    {
        //查看是否加载场景 包括先行加载美术资源
        this.artSceneAsync = null;
        Game.GetScenesManager().Re_Register(this, this.SceneName);
        Game.GetScenesManager().ChangeScene(this.SceneName, false);
        //显示战斗读条
        Game.GetUIManager().OpenWnd(SceneLoadWnd.NAME);

        this.StartCoroutine(EnterPVPWait(buff, selfIsAttacker, visibleAllWnd));
    }

    /// <summary>
    /// Starts report playback, then moves the bar to NET_PER; Update takes it from there while
    /// resources load.
    /// </summary>
    public void PlayFightReportBuff(int len, byte[] buf, BattlePlayerData battlePlayerData)
    {
        DoPlayFightReportBuff(len, buf, battlePlayerData);
        Facade.SendNotification(NotiConst.TOP_LOADING_UPDATE_PROGRESS, NET_PER);
    }

    /// <summary>
    /// Builds a report replay when no battle is running. The source is created with 0, the fight is
    /// not a local client fight, and no exit callback is set. The jump button shows when skipPVE is
    /// on or the fight is not a first fight: skipPVE off and first fight on hides it.
    /// </summary>
    private void DoPlayFightReportBuff(int len, byte[] buf, BattlePlayerData battlePlayerData)
    {
        if (this.mInterCmdCtrl == null)
        {
            //--开始战斗过程--
            this.mBattleSource = new BattleSourceImpl(0, buf);

            if (!this.mBattleSource.CheckVersion())
            {
                this.ErrorBackToLobby();
            }
            //--开始战斗过程--
            this.mInterCmdCtrl = InterCmdCtrl.CreateInstance();
            this.mInterCmdCtrl.gameObject.transform.parent = base.transform;
            BattleDataCollection bdc = new BattleDataCollection();
            bdc.needPlot = battlePlayerData.needPlot;
            bdc.sceneID = battlePlayerData.sceneID;
            bdc.fightAgainstCityDoor = battlePlayerData.isAttackDoor;
            BattleGlobal.SceneID = bdc.sceneID;
            //不影响加载
            this.battleResLoadAsync = new BattleResLoadAsync();
            bdc.battleResLoadingEvent = this.BattleResLoading;
            bdc.needAjustFormation = false;

            bdc.isChoosingMainActorScene = battlePlayerData.prologue;
            bdc.choosingMainActorSceneEffectList = new List<string>();
            bdc.isLocalClientFight = false;
            bdc.showJumpBtn = Game.Instance().skipPVE || !battlePlayerData.isFirstFight;
            bdc.selfIsAttacker = battlePlayerData.selfIsAttacker;
            // Replays share the carbon submit callback, which only sends when the module is carbon
            // and the fight was won.
            bdc.allFightEndDel = this.SendCarbonBattleSubmit;
            bdc.calculateAccountDel = this.BattleFightEnd;

            bdc.fightMusicId = this._getFightSceneMusicID();
            this.mInterCmdCtrl.DoStart(this.mBattleSource, bdc);
        }

    }

    /// <summary>
    /// Holds the latest progress and finish flag between the battle's loading callback and Update.
    /// </summary>
    private class BattleResLoadAsync
    {
        public float progress;
        public bool finish;
    }

    /// <summary>
    /// Battle loading callback; updates arriving after Update has dropped the tracker are ignored.
    /// </summary>
    public void BattleResLoading(float progress, bool finish)
    {
        if (this.battleResLoadAsync != null)
        {
            this.battleResLoadAsync.progress = progress;
            this.battleResLoadAsync.finish = finish;
        }
    }

    /// <summary>
    /// Runs once the top loading screen has faded in after an error or a forced exit. A
    /// guide-started fight goes back to the main scene and shows the hidden windows again.
    /// Otherwise all windows but the top layer are closed, and the module picks the scene, windows,
    /// music and any follow-up request. A module with no case here stays in place after its windows
    /// close.
    /// </summary>
    public void ErrorBattleFadeInSceneLoadingEnd()
    {
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        Game.GetAudioManager().PlayBackgroundMusic(101);
        if (pve.pveSceneFromGuide)
        {
            Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
            Game.GetUIManager().CloseWnd(PVEResultWnd.NAME, false);
            Game.GetUIManager().VisibleAllWndExceptTop(true);
            Game.GetAudioManager().PlayBackgroundMusic(101);
        }
        else
        {
            Game.GetUIManager().CloseAllWndExceptTop();
            switch (pve.openFightModule)
            {
                case SERVER_MODULE_ID.ID_MODULE_CARBON:
                    Game.GetScenesManager().ChangeScene("Lobby", null);
                    pve.LoseOrReFight(0, false);
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME);
                    Game.GetAudioManager().PlayBackgroundMusic(101);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
                    Game.GetAudioManager().PlayBackgroundMusic(101);

                    if (player.playerBaseInfo.leagueID != 0)
                    {
                        Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true);
                        Game.GetUIManager().OpenWnd(PlayerGangWnd.NAME, true, false);
                    }
                    break;
                case SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
                    ActivityProxy activityProxy = (ActivityProxy)(Facade.RetrieveProxy(ActivityProxy.NAME));
                    Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true);
                    ActivityProxy.SendReqActivityList(activityProxy.nActType);
                    Game.GetAudioManager().PlayBackgroundMusic(101);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_TRIALS:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    Game.GetScenesManager().ChangeScene(HeroTrialScene.NAME, false);

                    // Trial music comes from role-base row 121 parsed as an id.
                    int trialMusicId = 201;
                    RoleBase trialB = ((DBStore)DBStore.instance).getRoleBase(121);
                    string trialMusic = trialB.Value;
                    int.TryParse(trialMusic, out trialMusicId);

                    Game.GetAudioManager().PlayBackgroundMusic(trialMusicId);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_CAMP_MINE:
                    Game.GetAudioManager().PlayBackgroundMusic(101);
                    Game.GetUIManager().CloseAllWndExceptTop();
                    CampResScene campResScene = Game.GetScenesManager().GetCampResScene();
                    campResScene.EnterScene(CampResScene.NAME);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    LeagueFightProxy.SendReqSelfInfo();
                    break;
                case SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    Game.GetScenesManager().ChangeScene(GetStarScene.NAME, null);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    PeakednessArenaProxy.SendReqProgress();
                    Game.GetUIManager().OpenWnd(PeakednessLobbyWnd.NAME);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS:
                    Game.GetUIManager().CloseAllWndExceptTop();
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
                    Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME);
                    break;
                case SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE:
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    InvadeProxy invadeProxy = (InvadeProxy)Facade.RetrieveProxy(InvadeProxy.NAME);
                    invadeProxy.SendInvadeStatus(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Leaves the battle by asking GameServerProxy to go back to the lobby; used when a battle
    /// buffer fails its version check.
    /// </summary>
    public void ErrorBackToLobby()
    {
        GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
        gameServerProxy.BackToLobby();
    }

    /// <summary>
    /// Picks battle music from a role-base row chosen by openFightModule. Camp mine and team battle
    /// share row 112. A module without a case keeps the string "201", which parses to 201; carbon,
    /// for example, uses whatever id row 116 holds.
    /// </summary>
    public int _getFightSceneMusicID()
    {
        string strAudioID = "201";
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        RoleBase musicRow = null;
        switch (pve.openFightModule)
        {
            case SERVER_MODULE_ID.ID_MODULE_CARBON:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(116);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TRIALS:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(119);
                break;
            case SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(111);
                break;
            case SERVER_MODULE_ID.ID_MODULE_ARENA:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(115);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(117);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(118);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(114);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(113);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_MINE:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(112);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(112);
                break;
            case SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE:
                musicRow = ((DBStore)DBStore.instance).getRoleBase(235);
                break;
        }
        if (musicRow != null)
        {
            strAudioID = musicRow.Value;
        }
        int id = 201;
        int.TryParse(strAudioID, out id);
        return id;
    }

    /// <summary>
    /// Exit-button callback: the actual routing waits until the loading screen has faded in.
    /// </summary>
    public void ExitBattleFight()
    {
        Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ExitBattleFadeInSceneLoading));
    }

    /// <summary>
    /// Prepares the guide first; if a forced guide step is pending, the player goes to the main
    /// scene whatever the module. Otherwise each module gets its own return scene and windows.
    /// </summary>
    private void ExitBattleFadeInSceneLoading()
    {
        GuideProxy _guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
        _guideProxy.ReadyForGuide();

        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        var forceGuildStep = _guideProxy.topForceGuideStep;
        if (forceGuildStep != null)
        {
            Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
            return;
        }
        switch (pve.openFightModule)
        {
            case SERVER_MODULE_ID.ID_MODULE_CARBON:
                // A guide-started carbon fight returns to the main scene and shows the hidden
                // windows again; a normal one goes to the lobby, reports the fight as lost or
                // replayable and reopens the PVE window.
                if (pve.pveSceneFromGuide)
                {
                    Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                    Game.GetUIManager().VisibleAllWndExceptTop(true);
                }
                else
                {
                    pve.pveSceneFromGuide = false;
                    Game.GetScenesManager().ChangeScene("Lobby", null);
                    pve.LoseOrReFight(0, false);
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME);
                }

                Game.GetAudioManager().PlayBackgroundMusic(101);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TRIALS:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(HeroTrialScene.NAME, false);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);  

                PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                // Players who left their league during the fight get a notice with an empty
                // callback instead of the guild windows.
                if (player.playerBaseInfo.leagueID != 0)
                {
                    GuildProxy guild = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
                    Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true);
                    Game.GetUIManager().OpenWnd(PlayerGangWnd.NAME, true, false);
                }
                else
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LeagueMovedOut"), () =>
                   { });
                }
                Game.GetAudioManager().PlayBackgroundMusic(101);
                break;
            case SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
                ActivityProxy activityProxy = (ActivityProxy)(Facade.RetrieveProxy(ActivityProxy.NAME));
                Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true);
                ActivityProxy.SendReqActivityList(activityProxy.nActType);
                Game.GetAudioManager().PlayBackgroundMusic(101);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_MINE:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                CampResScene campResScene = Game.GetScenesManager().GetCampResScene();
                campResScene.EnterScene(CampResScene.NAME);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                LeagueFightProxy.SendReqSelfInfo();
                break;
            case SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(GetStarScene.NAME, null);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT:
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME, true);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT:
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME, true);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE:
                // Team battles only ask the team challenge for basic info here; no scene change is
                // made in this method.
                TeamPVEProxy teamProxy = Facade.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
                teamProxy.TeamChallenge.SendBasicInfo();
                break;
            case SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS:
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
                Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TOP_MATCH:
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().VisibleAllWndExceptTop(true);
                break;
            case SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE:
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                InvadeProxy invadeProxy = (InvadeProxy)Facade.RetrieveProxy(InvadeProxy.NAME);
                invadeProxy.SendInvadeStatus(true);
                break;
        }
    }

    /// <summary>
    /// Prologue end route. The battle's destroy delegate runs if set, a HasPrologue flag of 1 is
    /// stored, and the player is sent to the lobby with the login window open.
    /// </summary>
    void ChangeToLoginScene()
    {
        if (BattleDataTable.Instance.destoryDelegate != null)
        {
            BattleDataTable.Instance.destoryDelegate();
        }
        else
        {
            UnityEngine.Debug.LogError("Battle.BattleDataTable.Instance.destoryDelegate is null");
        }
        PlayerPrefs.SetInt("HasPrologue", 1);

        Game.GetScenesManager().ChangeScene("Lobby", null);
        Game.GetUIManager().OpenWnd(LoginWnd.NAME);
    }

    /// <summary>
    /// Top match end route: runs the destroy delegate if set, then returns to the main scene and
    /// shows the windows that were hidden.
    /// </summary>
    void ChangeToTopMatch()
    {
        if (BattleDataTable.Instance.destoryDelegate != null)
        {
            BattleDataTable.Instance.destoryDelegate();
        }
        else
        {
            UnityEngine.Debug.LogError("Battle.BattleDataTable.Instance.destoryDelegate is null");
        }

        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().VisibleAllWndExceptTop(true);
    }

    /// <summary>
    /// Result step for every mode, with its checks in order. Top arena opens a per-round window
    /// with both sides' units and returns. The prologue and the top match clear the battle and fade
    /// to their own routes. A league carbon fight with no league does nothing. Every other fight
    /// opens the result window and may show the net-loading spinner.
    /// </summary>
    public void BattleFightEnd(bool win, Battle.FightStats fightStats,bool allEnd)
    {
        PVEProxy pve = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Only top arena fights, while a controller exists, take this per-round branch; allEnd
        // tells the window whether the last round has been played.
        if(this.mInterCmdCtrl!=null&&pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_TOPARENA)
        {
            TopBattleOneEndWnd.TopBattleEndInfo info = new TopBattleOneEndWnd.TopBattleEndInfo();
            info.curReportIdx = BattleGlobal.curReportIdx;
            info.curBttleSelfUnits = this.mInterCmdCtrl.getCurBttleSelfUnits();
            info.curBattleEnemyUnits = this.mInterCmdCtrl.getCurBattleEnemyUnits(info.curReportIdx);
            info.fightStats = fightStats;
            info.win = win;
            info.allEnd = allEnd;
            Game.GetUIManager().OpenWnd(TopBattleOneEndWnd.NAME, true, false, info);
            return;
        }

        //play prologue end go to login
        if (pve.isPlayPrologue)
        {
            if (BattleDataTable.Instance.clearDelegate != null)
            {
                BattleDataTable.Instance.clearDelegate();
            }
            pve.isPlayPrologue = false;
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(ChangeToLoginScene));
        }
        else if (pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_TOP_MATCH)
        {
            if (BattleDataTable.Instance.clearDelegate != null)
            {
                BattleDataTable.Instance.clearDelegate();
            }
            Facade.SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(ChangeToTopMatch));
        }
        else if (playerProxy.playerBaseInfo.leagueID == 0 && pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON)
        {
            return;
        }
        else
        {
            // The win flag is passed as window data, and the stats are stored on PVEProxy for the
            // result window to read.
            Game.GetUIManager().OpenWnd(PVEResultWnd.NAME, true, false, win);
            pve.fightStats = fightStats;
            // With saveBattleReport on, the report is written under the game's data path before
            // the result is handled.
            if (Game.Instance().saveBattleReport)
            {
                SaveFightReport("FightReportData");
            }

            // A won star fight that is only a report replay returns here. Otherwise the eleven
            // listed modes show the net-loading spinner until the server result is stored in
            // battleReultInfo.
            if (win)
            {
                GetStarProxy getStarProxy = Facade.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                if (pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT && getStarProxy.isShowFightReport)
                {
                    return;
                }
                if (pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE)
                {
                    if (pve.battleReultInfo == null)
                    {
                        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
                        topLoading.showNetLoading = true;
                    }
                }

            }
            else
            {
                // After a loss only five modes wait for a server result: trials, camp mine, league
                // boss, team battle and world boss.
                if (pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE
                    || pve.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
                {
                    if (pve.battleReultInfo == null)
                    {
                        TopLoadingWnd topLoading = (TopLoadingWnd)Facade.RetrieveMediator(TopLoadingWnd.NAME);
                        topLoading.showNetLoading = true;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Writes the current report to the data path without overwriting. If FightReportData.bytes and
    /// FightReportData1.bytes exist, the loop tries 1, then 2, and writes FightReportData2.bytes.
    /// </summary>
    public void SaveFightReport(string fileName)
    {
        byte[] bat = this.mBattleSource.GetReport();

        string strFilePath = Application.dataPath + "/" + fileName + ".bytes";
        int nMark = 1;
        while (System.IO.File.Exists(strFilePath))
        {
            string tempStr = fileName + nMark.ToString();
            strFilePath = Application.dataPath + "/" + tempStr + ".bytes";
            nMark++;
        }
        Debug.Log(strFilePath);
        FileStream fileStream = System.IO.File.Open(strFilePath, FileMode.CreateNew);
        fileStream.Write(bat, 0, bat.Length);
        fileStream.Close();
        Debug.LogWarning("SAVED!");
    }
}
