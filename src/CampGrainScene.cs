/*
 * Mediator for the level named 'scene1_camp'. Entering loads an empty initial resource list; once
 * Unity finishes loading the level, it closes the main and camp windows, opens the grain window on
 * the top layer and requests grain info. EnterScene re-registers this mediator under a new scene
 * name before switching.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Core;
public class CampGrainScene : SceneBase
{
    public static string NAME = "scene1_camp";
    public CampGrainScene()
    {
        SceneName = "scene1_camp";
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
        // Unity calls this after any level loads, so the name check limits the setup to this
        // scene's own load.
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;
        isLoaded = true;
        Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
        Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME);
        Game.GetUIManager().OpenWnd(CampGrainWnd.NAME, true, true, null, EUILayer.MaxLayer);
        CampGrainProxy.SendReqCampGrainInfo1(0);
        ((INotifier)Facade).SendNotification(1245187);
    }

    // 进入某一场景
    public void EnterScene(string sceneName)
    {
        // Empty names and the scene that is already current are skipped.
        if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
        {
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
        }
    }
}
