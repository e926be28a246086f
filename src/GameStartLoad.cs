/*
 * Sequences startup. Notifications trigger the loading scene, atlas loading, post-load work and
 * three battle configuration loads, and Update turns the resulting flags into the move to the
 * prologue or to login. Once Update has accumulated 1.5 seconds, a completed version update sets
 * mResLoadEnd, which leads to ScenePrepare, which sets mEnableLogin unless playing locally, so all
 * three steps can run in one frame. Each flag is cleared as it is consumed, so each step runs once
 * per completion.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
public class GameStartLoad : Mediator
{
    public static string NAME = "GameStartLoad";
    public GameStartLoad() : base(NAME)
    {
        // Every ID handled in HandleNotification. This mediator also sends 1048582 itself once the
        // battle configs have loaded.
        mListNotification = new List<int> { 1048608, 1048577, 1048610, 1048582, 1048609 };
    }
    private bool mEnableLogin;
    private bool mResLoadEnd;
    private bool mVersionUpdateComplated;
    private bool mSerListLoadSuccess;
    private float mGameStartTime;
    /// <summary>
    /// Counts finished battle config loads; it is reset when the loads start and compared against
    /// 3, one per loader.
    /// </summary>
    private int mBattleResLoadCount;
    private List<int> mListNotification;
    public void Start()
    {
        this.Reset();
        // Reset runs first, so flags left set earlier are cleared before preloading starts.
        Game.GetResourceManager().PreLoad();
    }
    private void Reset()
    {
        this.mEnableLogin = false;
        this.mVersionUpdateComplated = false;
        this.mResLoadEnd = false;
    }
    public void OpenLoadingScene()
    {
        if (Game.GetScenesManager() != null)
        {
            Game.GetScenesManager().Init(Game.GetScenesManager().gameObject);
            Game.GetScenesManager().EnterLoadingScene(true);
        }
    }
    private bool ScenePrepare()
    {
        if (!Game.Instance().playLocal)
        {
            this.mEnableLogin = true;
        }
        else
        {
            // Local play replays the fight report file in the data folder instead of enabling
            // login.
            this.PostLoad(Application.dataPath + "/FightReportData.bytes");
        }
        return true;
    }
    private void LoadGameRes()
    {
        this.mResLoadEnd = true;
    }
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
        case 1048608:
            this.OpenLoadingScene();
            break;
        case 1048577:
            SDKProxy.SetSplashProgress(0.4f);
            Game.GetResourceManager().LoadAllAtlas();
            break;
        case 1048610:
            Game.GetResourceManager().AfterLoad();
            SDKProxy.SetSplashProgress(0.8f);
            break;
        case 1048582:
            this.mVersionUpdateComplated = true;
            break;
        case 1048609:
            this.mBattleResLoadCount = 0;
            Battle.ActorEffectCfgMgr.Instance.Load(new Battle.FinishDelegate(this.onBattleResLoadFinish), null);
            Battle.FlyWordCfgMgr.Instance.Load(new Battle.FinishDelegate(this.onBattleResLoadFinish), null);
            Battle.BattleCameraCfgMgr.Instance.Load(new Battle.FinishDelegate(this.onBattleResLoadFinish), null);
            break;
        }
    }
    private void onBattleResLoadFinish(object userData)
    {
        // The third callback sends 1048582, which this mediator handles by setting
        // mVersionUpdateComplated.
        this.mBattleResLoadCount++;
        if (this.mBattleResLoadCount == 3)
        {
            base.Facade.SendNotification(1048582);
        }
    }
    public void Update()
    {
        // No step advances until 1.5 seconds of frame time have accumulated across Update calls.
        if (this.mGameStartTime < 1.5f)
        {
            this.mGameStartTime += Time.deltaTime;
        }
        else
        {
            if (this.mVersionUpdateComplated)
            {
                this.LoadGameRes();
                this.mVersionUpdateComplated = false;
            }
            if (this.mResLoadEnd)
            {
                this.mResLoadEnd = false;
                this.ScenePrepare();
            }
            if (this.mEnableLogin)
            {
                this.mEnableLogin = false;
                // PreResLoadWnd is closed here only on platforms other than Android and iOS.
                if (((Application.platform != RuntimePlatform.Android) && (Application.platform != RuntimePlatform.IPhonePlayer)))
                {
                    Game.GetUIManager().CloseWnd(PreResLoadWnd.NAME, false);
                }
                Game.GetSDKProxy().showSplashFinsh = true;
                // The prologue plays when alwaysPrologue is set or the HasPrologue preference has
                // never been written. Otherwise the Lobby scene is set and LoginWnd is opened.
                if (Game.Instance().alwaysPrologue || !PlayerPrefs.HasKey("HasPrologue"))
                {
                    Game.GetSDKProxy().hasPlayPrologue = true;
                    BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
                    battleScene.PlayPrologue();
                }
                else
                {
                    Game.GetScenesManager().SetCurScene("Lobby", Game.GetScenesManager().GetLoginScene());
                    Game.GetUIManager().OpenWnd(LoginWnd.NAME, true, false, null, EUILayer.MaxLayer);
                }
                Game.GetUIManager().OpenTopWnds();
                SDKProxy.SetSplashProgress(1f);
                SDKProxy.HideSplashScreen();
            }
        }
    }
    public bool PostLoad(string fightReportPath)
    {
        BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
        battleScene.RePlayWithLoaclData(fightReportPath);
        return true;
    }
}
