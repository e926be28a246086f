/*
 * Mediator for the level 'scene_towerbattlemap'. After the level loads, it starts background music
 * whose id comes from a role base entry, swaps the main window for the star window, passes a fixed
 * server system type to the player proxy and sends a notification. EnterScene changes level
 * normally, and the static mBol flag can force the change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Core;
using SanGuo.DB;

public class GetStarScene : SceneBase
{
    public static string NAME = "scene_towerbattlemap";
    /// <summary>
    /// Shared by all instances; 2 makes EnterScene run the scene change regardless of the current
    /// scene, while the default 1 does not.
    /// </summary>
    public static int mBol = 1;

    public GetStarScene()
    {
        SceneName = "scene_towerbattlemap";
    }

    public override void SetMediatorName()
    {
        base.SetMediatorName();
        mMediatorName = NAME;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    public override IList<int> ListNotificationInterests()
    {
        return base.ListNotificationInterests();
    }

    public void SetScene(string strScene) { SceneName = strScene; }

    public override void OnEnter(object sceneInfo)
    {
        base.OnEnter(sceneInfo);

        List<string> ress = new List<string>();
        LoadInitResource(ress);
    }

    public override void OnExitBefore()
    {
        base.OnExitBefore();
    }

    void OnLevelWasLoaded(int level)
    {
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;

        // The entry's Value text is parsed as an integer; non-numeric text makes int.Parse throw
        // before the music or windows change.
        int playBackgroundMusicID = int.Parse(DBStore.instance.getRoleBase(144).Value); ;
        Game.GetAudioManager().PlayBackgroundMusic(playBackgroundMusicID);

        Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
        Game.GetUIManager().OpenWnd(PlayerGetStarWnd.NAME, false, false, null, EUILayer.MaxLayer);

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.OverServerSytemType(51975);
       
        ((INotifier)Facade).SendNotification(1245187);
    }

    // 进入某一场景
    public void EnterScene(string sceneName)
    {
        if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
        {
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
        }
        // Runs independently of the check above, so with mBol at 2 the current scene is reloaded
        // too.
        if (mBol == 2)
        {
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
        }
    }
}
