/*
 * Mediator for the level 'scene2_camp'. It enters with an empty initial resource list. Once the
 * level is loaded, it marks itself loaded, closes the main and camp windows and opens the resource
 * window on the top layer; unlike the grain scene, it sends no server request. EnterScene hands
 * the mediator to another scene name and changes level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Core;
public class CampResScene : SceneBase
{
    public static string NAME = "scene2_camp";
    public CampResScene()
    {
        SceneName = "scene2_camp";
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
        // The level-load callback fires for every level, so this returns early unless the current
        // scene is this one.
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;
        isLoaded = true;
        Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
        Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME);
        Game.GetUIManager().OpenWnd(CampResWnd.NAME, true, true, null, EUILayer.MaxLayer);
        ((INotifier)Facade).SendNotification(1245187);
    }

    // 进入某一场景
    public void EnterScene(string sceneName)
    {
        // Nothing happens for an empty name or for a scene that is already current.
        if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
        {
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
        }
    }
}
