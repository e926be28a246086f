/*
 * Entering the scene starts its load with an empty list of initial resources. When Unity reports a
 * loaded level and this scene is current, the scene marks itself loaded and has the box component
 * load its resources. It then requests the box info, swaps the main window for the box window and
 * sends notification 1245187. EnterScene re-registers this scene under the given name and changes
 * to it, except for an empty name or the scene already current.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Magical box (artifact draw) scene. Once its level is in, the box scene component loads and the
/// box info is asked for; the window shows the boxes when both are ready.
/// </summary>
public class MagicalBoxScene : SceneBase
{
    public static string NAME = "MagicalBoxScene";

    public MagicalBoxScene()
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
    }

    public override IList<int> ListNotificationInterests()
    {
        return base.ListNotificationInterests();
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
    }

    void OnLevelWasLoaded(int level)
    {
        // Any level load while another scene is current leaves this scene untouched.
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;
        MagicalBoxSceneComp magicalBoxSceneComp = GameObject.FindObjectOfType<MagicalBoxSceneComp>();
        // Without the component in the level, the box info is still requested, but LoadRes never
        // runs.
        if (magicalBoxSceneComp != null)
        {
            magicalBoxSceneComp.LoadRes();
        }
        HeroRecruitProxy.SendReqMagicalBoxInfo();

        Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
        Game.GetUIManager().OpenWnd(MagicalBoxWnd.NAME, false, false, null, EUILayer.MaxLayer);
        ((INotifier)Facade).SendNotification(1245187);
    }

    // 进入某一场景
    public void EnterScene(string sceneName)
    {
        // Unlike the guild war scene, a request for the scene already current does nothing here,
        // so nothing is reloaded.
        if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
        {
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
        }
    }
}
