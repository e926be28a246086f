using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;

/// <summary>
/// The main city scene. Its level holds the city under the root node "MainScene", which is hidden
/// while a full-screen window is open. After a login the main window waits hidden behind the
/// loading bar until both this level and the login init data are in.
/// </summary>
public class MainScene : SceneBase
{
    public static string NAME = "MainScene";

    /// <summary>
    /// Cleared by windows that play their own music over the city, so a level load keeps it.
    /// </summary>
    public static bool IsShowBackgroundMusic = true;

    private GameObject mMainSceneNode;
    private bool mLoginInitDataLoaded = false;
    private List<int> mListNotification = new List<int>() { GameCommand.LOGIN_INIT_DATA_LOADED };

    public MainScene()
    {
        SceneName = NAME;
    }

    public override void SetMediatorName()
    {
        base.SetMediatorName();
        mMediatorName = NAME;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == GameCommand.LOGIN_INIT_DATA_LOADED)
        {
            mLoginInitDataLoaded = true;
            EnterMainUI();
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void OnEnter(object sceneInfo)
    {
        base.OnEnter(sceneInfo);

        List<string> ress = new List<string>();
        LoadInitResource(ress);
    }

    public override void OnExitBefore()
    {
        base.OnExitBefore();
        mMainSceneNode = null;
    }

    /// <summary>
    /// Only for this scene's own load. The city node is kept because GameObject.Find misses it
    /// once hidden.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;
        mMainSceneNode = GameObject.Find("MainScene");

        if (IsShowBackgroundMusic)
        {
            int playBackgroundMusicID = int.Parse(DBStore.instance.getRoleBase(120).Value);
            Game.GetAudioManager().PlayBackgroundMusic(playBackgroundMusicID);
        }

        // Windows opened while the level was loading decide whether the city shows.
        Game.GetUIManager().ShowHideMainScene();
        EnterMainUI();
        SendNotification(1245187);
    }

    public void ShowMainSceneNode(bool show)
    {
        if (mMainSceneNode != null && mMainSceneNode.activeSelf != show)
        {
            mMainSceneNode.SetActive(show);
        }
    }

    /// <summary>
    /// Ends the login loading once the level and the init data are both in: the login window
    /// closes, the main window (opened hidden by LoginWnd.ShowGameLoadingBar) shows, and the rest
    /// of the game data is requested.
    /// </summary>
    private void EnterMainUI()
    {
        if (!isLoaded || !mLoginInitDataLoaded)
            return;

        mLoginInitDataLoaded = false;
        Game.GetUIManager().CloseWnd(LoginWnd.NAME, false);
        BaseWnd mainWnd = BaseWnd.GetWndByName(MainSceneWnd.NAME);
        if (mainWnd != null && mainWnd.IsOpen())
        {
            mainWnd.WndRootGameobject.transform.parent.gameObject.SetActive(true);
        }
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.LoadOtherGameData();
    }
}
